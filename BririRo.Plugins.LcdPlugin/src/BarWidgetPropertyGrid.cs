/*
 * Exposes a bar widget's settings to a property grid, one public property per setting, with
 * attributes giving each its label, group and help text. Every setter follows the same sequence:
 * open a transaction on the inherited undo object, write the value straight into the widget, close
 * the transaction, then ask the active editor to repaint its canvas. Getters read the widget
 * directly, so the grid shows whatever the widget currently holds.
 */
using System.ComponentModel;
using System.Drawing;
using BririRo.Plugins.LcdPlugin.Widgets;

namespace BririRo.Plugins.LcdPlugin
{
    internal class BarWidgetPropertyGrid : BaseNumericWidgetPropertyGrid
    {
        /// <summary>
        /// The bar widget that every property here reads and writes; it is a separate field from
        /// the base grid's private numeric widget field, which is where the inherited Min, Max and
        /// fall-off values go.
        /// </summary>
        private BarWidget widget;

        [Category("Drawing")]
        public Color Color
        {
            get => widget.Color;
            set
            {
                // The assignment is made inside the undo object's open transaction, and the
                // repaint comes only after EndTransaction, so the canvas is redrawn once the
                // transaction is closed.
                undo.BeginTransaction();
                widget.Color = value;
                undo.EndTransaction();
                ActiveEditor.RepaintCanvas();
            }
        }

        /// <summary>
        /// With no Category given, a standard property grid lists this under its default Misc
        /// group, as it does Invert and Mode.
        /// </summary>
        [DisplayName("Show Border")]
        [Description("Show the border of the bar")]
        public bool ShowBorder
        {
            get => widget.BorderVisible;
            set
            {
                undo.BeginTransaction();
                widget.BorderVisible = value;
                undo.EndTransaction();
                ActiveEditor.RepaintCanvas();
            }
        }

        /// <summary>
        /// These four properties share the Alternate Color category, so the switch, the colour, the
        /// comparison and its threshold appear together.
        /// </summary>
        [DisplayName("Enabled")]
        [Category("Alternate Color")]
        [Description("Use an alternate color based on the value of the associated data. The data associated to this widget must be numeric")]
        public bool AlternateColorEnabled
        {
            get => widget.AlternateColorEnabled;
            set
            {
                undo.BeginTransaction();
                widget.AlternateColorEnabled = value;
                undo.EndTransaction();
                ActiveEditor.RepaintCanvas();
            }
        }

        [Category("Alternate Color")]
        [DisplayName("Alternate Color")]
        public Color AlternateColor
        {
            get => widget.AlternateColor;
            set
            {
                undo.BeginTransaction();
                widget.AlternateColor = value;
                undo.EndTransaction();
                ActiveEditor.RepaintCanvas();
            }
        }

        [DisplayName("Comparison")]
        [Description("Criteria used to compare the data")]
        [Category("Alternate Color")]
        public ComparisonCriteria ComparisonCriteria
        {
            get => widget.ComparisonCriteria;
            set
            {
                undo.BeginTransaction();
                widget.ComparisonCriteria = value;
                undo.EndTransaction();
                ActiveEditor.RepaintCanvas();
            }
        }

        [DisplayName("Compare value")]
        [Category("Alternate Color")]
        public double CompareValue
        {
            get => widget.CompareValue;
            set
            {
                undo.BeginTransaction();
                widget.CompareValue = value;
                undo.EndTransaction();
                ActiveEditor.RepaintCanvas();
            }
        }

        [DisplayName("Invert Colors")]
        [Description("Invert the colors of the bar")]
        public bool Invert
        {
            get => widget.Invert;
            set
            {
                undo.BeginTransaction();
                widget.Invert = value;
                undo.EndTransaction();
                ActiveEditor.RepaintCanvas();
            }
        }

        [DisplayName("Mode")]
        [Description("Set the bar mode")]
        public BarStyle Mode
        {
            get => widget.Mode;
            set
            {
                undo.BeginTransaction();
                widget.Mode = value;
                undo.EndTransaction();
                ActiveEditor.RepaintCanvas();
            }
        }

        /// <summary>
        /// Fixed label for this grid type, overriding the base grid's member.
        /// </summary>
        public override string TypeDescription => "Bar";
    }
}

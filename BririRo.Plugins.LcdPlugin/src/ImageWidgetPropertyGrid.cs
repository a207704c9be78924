/*
 * Holds an image widget's editable settings as auto-properties for a System.ComponentModel
 * property grid, which takes each row's label, group, help text, visibility, editability and
 * editor from the attributes. Rows fall into Drawing, Misc, Rotation Mode and Threshold Mode, and
 * properties with no Category attribute also land in the grid's default Misc group. Unlike the
 * circle and rectangle grids, it derives from BaseNumericWidgetPropertyGrid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Policy;

namespace BririRo.Plugins.LcdPlugin
{
    internal class ImageWidgetPropertyGrid : BaseNumericWidgetPropertyGrid
    {

        private readonly Widgets.ImageWidget widget;

        public override string TypeDescription { get => String.Empty; }

        /// <summary>
        /// Browsable(false) hides this row from the grid, so its rotation editor is never shown.
        /// The Rotation Mode values below are the rotation settings the user can see.
        /// </summary>
        [DisplayName("Rotation")]
        [Editor(typeof(RotationEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Description("Rotation of the widget, in degree")]
        [Category("Drawing")]
        [Browsable(false)]
        public override int Rotation { get; set; }

        /// <summary>
        /// ReadOnly(true) makes the grid show this row greyed out and refuse edits, but code can
        /// still assign it through the public setter.
        /// </summary>
        [DisplayName("File Name")]
        [ReadOnly(true)]
        public string FileName { get; set; }

        [DisplayName("Action")]
        [Category("Misc")]
        public Widgets.WidgetAction WidgetAction { get; set; }

        [DisplayName("Mode")]
        [Category("Drawing")]
        public Widgets.Mode DrawTicks { get; set; }

        /// <summary>
        /// The grid opens PictureWidgetImageEditor when the user edits this row. With no Category
        /// attribute, the row appears under Misc.
        /// </summary>
        [DisplayName("Picture")]
        [Editor(typeof(PictureWidgetImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Description("Select the picture to display")]
        public Image Picture { get; set; }

        [DisplayName("Size Mode")]
        public Widgets.SizeMode SizeMode { get; set; }

        [DisplayName("Min data value")]
        [Description("Minimum value of associated data")]
        [Category("Rotation Mode")]
        public double RotationMinDataValue { get; set; }

        [DisplayName("Max data value")]
        [Description("Maximum value of associated data")]
        [Category("Rotation Mode")]
        public double RotationMaxDataValue { get; set; }

        /// <summary>
        /// According to their descriptions, the min and max data values pair with the min and max
        /// rotations. None of the four values is checked against the others.
        /// </summary>
        [DisplayName("Min data rotation")]
        [Description("Rotation when data is at minimim value")]
        [Category("Rotation Mode")]
        public double RotationMinDataRotation { get; set; }

        [DisplayName("Max data rotation")]
        [Description("Rotation when data is at maximum value")]
        [Category("Rotation Mode")]
        public double RotationMaxDataRotation { get; set; }

        [DisplayName("Rotation cerner X")]
        [Description("Rotation center")]
        [Category("Rotation Mode")]
        public int RotationCenterX { get; set; }

        [DisplayName("Rotation cerner y")]
        [Description("Rotation center")]
        [Category("Rotation Mode")]
        public int RotationCenterY { get; set; }

        [DisplayName("Comparison")]
        [Description("Criteria used to compare the data")]
        [Category("Threshold Mode")]
        public Widgets.ComparisonCriteria ComparisonCriteria { get; set; }

        [DisplayName("Compare value")]
        [Description("Value to compare")]
        [Category("Threshold Mode")]
        public double ComparisonValue { get; set; }

        /// <summary>
        /// Shown as Alternate pictures, this flag sits with ThresholdModeBlinkInterval in Threshold
        /// Mode, beside the comparison settings it depends on.
        /// </summary>
        [DisplayName("Alternate pictures")]
        [Description("Alternate picture when comparison criteria is true")]
        [Category("Threshold Mode")]
        public bool ThresholdModeBlink { get; set; }

        [DisplayName("Time interval")]
        [Description("Time interval for alternate pictures (in ms)")]
        [Category("Threshold Mode")]
        public double ThresholdModeBlinkInterval { get; set; }
    }
}

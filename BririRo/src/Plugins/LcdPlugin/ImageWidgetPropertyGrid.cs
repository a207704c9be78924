/*
 * Wraps an image widget for the property grid, adding picture, size, action, mode, rotation-mode
 * and threshold-mode settings to the numeric and base entries. Every property reads from and
 * writes to the ImageWidget directly, so the grid edits the live widget. The generic Rotation
 * entry is hidden for this type. The Type label reports when a data-driven mode is selected while
 * the bound data is not numeric.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using BririRo.Plugins.LcdPlugin.Widgets;

namespace BririRo.Plugins.LcdPlugin
{
    internal class ImageWidgetPropertyGrid : BaseNumericWidgetPropertyGrid
    {
        /// <summary>
        /// Same widget given to the base, kept with its own type for the image-only members.
        /// </summary>
        private readonly ImageWidget widget;

        public ImageWidgetPropertyGrid(ImageWidget widget) : base(widget)
        {
            this.widget = widget;
        }

        public override string TypeDescription
        {
            get
            {
                // Six modes count as needing numeric data: Rotation, Fuel, Throttle, Gear, RPM and
                // Steering. For example, Mode.Gear with non-numeric data yields "Image (Not
                // Numeric)", while any other mode, or numeric data, yields "Image".
                if (widget.ContainsNumericData == false &&
                    (widget.Mode == Mode.Rotation ||
                     widget.Mode == Mode.Fuel ||
                     widget.Mode == Mode.Throttle ||
                     widget.Mode == Mode.Gear ||
                     widget.Mode == Mode.RPM ||
                     widget.Mode == Mode.Steering))
                {
                    return "Image (Not Numeric)";
                }
                return "Image";
            }
        }

        /// <summary>
        /// Re-declared only to carry Browsable(false), so the generic rotation entry is not offered
        /// for images. The conversion matches the base and truncates the float to an int.
        /// </summary>
        [Category("Drawing")]
        [DisplayName("Rotation")]
        [Browsable(false)]
        [Description("Rotation of the widget, in degree")]
        [Editor(typeof(RotationEditor), typeof(UITypeEditor))]
        public override int Rotation
        {
            get { return (int)widget.Rotation; }
            set { widget.Rotation = (float)value; }
        }

        /// <summary>
        /// ReadOnly(true) makes the grid show the name without letting it be edited there, while
        /// the setter still lets code assign it.
        /// </summary>
        [DisplayName("File Name")]
        [ReadOnly(true)]
        public string FileName
        {
            get { return widget.FileName; }
            set { widget.FileName = value; }
        }

        [Category("Misc")]
        [DisplayName("Action")]
        public WidgetAction WidgetAction
        {
            get { return widget.WidgetAction; }
            set { widget.WidgetAction = value; }
        }

        /// <summary>
        /// Shown as "Mode" but exposed under the name DrawTicks. It sets the widget's Mode, which
        /// also decides the Type label above.
        /// </summary>
        [Category("Drawing")]
        [DisplayName("Mode")]
        public Mode DrawTicks
        {
            get { return widget.Mode; }
            set { widget.Mode = value; }
        }

        /// <summary>
        /// The Image picked in PictureWidgetImageEditor is passed straight to the widget's Picture.
        /// </summary>
        [DisplayName("Picture")]
        [Description("Select the picture to display")]
        [Editor(typeof(PictureWidgetImageEditor), typeof(UITypeEditor))]
        public Image Picture
        {
            get { return widget.Picture; }
            set { widget.Picture = value; }
        }

        [DisplayName("Size Mode")]
        public SizeMode SizeMode
        {
            get { return widget.SizeMode; }
            set { widget.SizeMode = value; }
        }

        /// <summary>
        /// The min/max data values and min/max rotations are plain pass-through pairs. This grid
        /// neither checks nor links them, leaving any mapping between them to the widget.
        /// </summary>
        [Category("Rotation Mode")]
        [DisplayName("Min data value")]
        [Description("Minimum value of associated data")]
        public double RotationMinDataValue
        {
            get { return widget.RotationMinDataValue; }
            set { widget.RotationMinDataValue = value; }
        }

        [Category("Rotation Mode")]
        [DisplayName("Max data value")]
        [Description("Maximum value of associated data")]
        public double RotationMaxDataValue
        {
            get { return widget.RotationMaxDataValue; }
            set { widget.RotationMaxDataValue = value; }
        }

        [Category("Rotation Mode")]
        [DisplayName("Min data rotation")]
        [Description("Rotation when data is at minimim value")]
        public double RotationMinDataRotation
        {
            get { return widget.RotationMinDataRotation; }
            set { widget.RotationMinDataRotation = value; }
        }

        [Category("Rotation Mode")]
        [DisplayName("Max data rotation")]
        [Description("Rotation when data is at maximum value")]
        public double RotationMaxDataRotation
        {
            get { return widget.RotationMaxDataRotation; }
            set { widget.RotationMaxDataRotation = value; }
        }

        [Category("Rotation Mode")]
        [DisplayName("Rotation cerner X")]
        [Description("Rotation center")]
        public int RotationCenterX
        {
            // The centre coordinates are ints, unlike the double data values and rotations above.
            get { return widget.RotationCenterX; }
            set { widget.RotationCenterX = value; }
        }

        [Category("Rotation Mode")]
        [DisplayName("Rotation cerner y")]
        [Description("Rotation center")]
        public int RotationCenterY
        {
            get { return widget.RotationCenterY; }
            set { widget.RotationCenterY = value; }
        }

        [Category("Threshold Mode")]
        [DisplayName("Comparison")]
        [Description("Criteria used to compare the data")]
        public ComparisonCriteria ComparisonCriteria
        {
            // The threshold entries map to the widget's own ComparisonCriteria and
            // ComparisonValue. The blink interval is a double in milliseconds, passed on as typed.
            get { return widget.ComparisonCriteria; }
            set { widget.ComparisonCriteria = value; }
        }

        [Category("Threshold Mode")]
        [DisplayName("Compare value")]
        [Description("Value to compare")]
        public double ComparisonValue
        {
            get { return widget.ComparisonValue; }
            set { widget.ComparisonValue = value; }
        }

        [Category("Threshold Mode")]
        [DisplayName("Alternate pictures")]
        [Description("Alternate picture when comparison criteria is true")]
        public bool ThresholdModeBlink
        {
            get { return widget.ThresholdModeBlink; }
            set { widget.ThresholdModeBlink = value; }
        }

        [Category("Threshold Mode")]
        [DisplayName("Time interval")]
        [Description("Time interval for alternate pictures (in ms)")]
        public double ThresholdModeBlinkInterval
        {
            get { return widget.ThresholdModeBlinkInterval; }
            set { widget.ThresholdModeBlinkInterval = value; }
        }
    }
}

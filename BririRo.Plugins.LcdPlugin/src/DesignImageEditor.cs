/*
 * Supplies the editing side of widget properties and some image helpers. DesignImageEditor opens
 * an ImageBox dialog when an image property of a TextWidgetPropertyGrid is edited, and returns the
 * dialog's image only on OK. The three grid classes each pass their widget to a base grid and keep
 * a typed reference. Their attributes give a property grid the label, group and help text for each
 * property. ImgTools reads a frame, the frame count, the loop count and per-frame delays from
 * multi-frame images, and scales images to a given size.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Globalization;
using System.Runtime;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using BririRo.Plugins.LcdPlugin.Widgets;

namespace BririRo.Plugins.LcdPlugin
{
    /// <summary>
    /// Derives from the WinForms ImageEditor, so the modal edit style and the value preview come
    /// from the base class; only EditValue is replaced.
    /// </summary>
    internal class DesignImageEditor : ImageEditor
    {
        // Methods
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The dialog opens only when both context and provider are present and the edited
            // object is a TextWidgetPropertyGrid; every other case falls through and returns the
            // value unchanged.
            if (((context != null) && (provider != null)) && (context.Instance is TextWidgetPropertyGrid))
            {
                ImageBox box = new ImageBox();
                // A null value is never cast, so the box keeps whatever image it starts with.
                if (value != null)
                {
                    box.image = (Image)value;
                }
                // The host supplies the editor service; without it no dialog is shown and the
                // original value is kept.
                IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                // Any result other than OK, such as Cancel, keeps the original value; on OK the
                // box's image is returned, even if it is a different object from the one passed
                // in.
                if ((service != null) && (service.ShowDialog(box) == DialogResult.OK))
                {
                    return box.image;
                }
            }
            return value;
        }
    }

	/// <summary>
	/// Wraps a TextWidget for property editing: the constructor gives the widget to the base grid
	/// and keeps a typed copy in a readonly field.
	/// </summary>
	internal class TextWidgetPropertyGrid : BaseWidgetPropertyGrid
	{
        private readonly TextWidget widget;

        public TextWidgetPropertyGrid(TextWidget widget) : base(widget)
        {
            this.widget = widget;
        }

		public override string TypeDescription
        {
            get { return null; }
        }

        /// <summary>
        /// DisplayName sets the label the grid shows, Category sets the group and Description sets
        /// the help text; a property with no Category goes into the grid's default group.
        /// </summary>
        [DisplayName("Anti Aliasing"), Category("Drawing")]
        public bool AntiAliasing
        {
            get { return true; }
            set { }
        }

        [Category("Drawing")]
        public Color Color
        {
            get { return default(Color); }
            set { }
        }

        /// <summary>
        /// The Blinking, Alternate Color and Change Background Color groups each repeat an Enabled,
        /// Comparison and Compare value trio; the labels match, but the property names differ, so
        /// each is its own entry.
        /// </summary>
        [Category("Blinking"), Description("Blink test based on the value of the associated data. The data associated to this widget must be numeric"), DisplayName("Enabled")]
        public bool BlinkingEnabled
        {
            get { return true; }
            set { }
        }

        [DisplayName("Comparison"), Category("Blinking"), Description("Criteria used to compare the data")]
        public ComparisonCriteria ComparisonCriteriaBlinking
        {
            get { return default(ComparisonCriteria); }
            set { }
        }

        [DisplayName("Compare value"), Category("Blinking")]
        public double CompareValueBlinking
        {
            get { return 0; }
            set { }
        }

        [Category("Blinking"), DisplayName("Speed (ms)"), Description("Blinking speed (in ms). Minimum 100")]
        public double BlinkingSpeed
        {
            get { return 0; }
            set { }
        }

        [Description("Use an alternate color based on the value of the associated data. The data associated to this widget must be numeric"), Category("Alternate Color"), DisplayName("Enabled")]
        public bool AlternateColorEnabled
        {
            get { return true; }
            set { }
        }

        [Description("Use an alternate background color based on the value of the associated data. The data associated to this widget must be numeric"), DisplayName("Enabled"), Category("Change Background Color")]
        public bool AlternateBackgroundColorEnabled
        {
            get { return true; }
            set { }
        }

        [Category("Alternate Color"), DisplayName("Alternate Color")]
        public Color AlternateColor
        {
            get { return default(Color); }
            set { }
        }

        [Category("Change Background Color"), DisplayName("Alternate Color")]
        public Color AlternateBackgroundColor
        {
            get { return default(Color); }
            set { }
        }

        [Description("Criteria used to compare the data"), Category("Alternate Color"), DisplayName("Comparison")]
        public ComparisonCriteria ComparisonCriteria
        {
            get { return default(ComparisonCriteria); }
            set { }
        }

        [DisplayName("Comparison"), Description("Criteria used to compare the data"), Category("Change Background Color")]
        public ComparisonCriteria ComparisonCriteriaBackground
        {
            get { return default(ComparisonCriteria); }
            set { }
        }

        [Category("Alternate Color"), DisplayName("Compare value")]
        public double CompareValue
        {
            get { return 0; }
            set { }
        }

        [Category("Change Background Color"), DisplayName("Compare value")]
        public double CompareValueBackground
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Auto Resize has no Category, so it shares the default group with Font and Text.
        /// </summary>
        [Description("Automatically resizes the widget to fit the text"), DisplayName("Auto Resize")]
        public bool AutoSize
        {
            get { return true; }
            set { }
        }

        [DisplayName("Font")]
        public Font Font
        {
            get { return null; }
            set { }
        }

        [Category("Format"), Description("Change the format of the text\nSee http://msdn.microsoft.com/en-us/library/0c899ak8.aspx")]
        public string Format
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// The Widgets prefix picks the widget enum over System.Windows.Forms.HorizontalAlignment,
        /// which the using directives also bring in.
        /// </summary>
        [Description("Sets the horizontal alignment of the text"), Category("Alignment"), DisplayName("Horizontal Alignment")]
        public Widgets.HorizontalAlignment Horizontal_Alignment
        {
            get { return default(Widgets.HorizontalAlignment); }
            set { }
        }

        [Category("Misc"), DisplayName("Action")]
        public WidgetAction WidgetAction
        {
            get { return default(WidgetAction); }
            set { }
        }

        [DisplayName("Text")]
        public string Text
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// The full name is needed because the VisualStyles namespace is not imported.
        /// </summary>
        [Description("Sets the vertical alignment of the text"), DisplayName("Vertical Alignment"), Category("Alignment")]
        public System.Windows.Forms.VisualStyles.VerticalAlignment Vertical_Alignment
        {
            get { return default(System.Windows.Forms.VisualStyles.VerticalAlignment); }
            set { }
        }
	}

	/// <summary>
	/// Wraps a ChartWidget in the same way: the base receives the widget and a typed reference
	/// stays in a field, which here is not readonly.
	/// </summary>
	internal class ChartWidgetPropertyGrid : BaseWidgetPropertyGrid
	{
        private ChartWidget widget;

        public ChartWidgetPropertyGrid(ChartWidget widget) : base(widget)
        {
            this.widget = widget;
        }

		public override string TypeDescription
		{
			get { return null; }
		}

		/// <summary>
		/// Only Color sets a Category, so every other chart property is listed in the grid's
		/// default group.
		/// </summary>
		[Category("Drawing")]
        public Color Color
        {
            get { return default(Color); }
            set { }
        }

		[Description("Automatically sets the max value on the Y axis"), DisplayName("Auto Scale Max")]
        public bool AutoScaleMax
        {
            get { return true; }
            set { }
        }

		[Description("Automatically sets the min value on the Y axis"), DisplayName("Auto Scale Mix")]
        public bool AutoScaleMin
        {
            get { return true; }
            set { }
        }

		/// <summary>
		/// The description limits this to the ManualSetBars mode, but nothing here hides or locks
		/// it in other modes; the same holds for BarWidth.
		/// </summary>
		[Description("Sets the space between bars. The Mode property must be set to ManualSetBars"), DisplayName("Space Between Bars")]
        public int BarSpace
        {
            get { return 0; }
            set { }
        }

		[Description("Sets the width of the bars. The Mode property must be set to ManualSetBars"), DisplayName("Bar Width")]
        public int BarWidth
        {
            get { return 0; }
            set { }
        }

		[Description("Draws the axis of the chart"), DisplayName("Draw Axis")]
        public bool DrawAxis
        {
            get { return true; }
            set { }
        }

		/// <summary>
		/// The property is named DrawMode, but its type is the nested ChartWidget.Mode enum, and
		/// the grid labels it Chart Type.
		/// </summary>
		[DisplayName("Chart Type"), Description("Sets the type of the chart")]
        public ChartWidget.Mode DrawMode
        {
            get { return default(ChartWidget.Mode); }
            set { }
        }

		[DisplayName("Max"), Description("Max value of the Y axis")]
        public double Max
        {
            get { return 0; }
            set { }
        }

        [Description("Min value of the Y axis"), DisplayName("Min")]
        public double Min
        {
            get { return 0; }
            set { }
        }

        [DisplayName("Sampling Interval"), Description("Number of ms new data is added to the chart")]
        public int MeasureInterval
        {
            get { return 0; }
            set { }
        }

		[DisplayName("Number of Points"), Description("Number of points displayed in the chart")]
        public int MeasuringPoints
        {
            get { return 0; }
            set { }
        }

		[Description("New point is added to the chart only if the value has changed"), DisplayName("Add only new values")]
        public bool OnlyOnValueChanged
        {
            get { return true; }
            set { }
        }
	}
	/// <summary>
	/// Unlike the text and chart grids, this one derives from BaseNumericWidgetPropertyGrid; it
	/// still hands the gauge widget to its base constructor.
	/// </summary>
	internal class GaugeWidgetPropertyGrid : BaseNumericWidgetPropertyGrid
	{
        private GaugeWidget widget;

        public GaugeWidgetPropertyGrid(GaugeWidget widget) : base(widget)
        {
            this.widget = widget;
        }

		public override string TypeDescription
        {
            get { return null; }
        }

        [Category("Drawing"), DisplayName("Color")]
        public Color Color
        {
            get { return default(Color); }
            set { }
        }

        [Category("Drawing"), DisplayName("Draw Ticks")]
        public bool DrawTicks
        {
            get { return true; }
            set { }
        }

		/// <summary>
		/// The description gives a range of 0 to 1, but nothing here clamps the value.
		/// </summary>
		[DisplayName("Needle Length"), Description("Varies from 0 to 1"), Category("Advance Gauge Settings")]
        public double NeedleLength
        {
            get { return 0; }
            set { }
        }

        [Category("Advance Gauge Settings"), DisplayName("Radius"), Description("Needle escursion")]
        public int Radius
        {
            get { return 0; }
            set { }
        }

		/// <summary>
		/// Gauge Type has no Category, so it sits in the default group; the rest are under Drawing
		/// or Advance Gauge Settings.
		/// </summary>
		[DisplayName("Gauge Type")]
        public GaugeWidgetType GaugeType
        {
            get { return default(GaugeWidgetType); }
            set { }
        }

        [DisplayName("Start"), Category("Advance Gauge Settings")]
        public int Start
        {
            get { return 0; }
            set { }
        }

		[Description("Thickness of the needle"), Category("Advance Gauge Settings"), DisplayName("Thickness")]
        public float Thickness
        {
            get { return 0; }
            set { }
        }

        [Category("Advance Gauge Settings"), DisplayName("Ticks Every")]
        public int TicksEvery
        {
            get { return 0; }
            set { }
        }
	}

	/// <summary>
	/// GetFrame and GetFrameCount use only the first entry of FrameDimensionsList; the two property
	/// readers look items up by fixed property ids.
	/// </summary>
	internal class ImgTools
    {
        /// <summary>
        /// Returns null when the image lists no frame dimension; otherwise returns a new 32bpp ARGB
        /// bitmap the size of the frame, with the frame drawn at the origin.
        /// </summary>
        public static Bitmap GetFrame(Image i, int idx)
        {
            Bitmap bitmap = null;
            foreach (Guid guid in i.FrameDimensionsList)
            {
                FrameDimension frameDimension = new FrameDimension(guid);
                // This also changes the caller's image, which stays on frame idx after the call.
                i.SelectActiveFrame(frameDimension, idx);
                Image frameImage = (Image)i.Clone();
                // The clone is set to idx as well, so the frame drawn does not depend on which
                // frame Clone leaves active.
                frameImage.SelectActiveFrame(frameDimension, idx);
                bitmap = new Bitmap(frameImage.Width, frameImage.Height, PixelFormat.Format32bppArgb);
                Graphics.FromImage(bitmap).DrawImage(frameImage, new Point(0, 0));
                // The loop exits after the first dimension, so later dimensions are never used.
                break;
            }
            return bitmap;
        }

        /// <summary>
        /// Starting at -1 means an image that lists no dimension ends up at 1, and a reported count
        /// of 0 is raised to 1 too; a count of 3 stays 3.
        /// </summary>
        public static int GetFrameCount(Image i)
        {
            int frameCount = -1;
            foreach (Guid guid in i.FrameDimensionsList)
            {
                frameCount = i.GetFrameCount(new FrameDimension(guid));
                break;
            }
            if (frameCount <= 0)
            {
                frameCount = 1;
            }
            return frameCount;
        }

        public static int GetLoopCount(Image i)
        {
            int loopCount;
            // The image must have a loop-count property item with two or more bytes, because the
            // lookup and Substring calls sit outside the try.
            byte[] loopCountBytes = i.GetPropertyItem(20737).Value;
            // As a second example, bytes 00,01 become "00-01", which the next step turns into
            // "0100", that is 256.
            string loopCountBytesHex = BitConverter.ToString(loopCountBytes);
            // BitConverter.ToString writes each byte as two hex digits joined by dashes. Offset 0
            // is therefore the first byte and offset 3 the second, and they are joined second
            // first. For example, bytes 05,00 give "0005", which parses to 5.
            string loopCountHex = loopCountBytesHex.Substring(3, 2) + loopCountBytesHex.Substring(0, 2);
            try
            {
                // The text is parsed as hexadecimal. If the parse fails, the result becomes 1.
                loopCount = int.Parse(loopCountHex, NumberStyles.HexNumber);
            }
            catch (Exception)
            {
                loopCount = 1;
            }
            return loopCount;
        }

        /// <summary>
        /// Reads one 32-bit value per frame at offset idx * 4, so idx must be within the frame
        /// count. A stored zero is replaced by 100. The result is -1 only if the image has no
        /// frame-delay property item.
        /// </summary>
        public static int IntGetFrameTime(Image i, int idx)
        {
            int frameDelay = -1;
            // Checking the id list first means an image without the item keeps -1 and
            // GetPropertyItem is never called for it.
            if (Array.IndexOf(i.PropertyIdList, 20736) >= 0)
            {
                byte[] frameDelayBytes = i.GetPropertyItem(20736).Value;
                // For idx 2 the four bytes at offsets 8 to 11 are read, in the machine's byte
                // order, which BitConverter uses.
                frameDelay = BitConverter.ToInt32(frameDelayBytes, idx * 4);
            }
            // A -1 from a missing item is not zero, so it passes through unchanged.
            if (frameDelay == 0)
            {
                frameDelay = 100;
            }
            return frameDelay;
        }

        /// <summary>
        /// The new Bitmap is exactly width by heigh, with the source stretched to fit and its
        /// aspect ratio not kept; the source image itself is not modified.
        /// </summary>
        public static Image ResizeImage(Image sourceImage, int width, int heigh)
        {
            return new Bitmap(sourceImage, width, heigh);
        }
    }
}

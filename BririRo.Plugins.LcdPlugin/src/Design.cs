/*
 * Holds one LCD layout and the editing hooks around it. Widgets join through AddWidget, which
 * links them back to the design and raises a static event. Render orders them by level and draws
 * them onto the design's own bitmap before copying it out. Save builds the XML in memory, passes
 * it through Encryptor and only then creates the file, and Load reverses that, rebuilding each
 * widget through BaseWidget. DesignerSurface holds the design being edited, and WidgetControl and
 * ImageBox serve the editor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using NascarCoreV305.Settings;

namespace BririRo.Plugins.LcdPlugin
{
    /// <summary>
    /// A layout: a background colour and widgets, drawn by level. It is stored as XML (one Widget
    /// element per widget, written by the widget itself) through the Encryptor file format.
    /// </summary>
    internal class Design
    {
        /// <summary>
        /// These events are static, so a handler receives them from every Design instance and must
        /// use the event data to tell which one raised it.
        /// </summary>
        public static event CoreEventHandler NewWidgetAdded;
        public static event CoreEventHandler WidgetDeleted;
        public static event CoreEventHandler NameChanged;
        public static event CoreEventHandler WidgetsSelected;

        private readonly List<BaseWidget> widgets = new List<BaseWidget>();
        private string fileName;

        /// <summary>
        /// Editors fill this list directly; OnWidgetsSelected sends a copy of it, and
        /// DeselectAllWidgets empties it without raising any event.
        /// </summary>
        public readonly IList<BaseWidget> selectedWidgets = new List<BaseWidget>();

        public Design(Size size)
        {
            Size = size;
            Lcd = new LCD();
        }

        public Size Size { get; set; }

        /// <summary>
        /// Color is a struct, so the colour is copied from LCD.Current when the design is built,
        /// and later changes there do not reach existing designs.
        /// </summary>
        public Color BackgroundColor { get; set; } = LCD.Current.BackgroundColor;

        /// <summary>
        /// The surface the widgets draw on while the design renders.
        /// </summary>
        public LCD Lcd { get; }

        public IList<BaseWidget> Widgets
        {
            get { return widgets; }
        }

        public string FileName
        {
            get { return fileName; }
            set
            {
                // Raised on every assignment, even of the same name.
                fileName = value;
                NameChanged?.Invoke(new WidgetNameChanged(this, EventArgs.Empty));
            }
        }

        public void AddWidget(BaseWidget widget)
        {
            // The back reference is set before the add and the event, so handlers already see
            // widget.Design pointing here.
            widget.Design = this;
            widgets.Add(widget);
            NewWidgetAdded?.Invoke(new NewWidgetAddedEvent(widget));
        }

        public void DeselectAllWidgets()
        {
            selectedWidgets.Clear();
        }

        public void OnWidgetsSelected(object sender, EventArgs e)
        {
            WidgetsSelected?.Invoke(new NewWidgetsSelection(sender, e) { SelectedWidgets = selectedWidgets.ToList() });
        }

        public void SetRunMode(RunMode mode)
        {
            foreach (BaseWidget widget in widgets)
            {
                widget.SetRunMode(mode);
            }
        }

        /// <summary>
        /// Draws the background, then each widget by level, on the design's surface and copies the
        /// result to g. A widget that fails to draw (e.g. without data) is left out of the frame.
        /// </summary>
        public void Render(Graphics g)
        {
            lock (this)
            {
                // The bitmap is reused between frames and only replaced when missing or when Size
                // changed, e.g. a design resized from 320x240 to 480x272 gets a new 480x272 bitmap
                // on its next render.
                if (Lcd.Bitmap == null || Lcd.Bitmap.Size != Size)
                {
                    Lcd.Bitmap = new Bitmap(Size.Width, Size.Height);
                }
                using (Graphics background = Graphics.FromImage(Lcd.Bitmap))
                {
                    background.Clear(BackgroundColor);
                    // Lower levels are drawn first, so higher levels end up on top; OrderBy is
                    // stable, so widgets of equal level keep the order they were added in.
                    foreach (BaseWidget widget in widgets.OrderBy(w => w.Level).ToList())
                    {
                        // Each widget draws through this Graphics, which is only valid until the
                        // using block ends.
                        widget.myGraphics.BackgroundGraphics = background;
                        try
                        {
                            widget.Render();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // Copied at pixel size from the top-left corner, without scaling to g.
                g.DrawImageUnscaled(Lcd.Bitmap, 0, 0);
            }
        }

        public void Save(string fileName)
        {
            // The whole document is built in memory first, so the file is only created after every
            // widget has written itself.
            MemoryStream xml = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter writer = XmlWriter.Create(xml, settings))
            {
                writer.WriteStartElement("Design");
                writer.WriteAttributeString("Width", Size.Width.ToString());
                writer.WriteAttributeString("Height", Size.Height.ToString());
                // The colour is stored as its ARGB integer, e.g. opaque black as -16777216, which
                // Load turns back with Color.FromArgb.
                writer.WriteAttributeString("BackgroundColor", BackgroundColor.ToArgb().ToString());
                foreach (BaseWidget widget in widgets)
                {
                    // Each widget writes inside its own Widget element, which this loop opens and
                    // closes around it.
                    writer.WriteStartElement("Widget");
                    widget.Save(writer);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            // Rewound so the encrypting stream reads the XML from its start.
            xml.Position = 0;
            using (Stream encrypted = Encryptor.CreateEncryptedStream(xml))
            using (Stream file = File.Create(fileName))
            {
                Encryptor.CopyStream(encrypted, file);
            }
            // Set after the file is written, so NameChanged fires only once the save has gone
            // through.
            FileName = fileName;
        }

        /// <summary>
        /// Reads a design file; widgets of an unknown type are skipped.
        /// </summary>
        public static Design Load(string fileName)
        {
            XmlDocument document = new XmlDocument();
            using (Stream stream = Encryptor.CreateDecryptedStream(fileName))
            {
                document.Load(stream);
            }
            XmlElement root = document.DocumentElement;
            // A missing or non-numeric Width, Height or BackgroundColor attribute makes int.Parse
            // throw, so the whole load fails.
            Design design = new Design(new Size(int.Parse(root.GetAttribute("Width")), int.Parse(root.GetAttribute("Height"))));
            design.BackgroundColor = Color.FromArgb(int.Parse(root.GetAttribute("BackgroundColor")));
            foreach (XmlNode widgetNode in root.SelectNodes("Widget"))
            {
                BaseWidget widget = BaseWidget.LoadFromXml(widgetNode);
                if (widget != null)
                {
                    // AddWidget runs before SetDataKey so the widget is already linked to this
                    // design, and NewWidgetAdded fires once per loaded widget.
                    design.AddWidget(widget);
                    widget.SetDataKey();
                }
            }
            // The field is set directly, so loading raises no NameChanged, unlike Save.
            design.fileName = fileName;
            return design;
        }
    }

    /// <summary>
    /// Passes the design's drawing surface to the widgets while it renders.
    /// </summary>
    internal class WidgetGraphics
    {
        public Graphics BackgroundGraphics { get; set; }
    }

    /// <summary>
    /// One row of the layer list: shows a widget's name and type and reports clicks.
    /// </summary>
    internal class WidgetControl : UserControl
    {
        private readonly Label label = new Label { Dock = DockStyle.Fill };
        private BaseWidget widget;

        public event EventHandler Clicked;

        public WidgetControl()
        {
            Height = 55;
            Dock = DockStyle.Top;
            Controls.Add(label);
            // The label fills the control, so clicks normally land on it; both paths raise Clicked
            // with the row itself as sender.
            label.Click += (sender, e) => Clicked?.Invoke(this, e);
            Click += (sender, e) => Clicked?.Invoke(this, e);
        }

        public BaseWidget Widget
        {
            get { return widget; }
            set
            {
                widget = value;
                // Shown as "Name (Type)", or blank when no widget is set.
                label.Text = value == null ? string.Empty : value.Name + " (" + value.WidgetType + ")";
            }
        }
    }

    /// <summary>
    /// Picks a picture from a file; the chosen picture is left in image.
    /// </summary>
    internal class ImageBox : Form
    {
        public Image image;

        private readonly PictureBox pictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };

        public ImageBox()
        {
            Text = "Picture";
            Button open = new Button { Text = "Open...", Dock = DockStyle.Bottom };
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            open.Click += (sender, e) =>
            {
                using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Images|*.png;*.jpg;*.bmp;*.gif" })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        image = Image.FromFile(dialog.FileName);
                        pictureBox.Image = image;
                    }
                }
            };
            Controls.Add(pictureBox);
            Controls.Add(open);
            Controls.Add(ok);
            AcceptButton = ok;
            // A picture put in image before the form is shown appears at once.
            Shown += (sender, e) => pictureBox.Image = image;
        }
    }

    internal class RegisteredDock
    {
    }

    internal class FastBitmap
    {
    }

    internal class Layer
    {
    }
}

namespace BririRo.CorePlugins.Gui
{
    using BririRo.Plugins.LcdPlugin;

    /// <summary>
    /// The editing canvas of the layout designer: the design being edited and its selection events.
    /// </summary>
    internal class DesignerSurface
    {
        private Design activeDesign;

        public event CoreEventHandler ActiveDesignSet;

        public event CoreEventHandler WidgetSelected;

        public Design ActiveDesign
        {
            get { return activeDesign; }
            set
            {
                activeDesign = value;
                ActiveDesignSet?.Invoke(new ActiveDesignSetEvent(this));
            }
        }

        internal class ActiveDesignSetEvent : CoreEvent
        {
            public readonly DesignerSurface designerSurface;

            /// <summary>
            /// The surface is both the sender passed to CoreEvent and the field handlers read.
            /// </summary>
            public ActiveDesignSetEvent(DesignerSurface designerSurface) : base(designerSurface, EventArgs.Empty)
            {
                this.designerSurface = designerSurface;
            }
        }
    }
}

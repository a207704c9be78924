/*
 * Shows one picture on an LCD widget, chooses one of its frames from a numeric data value or a
 * timer, and draws that frame into a bitmap the size of the widget. The picture is held in Image
 * and can come from a file, from the open-file dialog after a drop, or from base64 PNG text inside
 * the widget XML. ProcessImage builds the frames from Image for the current size according to
 * SizeMode, then draws the chosen frame into _internalImage. Render paints that bitmap. In
 * Standalone and Normal run modes, when Mode is not Static, Render first chooses a frame according
 * to WidgetAction and then forces a rebuild. Load and Save store the settings as XML elements, and
 * Reset restores the starting frame and the blink counter.
 */
using System.Drawing;
using System.Windows.Forms;
using NascarCoreV305.Settings;
using System.Drawing.Imaging;
using System;
using System.IO;
using System.Xml;


namespace BririRo.Plugins.LcdPlugin.Widgets
{ 
    /// <summary>
    /// Keeps one source picture and an index into the frames built from it. While the widget is
    /// running, each frame choice is followed by a rebuild of the widget-sized bitmap that Render
    /// paints.
    /// </summary>
    internal class ImageWidget : BaseNumericWidget
    {
        /// <summary>
        /// Index into _imageArray of the frame that gets drawn. The frame-choosing methods and
        /// Reset set it, and ProcessImage moves it back to the middle frame when it is past the
        /// last frame.
        /// </summary>
        Int32 _curFrame = 0;
        /// <summary>
        /// Number of threshold checks since the last Reset. The blink test takes it modulo the
        /// blink interval.
        /// </summary>
        private int _currentRun = 0;
        /// <summary>
        /// The source picture as it was loaded. The widget owns it and disposes it when Picture
        /// replaces it or when the widget is disposed.
        /// </summary>
        protected Image Image = null;
        /// <summary>
        /// UTC time of the last timed frame step. Render compares it with the step interval.
        /// </summary>
        private DateTime _lastFlip = DateTime.UtcNow;
        private Mode _mode = Mode.AutoLinear;
        private string _fileName = string.Empty;
        /// <summary>
        /// The frames built from Image for the current size and size mode. Every rebuild replaces
        /// them.
        /// </summary>
        private ImageArray _imageArray = null;
        /// <summary>
        /// Bitmap the size of the widget that holds the chosen frame. Render paints it.
        /// </summary>
        private Bitmap _internalImage = null;
        private SizeMode _sizeMode = SizeMode.Stretch;
        /// <summary>
        /// The FswChanged handler reloads Image from the file. The Picture setter and Dispose
        /// release this watcher.
        /// </summary>
        private FileSystemWatcher _fsw = null;
        private ComparisonCriteria _comparisonCriteria = ComparisonCriteria.NotEqualTo;
        private Double _comparisonValue = 1.0;
        private Boolean _thresholdModeBlink = false;
        private Double _thresholdModeBlinkInterval = 0;
        private WidgetAction _widgetAction = WidgetAction.SwitchPage;
        /// <summary>
        /// The rotation settings map a data value to an angle in degrees along a straight line.
        /// RotationMinDataValue gives RotationMinDataRotation and RotationMaxDataValue gives
        /// RotationMaxDataRotation. With the defaults, a value of 50 maps to 180 degrees.
        /// </summary>
        private Double _rotationMinDataValue = 0;
        private Double _rotationMinDataRotation = 0;
        private Double _rotationMaxDataValue = 100;
        private Double _rotationMaxDataRotation = 360;
        private Int32 _rotationCerterX = 0;
        private Int32 _rotationCerterY = 0;

        /// <summary>
        /// Size the frames were last built for. While the widget still has this size, ProcessImage
        /// skips the rebuild unless it is forced.
        /// </summary>
        private Size LastProcessedSize;

        public ImageWidget()
            : base()
        {
        }

        protected override BaseWidgetPropertyGrid CreatePropertyGridObject()
        {
            return new ImageWidgetPropertyGrid(this);
        }

        public override string WidgetType
        {
            get
            {
                return "Image";
            }
        }

        public override string WidgetTypeDescription
        {
            get
            {
                return "Shows a picture";
            }
        }

        public Size PreviousSize
        {
            get
            {
                return LastProcessedSize;
            }
            set
            {
                LastProcessedSize = value;
            }
        }

        public WidgetAction WidgetAction
        {
            get
            {
                return _widgetAction;
            }
            set
            {
                // The rebuild and repaint run before the new value is stored. ProcessImage without
                // force rebuilds only if the size has changed since the last build.
                if (_widgetAction != value)
                {
                    ProcessImage();
                    Render();
                }
                _widgetAction = value;
            }
        }


        public String FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                // A name that is unchanged or empty is ignored, so the picture is not reloaded. A
                // missing file throws and leaves both the name and the picture as they were.
                if (value != _fileName && value != "")
                {
                    if (File.Exists(value))
                    {
                        _fileName = value;
                        // LoadImage returns null when the file cannot be read as an image, and the
                        // Picture setter then stores that as no picture.
                        Picture = ImageWidget.LoadImage(_fileName);
                    }
                    else
                    {
                        throw new Exception(string.Format($"Cannot find file: {value}"));
                    }
                }
            }
        }

        public Image Picture
        {
            get
            {
                // Returns a copy of the picture. The caller owns the copy and must dispose it,
                // while the widget keeps its own Image.
                if (Image != null)
                {
                    return new Bitmap(Image);
                }
                else
                {
                    return null;
                }
            }
            
            set
            {
                // Replacing the picture drops the file watcher and releases the old picture and
                // the frame bitmap. The forced rebuild for the new picture comes after that.
                _fsw?.Dispose();
                _fsw = null;

                if (Image != null)
                {
                    Image.Dispose();
                }

                if (_internalImage != null)
                {
                    _internalImage.Dispose();
                }

                // The setter takes ownership of value: it is disposed the next time the picture is
                // replaced or when the widget is disposed.
                Image = value;
                ProcessImage(true);
            }
        }

        public Double RotationMinDataValue
        {
            get
            {
                return this._rotationMinDataValue;
            }
            set
            {
                this._rotationMinDataValue = value;
            }
        }

        public Double RotationMaxDataValue
        {
            get
            {
                return this._rotationMaxDataValue;
            }
            set
            {
                this._rotationMaxDataValue = value;
            }
        }

        public Double RotationMinDataRotation
        {
            get
            {
                return this._rotationMinDataRotation;
            }
            set
            {
                this._rotationMinDataRotation = value;
            }
        }

        public Double RotationMaxDataRotation
        {
            get
            {
                return this._rotationMaxDataRotation;
            }
            set
            {
                this._rotationMaxDataRotation = value;
            }
        }


        public Int32 RotationCenterX
        {
            get
            {
                return this._rotationCerterX;
            }
            set
            {
                this._rotationCerterX = value;
            }
        }


        public Int32 RotationCenterY
        {
            get
            {
                return this._rotationCerterY;
            }
            set
            {
                this._rotationCerterY = value;
            }
        }

        public Double ThresholdModeBlinkInterval
        {
            get
            {
                return this._thresholdModeBlinkInterval;
            }
            set
            {
                this._thresholdModeBlinkInterval = value;
            }
        }

        public Boolean ThresholdModeBlink
        {
            get
            {
                return this._thresholdModeBlink;
            }
            set
            {
                this._thresholdModeBlink = value;
            }
        }

        public Double ComparisonValue
        {
            get
            {
                return this._comparisonValue;
            }
            set
            {
                this._comparisonValue = value;
            }
        }

        public ComparisonCriteria ComparisonCriteria
        {
            get
            {
                return _comparisonCriteria;
            }
            set
            {
                if (_comparisonCriteria != value)
                {
                    ProcessImage();
                    Render();
                }
                _comparisonCriteria = value;
            }
        }

        public Mode Mode
        {
            get
            {
                return this._mode;
            }
            set
            {
                if (this._mode != value)
                {
                    this.ProcessImage();
                    this.Render();
                }
                this._mode = value;
            }
        }

        public SizeMode SizeMode
        {
            get
            {
                return this._sizeMode;
            }
            set
            {
                if (this._sizeMode != value)
                {
                    // The frames are laid out anew in the new mode, whatever the size.
                    this._sizeMode = value;
                    this.ProcessImage(true);
                    this.Render();
                }
            }
        }

        public String XmlImage
        {
            get
            {
                // Without a picture the element is written as an empty string, and the setter
                // ignores that when it is loaded.
                if (Image == null)
                {
                    return String.Empty;
                }
                // Encodes the picture as PNG and then as base64 so it can sit as text inside the
                // widget XML. A picture of any source format is saved again as PNG.
                MemoryStream memoryStream = new MemoryStream(2048);
                Image.Save(memoryStream, ImageFormat.Png);
                Byte[] pngBytes = memoryStream.ToArray();
                return Convert.ToBase64String(pngBytes);
            }
            set
            {
                // Null or empty text leaves the current picture in place.
                if (String.IsNullOrEmpty(value))
                {
                    return;
                }
                // Convert.FromBase64String throws FormatException on text that is not valid
                // base64.
                Byte[] pngBytes = Convert.FromBase64String(value);
                MemoryStream memoryStream = new MemoryStream(pngBytes.Length);
                memoryStream.Write(pngBytes, 0, pngBytes.Length);
                // Moves the stream back to the start after writing, so the decoder reads from the
                // first byte.
                memoryStream.Position = 0L;
                // Assigns Image directly instead of going through Picture, so the rebuild below is
                // not forced. It runs only when the widget size differs from the last build.
                Image = Sync.ToArgb(Sync.FromStream(memoryStream));
                ProcessImage();
            }
        }
        

        protected override void Load(XmlNode widgetNode)
        {
            // Most fields are written directly or through plain setters that do not rebuild. Only
            // the picture steps and the size-mode step below start processing.
            base.Load(widgetNode);
            XmlNode widgetActionNode = widgetNode.SelectSingleNode("WidgetAction");
            // WidgetAction is reset to SwitchPage even when its element is absent.
            // ComparisonCriteria, Mode and SizeMode keep their current values when their elements
            // are absent.
            this._widgetAction = WidgetAction.SwitchPage;
            if (widgetActionNode != null)
            {
                Sync.XmlStringToEnum<WidgetAction>(widgetActionNode.InnerText, ref this._widgetAction, WidgetAction.SwitchPage);
            }
            // Missing rotation, comparison and blink elements take the same defaults as the field
            // initialisers.
            this.RotationCenterX = FileFormat.ReadInt(widgetNode, "RotationCenterX", 0);
            this.RotationCenterY = FileFormat.ReadInt(widgetNode, "RotationCenterY", 0);
            this.RotationMaxDataRotation = FileFormat.ReadDouble(widgetNode, "RotationMaxDataRotation", 360.0);
            this.RotationMaxDataValue = FileFormat.ReadDouble(widgetNode, "RotationMaxDataValue", 100.0);
            this.RotationMinDataRotation = FileFormat.ReadDouble(widgetNode, "RotationMinDataRotation", 0.0);
            this.RotationMinDataValue = FileFormat.ReadDouble(widgetNode, "RotationMinDataValue", 0.0);
            this.ComparisonValue = FileFormat.ReadDouble(widgetNode, "ComparisonValue", 1.0);
            this.ThresholdModeBlinkInterval = FileFormat.ReadDouble(widgetNode, "ThresholdModeBlinkInterval", 0.0);
            // Blink is stored as 1 or 0, and any other number is read as off.
            this.ThresholdModeBlink = (FileFormat.ReadInt(widgetNode, "ThresholdModeBlink", 0) == 1);
            XmlNode comparisonCriteriaNode = widgetNode.SelectSingleNode("ComparisonCriteria");
            if (comparisonCriteriaNode != null)
            {
                this._comparisonCriteria = ComparisonCriteria.NotEqualTo;
                Sync.XmlStringToEnum<ComparisonCriteria>(comparisonCriteriaNode.InnerText, ref this._comparisonCriteria, ComparisonCriteria.NotEqualTo);
            }
            XmlNode modeNode = widgetNode.SelectSingleNode("Mode");
            if (modeNode != null)
            {
                this._mode = Mode.AutoLinear;
                Sync.XmlStringToEnum<Mode>(modeNode.InnerText, ref this._mode, Mode.AutoLinear);
            }
            // A stored file path is reloaded from disk if the file exists. Otherwise the name is
            // cleared and the picture can only come from XmlImage.
            if (widgetNode.SelectSingleNode("FileName") != null)
            {
                this._fileName = widgetNode.SelectSingleNode("FileName").InnerText;
                if (Sync.FileExists(this._fileName))
                {
                    this.Image = Sync.ToArgb(Sync.LoadFromFile(this._fileName));
                }
                else
                {
                    this._fileName = "";
                }
            }
            // Read after FileName, so an embedded picture replaces one that was just loaded from
            // the file.
            if (widgetNode.SelectSingleNode("XmlImage") != null)
            {
                this.XmlImage = widgetNode.SelectSingleNode("XmlImage").InnerText;
            }
            XmlNode sizeModeNode = widgetNode.SelectSingleNode("SizeMode");
            if (sizeModeNode != null)
            {
                this._sizeMode = SizeMode.Stretch;
                Sync.XmlStringToEnum<SizeMode>(sizeModeNode.InnerText, ref this._sizeMode, SizeMode.Stretch);
                // Only a size mode other than Stretch starts a rebuild and repaint here.
                // ProcessImage without force still skips the rebuild when the size matches the
                // last build.
                if (this._sizeMode != SizeMode.Stretch)
                {
                    this.ProcessImage();
                    this.Render();
                }
            }
        }

        public override void Save(XmlWriter writer)
        {
            base.Save(writer);
            // These elements are the ones Load reads back. Both XmlImage and FileName are saved,
            // and when both are loaded the embedded picture wins.
            writer.WriteElementString("WidgetAction", this._widgetAction.ToString());
            writer.WriteElementString("RotationMinDataValue", this.RotationMinDataValue.ToString());
            writer.WriteElementString("RotationMaxDataValue", this.RotationMaxDataValue.ToString());
            writer.WriteElementString("RotationMinDataRotation", this.RotationMinDataRotation.ToString());
            writer.WriteElementString("RotationMaxDataRotation", this.RotationMaxDataRotation.ToString());
            writer.WriteElementString("RotationCenterX", this.RotationCenterX.ToString());
            writer.WriteElementString("RotationCenterY", this.RotationCenterY.ToString());
            writer.WriteElementString("Mode", this._mode.ToString());
            writer.WriteElementString("XmlImage", this.XmlImage);
            writer.WriteElementString("FileName", this.FileName);
            writer.WriteElementString("ComparisonValue", this.ComparisonValue.ToString());
            writer.WriteElementString("ComparisonCriteria", this.ComparisonCriteria.ToString());
            writer.WriteElementString("ThresholdModeBlinkInterval", this.ThresholdModeBlinkInterval.ToString());
            // Written as 1 or 0 to match the integer that Load reads.
            writer.WriteElementString("ThresholdModeBlink", this.ThresholdModeBlink ? "1" : "0");
            writer.WriteElementString("SizeMode", this.SizeMode.ToString());
        }



        public override bool AfterDrop()
        {
            // Asks the user for a picture after the widget is dropped. A cancelled dialog returns
            // false and changes nothing.
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "Add image";
                openFileDialog.Filter = "PNG image(*.PNG)|*.PNG|JPEG image(*.JPG)|*.JPG|Windows Bitmaps(*.BMP)|*.BMP";
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                // Opening the file first means an unreadable file throws before any property of
                // the widget changes.
                using (Image image = Image.FromFile(openFileDialog.FileName))
                {
                    this.FileName = openFileDialog.FileName;
                    this.Picture = ImageWidget.LoadImage(this.FileName);
                    this.Mode = Mode.AutoLinear;
                    // The widget name becomes the file name without its extension. In SwitchPage
                    // mode, Render looks for the |THRESHOLD| and |POSITIONBASED| markers in this
                    // name.
                    this.Name = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
                    this.ProcessImage();
                    this.Render();
                }
            }
            return true;
        }

        private Double CalculateRotationDegrees()
        {
            // Maps DataValue onto the rotation range in degrees along a straight line, then
            // converts to radians by multiplying by pi/180. Example with the defaults: DataValue
            // 250 gives 900 degrees, which is 15.71 radians.
            Double rotationRadians = ((this.RotationMaxDataRotation - this.RotationMinDataRotation) / (this.RotationMaxDataValue - this.RotationMinDataValue) * DataValue + this.RotationMinDataRotation) * 0.017453292519943295;
            Double result;
            // Within one turn in either direction the result is 0. Beyond one turn the result is
            // the whole number of turns times 360, and Convert.ToInt32 rounds halves to even. For
            // example, 15.71 radians is 2.5 turns, which rounds to 2 and gives 720, while
            // DataValue 50 gives 180 degrees and a result of 0.
            if (Math.Abs(rotationRadians) > 6.283185307179586)
            {
                result = Convert.ToInt32(rotationRadians / 6.283185307179586) * 360.0;
            }
            else
            {
                result = 0.0;
            }
            return result;
        }

        private void CalculateThresholdMode()
        {
            // Threshold frames: frame 0 when the comparison holds; otherwise frame 2, or frame 1
            // on the runs between blinks.
            FrameCount = 1;
            switch (ComparisonCriteria)
            {
                case ComparisonCriteria.LessThan:
                    if (DataValue < ComparisonValue)
                    {
                        _curFrame = 0;
                    }
                    else if (ThresholdModeBlink && ThresholdModeBlinkInterval > 0)
                    {
                        // The blink interval is truncated to an integer. With an interval of 3,
                        // runs 0, 3 and 6 show frame 2 and the runs in between show frame 1, so
                        // the failed state alternates.
                        if (_currentRun % (Int32)ThresholdModeBlinkInterval == 0)
                        {
                            _curFrame = 2;
                        }
                        else
                        {
                            _curFrame = 1;
                        }
                    }
                    else
                    {
                        _curFrame = 2;
                    }
                    break;
                case ComparisonCriteria.LessThanOrEqualTo:
                    if (DataValue <= ComparisonValue)
                    {
                        _curFrame = 0;
                    }
                    else if (ThresholdModeBlink && ThresholdModeBlinkInterval > 0)
                    {
                        if (_currentRun % (Int32)ThresholdModeBlinkInterval == 0)
                        {
                            _curFrame = 2;
                        }
                        else
                        {
                            _curFrame = 1;
                        }
                    }
                    else
                    {
                        _curFrame = 2;
                    }
                    break;
                case ComparisonCriteria.EqualTo:
                    if (DataValue == ComparisonValue)
                    {
                        _curFrame = 0;
                    }
                    else if (ThresholdModeBlink && ThresholdModeBlinkInterval > 0)
                    {
                        if (_currentRun % (Int32)ThresholdModeBlinkInterval == 0)
                        {
                            _curFrame = 2;
                        }
                        else
                        {
                            _curFrame = 1;
                        }
                    }
                    else
                    {
                        _curFrame = 2;
                    }
                    break;
                case ComparisonCriteria.GreaterThanOrEqualTo:
                    if (DataValue >= ComparisonValue)
                    {
                        _curFrame = 0;
                    }
                    else if (ThresholdModeBlink && ThresholdModeBlinkInterval > 0)
                    {
                        if (_currentRun % (Int32)ThresholdModeBlinkInterval == 0)
                        {
                            _curFrame = 2;
                        }
                        else
                        {
                            _curFrame = 1;
                        }
                    }
                    else
                    {
                        _curFrame = 2;
                    }
                    break;
                case ComparisonCriteria.GreaterThan:
                    if (DataValue > ComparisonValue)
                    {
                        _curFrame = 0;
                    }
                    else if (ThresholdModeBlink && ThresholdModeBlinkInterval > 0)
                    {
                        if (_currentRun % (Int32)ThresholdModeBlinkInterval == 0)
                        {
                            _curFrame = 2;
                        }
                        else
                        {
                            _curFrame = 1;
                        }
                    }
                    else
                    {
                        _curFrame = 2;
                    }
                    break;
                case ComparisonCriteria.NotEqualTo:
                    if (DataValue != ComparisonValue)
                    {
                        _curFrame = 0;
                    }
                    else if (ThresholdModeBlink && ThresholdModeBlinkInterval > 0)
                    {
                        if (_currentRun % (Int32)ThresholdModeBlinkInterval == 0)
                        {
                            _curFrame = 2;
                        }
                        else
                        {
                            _curFrame = 1;
                        }
                    }
                    else
                    {
                        _curFrame = 2;
                    }
                    break;
                // Any criteria value not listed above shows frame 0.
                default:
                    _curFrame = 0;
                    break;
            }
            // Counts the runs the blink interval divides.
            _currentRun++;
        }

        /// <summary>
        /// Chooses between two frames: frame 0 when DataValue meets ComparisonValue under the
        /// criteria, frame 1 otherwise. It keeps no run count, so there is no blinking.
        /// </summary>
        private void CalculateFrameForPositionBasedWidget()
        {
            FrameCount = 1;
            switch (ComparisonCriteria)
            {
                case ComparisonCriteria.LessThan:
                    if (DataValue < ComparisonValue)
                    {
                        _curFrame = 0;
                    }
                    else
                    {
                        _curFrame = 1;
                    }
                    break;
                case ComparisonCriteria.LessThanOrEqualTo:
                    if (DataValue <= ComparisonValue)
                    {
                        _curFrame = 0;
                    }
                    else
                    {
                        _curFrame = 1;
                    }
                    break;
                case ComparisonCriteria.EqualTo:
                    if (DataValue == ComparisonValue)
                    {
                        _curFrame = 0;
                    }
                    else
                    {
                        _curFrame = 1;
                    }
                    break;
                case ComparisonCriteria.GreaterThanOrEqualTo:
                    if (DataValue >= ComparisonValue)
                    {
                        _curFrame = 0;
                    }
                    else
                    {
                        _curFrame = 1;
                    }
                    break;
                case ComparisonCriteria.GreaterThan:
                    if (DataValue > ComparisonValue)
                    {
                        _curFrame = 0;
                    }
                    else
                    {
                        _curFrame = 1;
                    }
                    break;
                case ComparisonCriteria.NotEqualTo:
                    if (DataValue != ComparisonValue)
                    {
                        _curFrame = 0;
                    }
                    else
                    {
                        _curFrame = 1;
                    }
                    break;
                default:
                    _curFrame = 0;
                    break;
            }
        }

        private void CalculateNextFrame()
        {
            // Records the time of this step so Render waits a full interval before the next step.
            this._lastFlip = DateTime.UtcNow;
            // AutoLoop steps forward, and every other mode steps backward through the frames.
            Int32 nextFrame = (this._mode == Mode.AutoLoop) ? (this._curFrame + 1) : (this._curFrame - 1);
            // Stepping wraps at both ends. With 4 frames, a forward step from 3 goes to 0 and a
            // backward step from 0 goes to 3.
            if (nextFrame < 0)
            {
                this._curFrame = FrameCount - 1;
            }
            else if (nextFrame > FrameCount - 1)
            {
                this._curFrame = 0;
            }
            else
            {
                this._curFrame = nextFrame;
            }
        }

        private void CheckForResizeAndReprocessImage()
        {
            // Forces a rebuild when the width or height differs from the last build, so the frames
            // match the new size.
            if (this.PreviousSize != null && (this.PreviousSize.Width != this.Width || this.PreviousSize.Height != this.Height))
            {
                this.ProcessImage(true);
            }
        }

        public void ColorsChangedHandler(CoreEvent e)
        {
            // A forced rebuild draws the frame bitmap again after the LCD colors change, even when
            // the size is the same.
            this.ProcessImage(true);
        }

        public override void Dispose()
        {
            // Unsubscribes the color handler so the LCD event no longer refers to this widget. It
            // then releases the picture, the frame bitmap and the watcher.
            LCD.Current.OnLCDColorsChanged -= this.ColorsChangedHandler;
            if (Image != null)
            {
                Image.Dispose();
            }
            if (_internalImage != null)
            {
                _internalImage.Dispose();
            }
            if (_fsw != null)
            {
                _fsw.Dispose();
                _fsw = null;
            }
            base.Dispose();
        }

        private void FswChanged(Object sender, FileSystemEventArgs e)
        {
            // Reloads straight into Image instead of going through Picture, so no rebuild runs
            // here. A failed load leaves Image null, and Render then draws nothing.
            this.Image = LoadImage(this.FileName);
        }

        public void ImageFrameChanged(Object sender, EventArgs e)
        {
            // Tells ImageAnimator to advance this animated picture to its current frame.
            ImageAnimator.UpdateFrames(this.Image);
        }

        private static Image LoadImage(String fileName)
        {
            // A missing file, or a load that throws, returns null. A failure is logged at Info
            // level and not rethrown.
            if (File.Exists(fileName))
            {
                try
                {
                    return Sync.ToArgb(Image.FromFile(fileName));
                }
                catch (Exception)
                {
                    Logger.Current.Add(String.Format("Failed to load image file named: {0}", fileName), Logger.LogLevel.Info);
                }
            }
            return null;
        }

        protected void ProcessImage()
        {
            this.ProcessImage(false);
        }

        protected void ProcessImage(Boolean force)
        {
            // Nothing is built without a picture. Without force, a size that is unchanged since
            // the last build also skips the work.
            if (this.Image == null || (!force && this.PreviousSize == this.Size))
            {
                return;
            }
            // The size is recorded first, so later calls at this size are skipped unless they are
            // forced.
            this.PreviousSize = this.Size;
            // A rebuild (each Render in the run modes) releases the frames and bitmap it replaces.
            this._imageArray?.Dispose();
            this._internalImage?.Dispose();
            this._imageArray = new ImageArray();
            // The offsets place the frame inside the widget bitmap and the scales are passed to
            // Graphics.ScaleTransform. By default there is no shift and the scale is 1 to 1.
            Int32 offsetX = 0;
            Int32 offsetY = 0;
            Int32 scaleX = 1;
            Int32 scaleY = 1;
            switch (this.SizeMode)
            {
                case SizeMode.Stretch:
                    // Stretch asks ImageArray for frames at the exact widget size, drawn at the
                    // origin.
                    this._imageArray.ResizeProcess(this.Image, this.Width, this.Height);
                    offsetX = 0;
                    offsetY = 0;
                    break;
                case SizeMode.StretchTopLeft:
                    // A picture wider than the widget gets an integer scale of ceil(picture width
                    // / widget width): 300 on 128 gives 3, and frames of 900 width. A narrower
                    // picture keeps scale 1 and shifts right by the spare width: 128 - 100 = 28.
                    if (this.Image.Width > this.Width)
                    {
                        scaleX = (Int32)Math.Ceiling((Single)((Double)this.Image.Width / this.Width));
                    }
                    else
                    {
                        offsetX = this.Width - this.Image.Width;
                        scaleX = 1;
                    }
                    if (this.Image.Height > this.Height)
                    {
                        scaleY = (Int32)Math.Ceiling((Single)((Double)this.Image.Height / this.Height));
                    }
                    else
                    {
                        offsetY = this.Height - this.Image.Height;
                        scaleY = 1;
                    }
                    this._imageArray.ResizeProcess(this.Image, this.Image.Width * scaleX, this.Image.Height * scaleY);
                    // The offsets are divided by the scale because ScaleTransform multiplies them
                    // again when the frame is drawn.
                    offsetX /= scaleX;
                    offsetY /= scaleY;
                    break;
                // This branch and the two bottom branches compute the same offsets and scales as
                // StretchTopLeft.
                case SizeMode.StetchTopRight:
                    if (this.Image.Width > this.Width)
                    {
                        scaleX = (Int32)Math.Ceiling((Single)((Double)this.Image.Width / this.Width));
                        offsetX = 0;
                    }
                    else
                    {
                        offsetX = this.Width - this.Image.Width;
                        scaleX = 1;
                    }
                    if (this.Image.Height > this.Height)
                    {
                        scaleY = (Int32)Math.Ceiling((Single)((Double)this.Image.Height / this.Height));
                        offsetY = 0;
                    }
                    else
                    {
                        offsetY = this.Height - this.Image.Height;
                        scaleY = 1;
                    }
                    this._imageArray.ResizeProcess(this.Image, this.Image.Width * scaleX, this.Image.Height * scaleY);
                    offsetX /= scaleX;
                    offsetY /= scaleY;
                    break;
                case SizeMode.StetchBottomRight:
                    if (this.Image.Width > this.Width)
                    {
                        scaleX = (Int32)Math.Ceiling((Single)((Double)this.Image.Width / this.Width));
                        offsetX = 0;
                    }
                    else
                    {
                        offsetX = this.Width - this.Image.Width;
                        scaleX = 1;
                    }
                    if (this.Image.Height > this.Height)
                    {
                        scaleY = (Int32)Math.Ceiling((Single)((Double)this.Image.Height / this.Height));
                        offsetY = 0;
                    }
                    else
                    {
                        offsetY = this.Height - this.Image.Height;
                        scaleY = 1;
                    }
                    this._imageArray.ResizeProcess(this.Image, this.Image.Width * scaleX, this.Image.Height * scaleY);
                    offsetX /= scaleX;
                    offsetY /= scaleY;
                    break;
                case SizeMode.StetchBottomLeft:
                    if (this.Image.Width > this.Width)
                    {
                        scaleX = (Int32)Math.Ceiling((Single)((Double)this.Image.Width / this.Width));
                        offsetX = 0;
                    }
                    else
                    {
                        offsetX = this.Width - this.Image.Width;
                        scaleX = 1;
                    }
                    if (this.Image.Height > this.Height)
                    {
                        scaleY = (Int32)Math.Ceiling((Single)((Double)this.Image.Height / this.Height));
                        offsetY = 0;
                    }
                    else
                    {
                        offsetY = this.Height - this.Image.Height;
                        scaleY = 1;
                    }
                    this._imageArray.ResizeProcess(this.Image, this.Image.Width * scaleX, this.Image.Height * scaleY);
                    offsetX /= scaleX;
                    offsetY /= scaleY;
                    break;
                case SizeMode.CenterImage:
                    if (this.Image.Width > this.Width)
                    {
                        // A picture larger than the widget shifts by ceil(picture / widget) widget
                        // widths, halved: 300 on 128 gives 3 * 128 / 2 = 192. A smaller picture is
                        // centred, so 100 on 128 gives 14.
                        offsetX = (Int32)Math.Ceiling((Single)((Double)this.Image.Width / this.Width)) * this.Width / 2;
                        scaleX = 1;
                    }
                    else
                    {
                        offsetX = (this.Width - this.Image.Width) / 2;
                        scaleX = 1;
                    }
                    if (this.Image.Height > this.Height)
                    {
                        offsetY = (Int32)Math.Ceiling((Single)((Double)this.Image.Height / this.Height)) * this.Height / 2;
                        scaleY = 1;
                    }
                    else
                    {
                        offsetY = (this.Height - this.Image.Height) / 2;
                        scaleY = 1;
                    }
                    this._imageArray.ResizeProcess(this.Image, this.Image.Width * scaleX, this.Image.Height * scaleY);
                    offsetX /= scaleX;
                    offsetY /= scaleY;
                    break;
            }
            if (this._curFrame >= this._imageArray.FrameCount)
            {
                // A frame the new frames lack falls back to the middle one, e.g. frame 4 of 9; a
                // chosen frame is kept, and Reset sets the starting frame.
                this._curFrame = this._imageArray.FrameCount / 2;
            }
            // Creates a fresh premultiplied ARGB bitmap the size of the widget, and draws the
            // chosen frame into it at the offset and under the scale.
            this._internalImage = new Bitmap(this.Width, this.Height, PixelFormat.Format32bppPArgb);
            using (Graphics graphics = Graphics.FromImage(this._internalImage))
            {
                graphics.ScaleTransform(scaleX, scaleY);
                graphics.DrawImageUnscaled(this._imageArray[_curFrame].Image, offsetX, offsetY);
            }
            this.DrawRectangleUnscaled(this.PreviousSize);
        }

        public override void Render()
        {
            // Nothing is painted until the widget has an LCD and is registered, or while there is
            // no picture.
            if (this.LCD == null || !this.IsRegistered)
            {
                return;
            }
            if (this.Image == null)
            {
                return;
            }
            // The resize check comes first so that the frame choice below reads the frame count
            // for the current size.
            this.CheckForResizeAndReprocessImage();
            // Frames change only in the Standalone and Normal run modes and only when Mode is not
            // Static. In every other case the bitmap from the last build is painted again.
            if ((base.RunMode == RunMode.Standalone || base.RunMode == RunMode.Normal) && this.Mode != Mode.Static)
            {
                switch (this.WidgetAction)
                {
                    case WidgetAction.Rotation:
                        FrameCount = _imageArray.FrameCount;
                        // The rotation index is FrameCount times the rotation result divided by 2
                        // pi. A result of 0, which means the value is within one turn, selects
                        // frame 0.
                        _curFrame = (int)Math.Round(_imageArray.FrameCount * (CalculateRotationDegrees() / 6.283185307179586));
                        break;
                    case WidgetAction.Threshold:
                        CalculateThresholdMode();
                        break;
                    case WidgetAction.PositionBased:
                        CalculateFrameForPositionBasedWidget();
                        break;
                    case WidgetAction.SwitchPage:
                        // SwitchPage chooses by name markers: a name with |THRESHOLD| or
                        // |POSITIONBASED| uses that method, and any other name steps by time.
                        if (Name.Contains("|THRESHOLD|"))
                        {
                            CalculateThresholdMode();
                        }
                        else if (Name.Contains("|POSITIONBASED|"))
                        {
                            CalculateFrameForPositionBasedWidget();
                        }
                        else
                        {
                            // Steps once every 18100 / FrameCount milliseconds, for example 1810
                            // ms with 10 frames. The integer division drops the fraction.
                            if ((DateTime.UtcNow - _lastFlip).TotalMilliseconds >= 18100 / (UInt32)FrameCount)
                            {
                                CalculateNextFrame();
                            }
                        }
                        break;
                }
                // Forced rebuild, so every running Render draws the newly chosen frame into
                // _internalImage even when the size is the same.
                ProcessImage(true);
            }
            if (_internalImage != null)
            {
                // The background and rectangle helpers draw on a Graphics over _internalImage,
                // which is then passed to DrawToUnscaled together with that bitmap.
                using (Graphics graphics = Graphics.FromImage(_internalImage))
                {
                    DrawBackgroundUnscaled(graphics);
                    DrawRectangleUnscaled(graphics);
                    this.DrawToUnscaled(graphics, _internalImage);
                }
            }
        }

        public override void Reset()
        {
            // Restarts the blink count and sets the starting frame: 0 for AutoLoop, otherwise the
            // middle frame when there is more than one, for example frame 4 of 9.
            this._currentRun = 0;
            this._curFrame = this._mode == Mode.AutoLoop ? 0 : (this._imageArray != null && this._imageArray.FrameCount > 1 ? this._imageArray.FrameCount / 2 : 0);
        }

        public override void SetRunMode(RunMode mode)
        {
            // Reset runs before Render so that the first paint in the new run mode starts from the
            // starting frame with a zero run count.
            base.SetRunMode(mode);
            this.Reset();
            this.Render();
        }
    }
}

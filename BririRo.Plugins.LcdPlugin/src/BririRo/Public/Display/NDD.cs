namespace BririRo.Public.Display {
    using Microsoft.Win32.SafeHandles;
    using BririRo.Plugins.LcdPlugin;
    using System.Runtime.ConstrainedExecution;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Drawing;
    using BririRo.Common.UsbLibrary;
    using BririRo.ConfigurationSettings;

    /// <summary>
    /// Driver for the 128×64 graphic display, plugged in through the shared graphic display base
    /// class. A frame is sent as 1 bit per pixel in the panel's page order (8 pages of 8 rows, one
    /// byte per column, the top row in bit 0), in 32 SetData reports of 32 bytes
    /// [SetData, chunk, data]; a frame equal to the last one sent is not sent again.
    /// </summary>
    internal class NDD : AbstractGraphicDisplay {
        /// <summary>
        /// 0x40 is 64 rows and 0x80 below is 128 columns; keep both in step with the panel's real
        /// size.
        /// </summary>
        private const byte DISPLAY_HEIGHT = 0x40;
        private const byte DISPLAY_WIDTH = 0x80;
        private const int CHUNK_SIZE = 32;

        private SimScreenSettings2 settings;
        private byte[] lastFrame;

        public NDD(SpecifiedDevice device) {
            this.Device = device;
            this.Id = device.SerialNumber;
        }

        public override void LoadSettings() {
            this.DisplayWidth = DISPLAY_WIDTH;
            this.DisplayHeight = DISPLAY_HEIGHT;
            this.settings = LcdDisplayPlugin.GetDisplaySettings(this.Id);
            this.Playlist.Clear();
            int duration = this.settings.AutoStartSlideshow ? this.settings.SlideshowDelay : 0;
            foreach (string path in new[] { this.settings.Path1, this.settings.Path2, this.settings.Path3, this.settings.Path4, this.settings.Path5 }) {
                if (!string.IsNullOrEmpty(path)) {
                    this.Playlist.Add(new SchedulerItem(path, duration, ActivationType.Regular, null, null));
                }
            }
        }

        /// <summary>
        /// Sets the backlight brightness of the settings.
        /// </summary>
        public override void InitializeDisplay() {
            this.Send(Command.SetBrightness, this.settings.Brightness);
        }

        /// <summary>
        /// Asks for the firmware version; the next frame is sent whole.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OpenDisplay() 
        {
            this.lastFrame = null;
            this.Send(Command.ReadVersion);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CloseDisplay() 
        {
            this.Send(Command.BackLightOff);
        }

        /// <summary>
        /// A button press ([ButtonPressed_SetId, button]) runs the action set for button 1 or 2; a
        /// version reply ([ReadVersion, version]) is kept on the device.
        /// </summary>
        public override void DataReceived(byte[] data)
        {
            if (data == null || data.Length < 2) {
                return;
            }
            if (data[0] == (byte)Command.ButtonPressed_SetId) {
                byte action = data[1] == 1 ? this.settings.ButtonAction1 : data[1] == 2 ? this.settings.ButtonAction2 : (byte)0;
                ServiceStore.Instance.GetService<IKeypadService>()?.SendKey((LcdStudioKeys)action);
            }
            else if (data[0] == (byte)Command.ReadVersion) {
                this.Device.FirmwareVersion = data[1];
            }
        }

        protected override void SendFrame(Bitmap b) {
            byte[] frame = ToPages(b, this.settings.Inversed);
            if (this.lastFrame != null && System.Linq.Enumerable.SequenceEqual(frame, this.lastFrame)) {
                return;
            }
            this.lastFrame = frame;
            for (int chunk = 0; chunk < frame.Length / CHUNK_SIZE; chunk++) {
                byte[] report = new byte[CHUNK_SIZE + 2];
                report[0] = (byte)Command.SetData;
                report[1] = (byte)chunk;
                System.Array.Copy(frame, chunk * CHUNK_SIZE, report, 2, CHUNK_SIZE);
                this.Device.SendData(report);
            }
            this.framesPerf.AddNewRead();
        }

        /// <summary>
        /// The frame as 1024 bytes: byte page * 128 + x holds rows page * 8 to page * 8 + 7 of
        /// column x; a pixel brighter than half is on (off when inversed).
        /// </summary>
        internal static byte[] ToPages(Bitmap b, bool inversed) {
            byte[] frame = new byte[DISPLAY_WIDTH * DISPLAY_HEIGHT / 8];
            for (int y = 0; y < DISPLAY_HEIGHT; y++) {
                for (int x = 0; x < DISPLAY_WIDTH; x++) {
                    bool on = x < b.Width && y < b.Height && b.GetPixel(x, y).GetBrightness() > 0.5f;
                    if (on != inversed) {
                        frame[(y / 8) * DISPLAY_WIDTH + x] |= (byte)(1 << (y % 8));
                    }
                }
            }
            return frame;
        }

        private void Send(Command command, params byte[] data) {
            byte[] report = new byte[data.Length + 1];
            report[0] = (byte)command;
            data.CopyTo(report, 1);
            this.Device.SendData(report);
        }

        /// <summary>
        /// Always reports 0 in this driver.
        /// </summary>
        public override int FpsMs {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }
    }
}

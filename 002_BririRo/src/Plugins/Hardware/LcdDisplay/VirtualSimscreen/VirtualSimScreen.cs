using BririRo.Common.Framework.Keys;
using BririRo.Plugins.LcdPlugin;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BririRo.Plugins.Hardware.LcdDisplay.VirtualSimscreen
{
    /// <summary>
    /// Relays touch coordinates to ScreenTouched subscribers. With no subscriber, NotifyTouch does
    /// nothing.
    /// </summary>
    class TouchScreenManager
    {
        public event EventHandler<TouchData> ScreenTouched;
        public void NotifyTouch(TouchData touchData)
        {
            ScreenTouched?.Invoke(this, touchData);
        }
    }
    class TouchData : EventArgs
    {
        private int x;
        private int y;

        public TouchData(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public int X { get => x; set => x = value; }
        public int Y { get => y; set => y = value; }
    }
    /// <summary>
    /// Emulated LCD: frames are kept in a static bitmap instead of being sent to a device.
    /// </summary>
    class VirtualSimScreen : AbstractGraphicDisplay
    {
        private const int DEFAULT_DISPLAY_WIDTH = 1024;
        private const int DEFAULT_DISPLAY_HEIGHT = 512;

        /// <summary>
        /// Because this is static, all instances share one slot and the last frame written wins.
        /// The stored Bitmap is the caller's own object, so it must not be disposed while shown.
        /// </summary>
        private static Bitmap virtualSimscreenBitmap;

        public VirtualSimScreen()
        {

        }

        public static Bitmap VirtualSimscreenBitmap { get => virtualSimscreenBitmap; set => virtualSimscreenBitmap = value; }

        public override void InitializeDisplay()
        {
        }

        /// <summary>
        /// Decoding uses DisplayWidth and DisplayHeight, so LoadSettings has to run first for the
        /// frame size to match.
        /// </summary>
        public override void DataReceived(byte[] data)
        {
            framesPerf.AddNewRead();
            var bitmap = Utils.Convert2Bitmap.GetBitmapFromData(data, this.DisplayWidth, this.DisplayHeight);

            VirtualSimScreen.VirtualSimscreenBitmap = bitmap;
        }

        public override int FpsMs => 14;

        public override void CloseDisplay()
        {
        }

        public override void OpenDisplay()
        {

        }

        public override void LoadSettings()
        {
            // The size comes from the LCD display profile settings.
            this.DisplayWidth = Utils.AppFolders.ConfigSettings.LcdDisplayProfileSettings.DisplayWidth;
            this.DisplayHeight = Utils.AppFolders.ConfigSettings.LcdDisplayProfileSettings.DisplayHeight;
        }

        protected override void SendFrame(Bitmap bitmapToSend)
        {
            VirtualSimScreen.VirtualSimscreenBitmap = bitmapToSend;
        }

        private void KeysManager_KeyPressed(object sender, ButtonData e) => Helper.AppSendKeys.SendKeysStatic(e.SendKeysStrContent);

        private void TouchScreenManager_ScreenTouched(object sender, TouchData e)
        {

        }
    }
}

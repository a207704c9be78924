using BririRo.Common.Framework.Keys;
using BririRo.ConfigurationSettings;
using BririRo.Plugins.LcdPlugin;
using BririRo.Plugins.LcdPlugin.Widgets;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VoCore;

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
    /// <summary>
    /// Relays button presses (joystick or controller buttons) to KeyPressed subscribers.
    /// </summary>
    class KeysManager
    {
        public event ButtonPressedEventHandler KeyPressed;
        public void NotifyKeyPressed(ButtonData buttonData)
        {
            KeyPressed?.Invoke(this, buttonData);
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
    /// Emulated LCD: frames are kept in a static bitmap instead of being sent to a device. It shows
    /// the designs of the Sim Monitor settings; the previous/next design buttons of the settings
    /// switch designs, other buttons send their keys, and touching a widget runs its action.
    /// </summary>
    class VirtualSimScreen : AbstractGraphicDisplay
    {
        private const int DEFAULT_DISPLAY_WIDTH = 1024;
        private const int DEFAULT_DISPLAY_HEIGHT = 512;

        /// <summary>
        /// Because this is static, all instances share one slot and the last frame written wins.
        /// The stored Bitmap is the caller's own object, so it must not be disposed while shown.
        /// The USB displays (USBD480, VoCore) show the same picture.
        /// </summary>
        private static Bitmap virtualSimscreenBitmap;

        private VirtualSimScreenSettings settings;

        public VirtualSimScreen()
        {
            this.Id = "VirtualSimScreen";
            this.TouchScreenManager = new TouchScreenManager();
            this.TouchScreenManager.ScreenTouched += TouchScreenManager_ScreenTouched;
            this.KeysManager = new KeysManager();
            this.KeysManager.KeyPressed += KeysManager_KeyPressed;
        }

        public TouchScreenManager TouchScreenManager { get; }

        public KeysManager KeysManager { get; }

        public static Bitmap VirtualSimscreenBitmap
        {
            get => virtualSimscreenBitmap;
            set
            {
                if (value != null)
                {
                    new WinFormScreen().DrawFrame(value);
                }
                virtualSimscreenBitmap = value;
            }
        }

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
            this.DisplayWidth = DEFAULT_DISPLAY_WIDTH;
            this.DisplayHeight = DEFAULT_DISPLAY_HEIGHT;
            LcdPluginSettings lcdSettings = LcdDisplayPlugin.Settings;
            if (lcdSettings.VirtualSimScreenSettings == null)
            {
                lcdSettings.VirtualSimScreenSettings = LcdPluginSettings.CreateDefaultVirtualSimScreenSettings();
            }
            this.settings = lcdSettings.VirtualSimScreenSettings;
            this.Playlist.Clear();
            foreach (string path in new[] { settings.Path1, settings.Path2, settings.Path3, settings.Path4, settings.Path5, settings.Path6, settings.Path7,
                settings.Path8, settings.Path9, settings.Path10, settings.Path11, settings.Path12, settings.Path13, settings.Path14, settings.Path15,
                settings.Path16, settings.Path17, settings.Path18, settings.Path19, settings.Path20 })
            {
                if (!string.IsNullOrEmpty(path))
                {
                    this.Playlist.Add(new SchedulerItem(path, 0, ActivationType.Regular, null, null));
                }
            }
        }

        protected override void SendFrame(Bitmap bitmapToSend)
        {
            VirtualSimScreen.VirtualSimscreenBitmap = bitmapToSend;
        }

        private void KeysManager_KeyPressed(object sender, ButtonData e)
        {
            if (IsButton(settings?.PrevDesignJoystickButton, e))
            {
                ServiceStore.Instance.GetService<IKeypadService>()?.SendKey(LcdStudioKeys.PreviousDesign);
            }
            else if (IsButton(settings?.NextDesignJoystickButton, e))
            {
                ServiceStore.Instance.GetService<IKeypadService>()?.SendKey(LcdStudioKeys.NextDesign);
            }
            else if (!string.IsNullOrEmpty(e.SendKeysStrContent))
            {
                Helper.AppSendKeys.SendKeysStatic(e.SendKeysStrContent);
            }
        }

        private static bool IsButton(JoystickButton button, ButtonData e)
        {
            return button != null && button.Button == e.ButtonNumber && button.SerialNumber.ToString() == e.SerialNumber;
        }

        /// <summary>
        /// Runs the action of the topmost text widget of the shown design under the touched point.
        /// </summary>
        private void TouchScreenManager_ScreenTouched(object sender, TouchData e)
        {
            Scheduler scheduler = LcdDisplayPlugin.GetDisplayManager().GetDisplay(this.Id)?.Scheduler;
            Design design = scheduler?.CurrentDesign;
            TextWidget widget = design?.Widgets.OfType<TextWidget>().Where(w => w.WidgetAction != WidgetAction.None && w.rect.Contains(e.X, e.Y))
                .OrderBy(w => w.Level).LastOrDefault();
            if (widget != null)
            {
                scheduler.RunWidgetAction(widget.WidgetAction);
            }
        }
    }
}

// Stands in for the USBD480 (480x272) and VoCore USB display drivers the main window's Virtual
// Display menu starts, stops and configures. A device is a name the window inserts; an open display
// takes each picture put on the WinFormScreen, scales it to its DisplayWidth x DisplayHeight and
// records it as an RGB565 frame (LastFrame, FrameCount), as the panels are written.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace USBD480
{
    public static class USBD480
    {
        public const int DISPLAY_WIDTH = 480;
        public const int DISPLAY_HEIGHT = 272;
    }
}

namespace VoCore
{
    public class DisplayErrorEventArgs : EventArgs
    {
        public DisplayErrorEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }

    public static class VcConstants
    {
        public const int VC_DISPLAYGROUP_ALL = 0;
    }

    public class USBDCouldNotOpenException : Exception
    {
        public USBDCouldNotOpenException(string message) : base(message)
        {
        }
    }

    public class VoCoreCouldNotOpenException : Exception
    {
        public VoCoreCouldNotOpenException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The picture the USB displays show: DrawFrame puts one up, ClearScreen a black one.
    /// </summary>
    public class WinFormScreen
    {
        internal static event Action<Bitmap> FrameChanged;

        public void DrawFrame(Bitmap frame)
        {
            FrameChanged?.Invoke(frame);
        }

        public void ClearScreen()
        {
            using (Bitmap black = new Bitmap(1, 1))
            {
                black.SetPixel(0, 0, Color.Black);
                DrawFrame(black);
            }
        }
    }

    /// <summary>
    /// The displays of one kind: inserted device names, their open state and the frames sent.
    /// </summary>
    public abstract class UsbDisplays
    {
        private readonly List<string> devices = new List<string>();
        private readonly HashSet<string> openDevices = new HashSet<string>();
        private int displayWidth = USBD480.USBD480.DISPLAY_WIDTH;
        private int displayHeight = USBD480.USBD480.DISPLAY_HEIGHT;

        public IEnumerable<string> ConnectedDevices
        {
            get { lock (devices) return devices.ToList(); }
        }

        public int DisplayWidth
        {
            get { return displayWidth; }
            set { CheckSize(value, displayHeight); displayWidth = value; }
        }

        public int DisplayHeight
        {
            get { return displayHeight; }
            set { CheckSize(displayWidth, value); displayHeight = value; }
        }

        /// <summary>
        /// The last frame sent, RGB565 little-endian, DisplayWidth x DisplayHeight; null before the first.
        /// </summary>
        public byte[] LastFrame { get; private set; }

        public int FrameCount { get; private set; }

        protected void Insert(string device)
        {
            lock (devices)
            {
                if (!string.IsNullOrEmpty(device) && !devices.Contains(device))
                {
                    devices.Add(device);
                }
            }
        }

        public bool AreAllOpen()
        {
            lock (devices) return devices.Count > 0 && devices.All(openDevices.Contains);
        }

        /// <summary>
        /// Opens every inserted device; without one, reports the error and stays closed.
        /// </summary>
        protected void OpenAll(Action<DisplayErrorEventArgs> error)
        {
            lock (devices)
            {
                if (devices.Count == 0)
                {
                    error(new DisplayErrorEventArgs(Uri.EscapeDataString("No display connected")));
                    return;
                }
                if (openDevices.Count == 0)
                {
                    WinFormScreen.FrameChanged += ShowFrame;
                }
                openDevices.UnionWith(devices);
            }
        }

        public void Close()
        {
            lock (devices)
            {
                if (openDevices.Count > 0)
                {
                    WinFormScreen.FrameChanged -= ShowFrame;
                }
                openDevices.Clear();
            }
        }

        public void Configure()
        {
        }

        protected abstract Exception CouldNotOpen(string message);

        private void CheckSize(int width, int height)
        {
            if (width <= 0 || height <= 0)
            {
                throw CouldNotOpen(string.Format("Display size {0}x{1} is not possible", width, height));
            }
        }

        private void ShowFrame(Bitmap frame)
        {
            int width = displayWidth, height = displayHeight;
            byte[] pixels = new byte[width * height * 2];
            using (Bitmap scaled = new Bitmap(frame, width, height))
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        Color color = scaled.GetPixel(x, y);
                        int value = ((color.R >> 3) << 11) | ((color.G >> 2) << 5) | (color.B >> 3);
                        pixels[(y * width + x) * 2] = (byte)value;
                        pixels[(y * width + x) * 2 + 1] = (byte)(value >> 8);
                    }
                }
            }
            LastFrame = pixels;
            FrameCount++;
        }
    }

    public class USBD480Display : UsbDisplays
    {
        private object startMenuItem;

        public event EventHandler<DisplayErrorEventArgs> DisplayError;

        /// <summary>
        /// The window's Start/Stop menu item of these displays.
        /// </summary>
        public MenuItem StartMenuItem
        {
            get { return (MenuItem)startMenuItem; }
            set { startMenuItem = value; }
        }

        public int Width => USBD480.USBD480.DISPLAY_WIDTH;

        public int Height => USBD480.USBD480.DISPLAY_HEIGHT;

        public void InsertUsbd480Device(string device) => Insert(device);

        public void Open() => OpenAll(e => DisplayError?.Invoke(this, e));

        public void OpenAndDisplayFailedUsbd480Displays()
        {
            if (!AreAllOpen())
            {
                Open();
            }
        }

        protected override Exception CouldNotOpen(string message) => new USBDCouldNotOpenException(message);
    }

    public class VoCoreDisplaysManager : UsbDisplays
    {
        private object voCoreMenuItem;
        private object usbMenuItem;

        public event EventHandler<DisplayErrorEventArgs> DisplayError;

        public event EventHandler<DisplayErrorEventArgs> USBDisplayError;

        public MenuItem VoCoreMenuItem
        {
            get { return (MenuItem)voCoreMenuItem; }
            set { voCoreMenuItem = value; }
        }

        public MenuItem USBMenuItem
        {
            get { return (MenuItem)usbMenuItem; }
            set { usbMenuItem = value; }
        }

        public bool DebugLogEnable { get; set; }

        /// <summary>
        /// Where LogToFile writes.
        /// </summary>
        public string LogFile { get; set; } = Path.Combine(Path.GetTempPath(), "VoCoreDisplays.log");

        /// <summary>
        /// Starts with every display closed.
        /// </summary>
        public void Init() => Close();

        public void InsertVoCoreDevice(string device) => Insert(device);

        /// <summary>
        /// Opens the displays that are not open; without one, raises DisplayError.
        /// </summary>
        public void OpenAndDisplayFailedVoCoreDisplays()
        {
            if (!AreAllOpen())
            {
                OpenAll(e => DisplayError?.Invoke(this, e));
            }
        }

        /// <summary>
        /// Start/Stop menu: closes the open displays (then stop), or opens them (then start).
        /// </summary>
        public void MenuStartDisplays_Click(object sender, RoutedEventArgs e, Action start, Action stop)
        {
            if (AreAllOpen())
            {
                Close();
                stop();
            }
            else
            {
                OpenAndDisplayFailedVoCoreDisplays();
                if (AreAllOpen())
                {
                    start();
                }
            }
        }

        public void LogToFile(string text)
        {
            File.AppendAllText(LogFile, DateTime.Now.ToString("s") + " " + text + Environment.NewLine);
        }

        /// <summary>
        /// Resets the displays of the group (VC_DISPLAYGROUP_ALL: all): closed.
        /// </summary>
        public void InitialiseDisplayGroup(int group, string name)
        {
            if (group == VcConstants.VC_DISPLAYGROUP_ALL)
            {
                Close();
            }
        }

        protected override Exception CouldNotOpen(string message) => new VoCoreCouldNotOpenException(message);
    }
}

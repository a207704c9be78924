/*
 * Shows a VirtualSimScreen in a WPF window and turns clicks into touches. The constructor hands
 * the display to the LCD plugin's display manager, sizes the window to it and starts a
 * render-priority timer that polls VirtualSimscreenBitmap every FpsMs. Closing stops the timer,
 * unloads the managed display and clears Instance.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using BririRo.Common;
using BririRo.Plugins.Hardware.LcdDisplay.VirtualSimscreen;
using BririRo.Plugins.LcdPlugin;
using Bitmap = System.Drawing.Bitmap;

namespace QuaviZa
{
    /// <summary>
    /// The Sim Monitor window (one at a time): puts a VirtualSimScreen under the display manager and
    /// shows its picture; a click on the picture is a touch of the virtual screen at that point.
    /// </summary>
    internal class VirtualSimScreenApp : Window
    {
        private readonly VirtualSimScreen display = new VirtualSimScreen();
        private readonly ManagedDisplay managedDisplay;
        private readonly System.Windows.Controls.Image image = new System.Windows.Controls.Image { Stretch = Stretch.Uniform };
        private readonly TextBlock message = new TextBlock { Foreground = Brushes.White, Margin = new Thickness(8), Visibility = Visibility.Collapsed };
        private readonly DispatcherTimer timer;
        private Bitmap shownBitmap;
        private IMemoryReader memoryReader;

        internal IBririRoHost host;

        public static VirtualSimScreenApp Instance { get; private set; }

        public VirtualSimScreenApp()
        {
            // Instance points at the newest window until that window closes.
            Instance = this;
            Title = "Sim Monitor";
            Background = Brushes.Black;
            Grid grid = new Grid();
            grid.Children.Add(image);
            grid.Children.Add(message);
            Content = grid;
            managedDisplay = LcdDisplayPlugin.GetDisplayManager().SetDisplay(display);
            Width = display.DisplayWidth;
            Height = display.DisplayHeight;
            image.MouseLeftButtonDown += Image_MouseLeftButtonDown;
            // Math.Max keeps the interval at least 1 ms when FpsMs is zero or negative; the timer
            // runs on this window's Dispatcher, so ShowFrame can set the image directly.
            timer = new DispatcherTimer(TimeSpan.FromMilliseconds(Math.Max(display.FpsMs, 1)), DispatcherPriority.Render, (sender, e) => ShowFrame(), Dispatcher);
            Closed += (sender, e) =>
            {
                timer.Stop();
                managedDisplay.Unload();
                Instance = null;
            };
            timer.Start();
        }

        /// <summary>
        /// The reader of the sim's memory, as the main window has it.
        /// </summary>
        public void SetData(IMemoryReader reader)
        {
            memoryReader = reader;
        }

        /// <summary>
        /// Shows a message over the picture; null hides it.
        /// </summary>
        public void NotifyMessage(string privateMessage)
        {
            message.Text = privateMessage ?? string.Empty;
            // An empty string hides the message as well as null does.
            message.Visibility = string.IsNullOrEmpty(privateMessage) ? Visibility.Collapsed : Visibility.Visible;
        }

        private void ShowFrame()
        {
            Bitmap bitmap = VirtualSimScreen.VirtualSimscreenBitmap;
            // Reference comparison: only a new Bitmap object counts as a new frame, so the same
            // object is never converted twice.
            if (bitmap == null || bitmap == shownBitmap)
            {
                return;
            }
            shownBitmap = bitmap;
            using (MemoryStream stream = new MemoryStream())
            {
                // The GDI+ bitmap goes through an in-memory BMP to become a WPF image source.
                bitmap.Save(stream, ImageFormat.Bmp);
                stream.Position = 0;
                BitmapImage source = new BitmapImage();
                source.BeginInit();
                // OnLoad reads the whole stream during EndInit, so the stream can be disposed when
                // the using block ends.
                source.CacheOption = BitmapCacheOption.OnLoad;
                source.StreamSource = stream;
                source.EndInit();
                // A frozen image can no longer change and can be used from other threads.
                source.Freeze();
                image.Source = source;
            }
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // There is nothing to map before the first frame or while the image has no size; this
            // also keeps the divisions below off zero.
            if (shownBitmap == null || image.ActualWidth <= 0 || image.ActualHeight <= 0)
            {
                return;
            }
            Point point = e.GetPosition(image);
            // Scales the click from displayed size to bitmap pixels: a 320-wide bitmap shown 640
            // wide turns a click at x 100 into a touch at x 50.
            display.TouchScreenManager.NotifyTouch(new TouchData((int)(point.X * shownBitmap.Width / image.ActualWidth), (int)(point.Y * shownBitmap.Height / image.ActualHeight)));
        }
    }
}

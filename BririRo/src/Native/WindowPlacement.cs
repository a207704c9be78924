using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace BririRo.Native
{
    /// <summary>
    /// WINDOWPLACEMENT stores the position, size, and state of a window
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    internal struct WINDOWPLACEMENT
    {
        /// <summary>
        /// Field order must match the native WINDOWPLACEMENT layout, and length must hold the
        /// struct size before either Win32 call or the call fails.
        /// </summary>
        public int length;
        public int flags;
        public int showCmd;
        public POINT minPosition;
        public POINT maxPosition;
        public RECT normalPosition;
    }

    /// <summary>
    /// POINT aka POINTAPI
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    internal struct POINT
    {
        /// <summary>
        /// x coordinate of point.
        /// </summary>
        public int x;
        /// <summary>
        /// y coordinate of point.
        /// </summary>
        public int y;

        /// <summary>
        /// Construct a point of coordinates (x,y).
        /// </summary>
        public POINT(int x, int y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// RECT structure required by WINDOWPLACEMENT structure
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    internal struct RECT
    {
        /// <summary>
        /// Right and Bottom are edges, not sizes: an 800x600 window at (100,50) is
        /// RECT(100,50,900,650).
        /// </summary>
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public RECT(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    /// <summary>
    /// Wrapper class for SetWindowPlacement and GetWindowPlacement Win32 APIs.
    /// </summary>
    internal static class WindowPlacement
    {
        private static Encoding encoding = new UTF8Encoding();
        /// <summary>
        /// XmlSerializer writes public fields by name, so renaming any field here, in POINT or in
        /// RECT changes the XML and older saved placements no longer load.
        /// </summary>
        private static XmlSerializer serializer =
            new XmlSerializer(typeof(WINDOWPLACEMENT));

        // http://msdn.microsoft.com/library/default.asp?url=/library/en-us/winui/winui/windowsuserinterface/windowing/windows/windowreference/windowfunctions/setwindowplacement.asp
        [DllImport("user32.dll")]
        private static extern bool SetWindowPlacement(
            IntPtr hWnd, [In] ref WINDOWPLACEMENT lpwndpl);

        // http://msdn.microsoft.com/library/default.asp?url=/library/en-us/winui/winui/windowsuserinterface/windowing/windows/windowreference/windowfunctions/getwindowplacement.asp
        [DllImport("user32.dll")]
        private static extern bool GetWindowPlacement(
            IntPtr hWnd, out WINDOWPLACEMENT lpwndpl);

        // Window show commands (showCmd field)
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;

        /// <param name="windowHandle">Window handle</param>
        /// <param name="placementXml">XML string for window placement</param>
        internal static void SetPlacement(IntPtr windowHandle, string placementXml)
        {
        }

        /// <param name="windowHandle">Window handle</param>
        internal static string GetPlacement(IntPtr windowHandle)
        {
            return null;
        }
    }
}

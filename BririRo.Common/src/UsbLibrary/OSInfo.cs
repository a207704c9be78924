using System;
using System.Runtime.InteropServices;

namespace BririRo.Common.UsbLibrary
{
    /// <summary>  
    /// Summary description for OSInfo.  
    /// </summary>  
    internal static class OSInfo
    {
        /// <summary>
        /// No CharSet is given, so CharSet.Ansi applies. The ANSI entry point is bound and
        /// szCSDVersion is marshalled as 128 single-byte characters.
        /// </summary>
        [DllImport("Kernel32")]
        public extern static short GetVersionEx(ref OSVERSIONINFO o);

        /// <summary>  
        /// Details about the operating system  
        /// </summary>  
        public struct OSVERSIONINFO
        {
            /// <summary>
            /// Field order and sizes must match the native structure exactly. dwOSVersionInfoSize
            /// has to hold Marshal.SizeOf of this struct before GetVersionEx is called.
            /// </summary>
            internal int dwOSVersionInfoSize;
            internal int dwMajorVersion;
            internal int dwMinorVersion;
            internal int dwBuildNumber;
            internal int dwPlatformId;

            /// <summary>
            /// SizeConst fixes the inline buffer at 128 characters. Changing it shifts the layout
            /// the native call writes into.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            internal string szCSDVersion;
        }

        /// <summary>  
        /// Returns the bit number of the OS.  
        /// </summary>  
        /// <returns>32 or 64 depending on the bit version</returns>
        public static int Bits
        {
            get
            {
                return IntPtr.Size * 8;
            }
        }

        public static int MajorVersion()
        {
            OSVERSIONINFO oInfo = new OSVERSIONINFO();
            oInfo.dwOSVersionInfoSize = Marshal.SizeOf(oInfo);
            GetVersionEx(ref oInfo);
            return oInfo.dwMajorVersion;
        }
    }
}

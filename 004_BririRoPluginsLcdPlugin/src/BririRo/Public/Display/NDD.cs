namespace BririRo.Public.Display {
    using Microsoft.Win32.SafeHandles;
    using BririRo.Plugins.LcdPlugin;
    using System.Runtime.ConstrainedExecution;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// Driver for the 128×64 graphic display, plugged in through the shared graphic display base
    /// class.
    /// </summary>
    internal class NDD : AbstractGraphicDisplay {
        /// <summary>
        /// 0x40 is 64 rows and 0x80 below is 128 columns; keep both in step with the panel's real
        /// size.
        /// </summary>
        private const byte DISPLAY_HEIGHT = 0x40;
        private const byte DISPLAY_WIDTH = 0x80;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CloseDisplay() 
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DataReceived(byte[] data)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OpenDisplay() 
        {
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

/*
 * Gives a UserControl its own handlers for KeyPress, KeyDown and KeyUp, plus a Dispose override
 * and a designer-style components container.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BririRo.Plugins.LcdPlugin
{
    internal class TimeLineSurface : UserControl
    {
        private IContainer components;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimeLineSurface()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TimeLineSurface_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TimeLineSurface_KeyUp(object sender, KeyEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TimeLineSurface_KeyDown(object sender, KeyEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Each call replaces components with a new, empty Container, so anything held by an
        /// earlier container is no longer reachable through the field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}

/*
 * Derives from the Windows Forms ListBox and overrides both OnPaint and OnPaintBackground,
 * exposing a public CanPaint flag that any holder of the box can set.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BririRo.Plugins.LcdPlugin
{
    internal class BufferedListBox : ListBox
    {
        public bool CanPaint;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BufferedListBox()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }
    }
}

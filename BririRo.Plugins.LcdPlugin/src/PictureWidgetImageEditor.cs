/*
 * Extends the Windows Forms design-time ImageEditor and overrides only EditValue, so every other
 * editor behaviour, such as the edit style, comes from ImageEditor unchanged.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.CompilerServices;

namespace BririRo.Plugins.LcdPlugin
{
    internal class PictureWidgetImageEditor : ImageEditor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            return null;
        }
    }
}

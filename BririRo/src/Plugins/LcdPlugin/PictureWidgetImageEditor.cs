/*
 * Overrides ImageEditor so that EditValue returns null whatever context, provider or value it is
 * given.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace BririRo.Plugins.LcdPlugin
{
    internal class PictureWidgetImageEditor : ImageEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return null;
        }
    }
}

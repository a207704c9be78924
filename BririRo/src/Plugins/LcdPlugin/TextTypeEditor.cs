/*
 * Modal property-grid editor that accepts only a TextWidget value. Any other value shows a message
 * box and is returned unchanged. A TextWidget is also returned unchanged when no editor service
 * can be obtained.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using BririRo.Plugins.LcdPlugin.Widgets;
using System.Drawing.Drawing2D;

namespace BririRo.Plugins.LcdPlugin
{
    internal class TextTypeEditor : UITypeEditor
    {
        #region Public members

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {


            TextWidget textWidget = value as TextWidget;
            if (textWidget == null)
            {
                MessageBox.Show("This editor can only be used on a LCDLabel that uses texwidget");
                return value;
            }

            IWindowsFormsEditorService svc =
                    provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;


            // When the Windows Forms editor service is present, editing throws
            // NotSupportedException, so inside a designer the edit ends with an exception instead
            // of a value.
            if (svc != null)
            {
                throw new NotSupportedException();
            }
            return value;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        #endregion
    }
}

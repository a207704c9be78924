/*
 * Modal property-grid editor for Image values. A value that is not an Image shows a message box
 * and is returned unchanged. An Image is returned as is, whether or not the editor service is
 * available.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace BririRo.Plugins.LcdPlugin
{
    internal class DividerEditor : UITypeEditor
    {
        #region Public members

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {


            Image img = value as Image;
            if (img == null)
            {
                MessageBox.Show("This editor can only be used on a BarWidget");
                return value;
            }

            // GetService returns null outside a Windows Forms design context, and the as-cast also
            // yields null if the service has another type.
            IWindowsFormsEditorService svc =
                    provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;


            if (svc != null)
            {

            }

            return img;
        }

        /// <summary>
        /// Modal makes the property grid show a "..." button that calls EditValue.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        #endregion
    }
}

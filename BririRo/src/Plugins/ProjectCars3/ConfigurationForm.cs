/*
 * Declares a form deriving from BaseConfigForm that holds a component container, a folder browser
 * dialog, a picture box and a label; its constructor, Dispose override and InitializeComponent
 * have empty bodies.
 */
using BririRo.Common;

namespace BririRo.Plugins.ProjectCars3
{
    internal class ConfigurationForm : BaseConfigForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FolderBrowserDialog fbd;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Label label1;

        public ConfigurationForm()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }
        private void InitializeComponent()
        {
        }
    }
}

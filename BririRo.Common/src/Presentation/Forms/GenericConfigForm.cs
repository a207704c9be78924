using System;
using System.Drawing;
using System.Windows.Forms;

namespace BririRo.Common.Presentation.Forms
{
    /// <summary>
    /// A configuration form around one settings panel: the panel fills the form above the OK and Cancel
    /// buttons, and OK runs the save its owner gives.
    /// </summary>
    internal class GenericConfigForm : BaseConfigForm
    {
        private readonly Func<bool> save;

        public GenericConfigForm(UserControl configControl, Func<bool> save = null)
        {
            this.save = save;
            ClientSize = new Size(configControl.Width, configControl.Height + 45);
            configControl.Location = new Point(0, 0);
            configControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(configControl);
            btnOK.Location = new Point(ClientSize.Width - 170, ClientSize.Height - 35);
            btnCancel.Location = new Point(ClientSize.Width - 85, ClientSize.Height - 35);
        }

        protected override bool SaveConfiguration()
        {
            return save == null || save();
        }
    }
}

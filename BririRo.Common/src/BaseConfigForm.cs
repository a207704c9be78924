using System;
using System.Windows.Forms;

namespace BririRo.Common
{
    /// <summary>
    /// Base of every plugin configuration form: reads the configuration on load, validates and saves it on OK,
    /// and cancels on Cancel.
    /// </summary>
    internal class BaseConfigForm : Form
    {
        private readonly PluginConfiguration ownConfiguration = new PluginConfiguration();

        protected Button btnOK;
        protected Button btnCancel;

        /// <summary>
        /// Raised after any configuration form has saved successfully.
        /// </summary>
        public static event EventHandler ConfigurationSaved;

        public BaseConfigForm()
        {
            btnOK = new Button { Text = "OK", Name = "btnOK", Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnCancel = new Button { Text = "Cancel", Name = "btnCancel", Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnOK.Location = new System.Drawing.Point(ClientSize.Width - 170, ClientSize.Height - 35);
            btnCancel.Location = new System.Drawing.Point(ClientSize.Width - 85, ClientSize.Height - 35);
            btnOK.Click += (s, e) => OK();
            btnCancel.Click += (s, e) => { CancelDialog(); DialogResult = DialogResult.Cancel; Close(); };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Load += (s, e) => ReadConfiguration();
        }

        public BaseConfigForm(IBririRoPlugin plugin) : this()
        {
            Plugin = plugin;
        }

        public IBririRoPlugin Plugin { get; set; }

        /// <summary>
        /// The key/value store of the plugin being configured (the form's own when the plugin has none).
        /// </summary>
        public PluginConfiguration Configuration => (Plugin as DataInputPluginBase)?.Configuration ?? ownConfiguration;

        /// <summary>
        /// Validates and saves; closes the form when both succeed.
        /// </summary>
        public bool OK()
        {
            if (!ValidateData() || !SaveConfiguration())
                return false;
            ConfigurationSaved?.Invoke(this, EventArgs.Empty);
            DialogResult = DialogResult.OK;
            Close();
            return true;
        }

        protected virtual void ReadConfiguration()
        {
        }

        protected virtual bool SaveConfiguration()
        {
            return true;
        }

        protected virtual bool ValidateData()
        {
            return true;
        }

        protected virtual void CancelDialog()
        {
        }
    }
}

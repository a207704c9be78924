using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using BririRo.Common;


namespace BririRo.Plugins.AMS2
{
    /// <summary>
    /// This is the custom configuration form. It is derived
    /// from BaseConfigForm.
    /// </summary>
    internal partial class ConfigurationForm : BaseConfigForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigurationForm()
        {
            // InitializeComponent lives in the designer half of this partial class. pictureBox and
            // label1 are null until something assigns them.
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(Boolean disposing)
        {
            base.Dispose(disposing);
        }
    }
}

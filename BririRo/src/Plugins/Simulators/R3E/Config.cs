/*
 * Configuration form for the R3E simulator plugin, derived from BaseConfigForm with no settings
 * overrides of its own. Its constructor does not call InitializeComponent, and that method builds
 * no controls, so label1 stays null.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using BririRo.Common;

namespace BririRo.Plugins.Simulators.R3E
{
    internal class Config : BaseConfigForm
    {
        #region Constructors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Config()
        {
        }

        #endregion Constructors

        #region Form Stuff

        /// <summary>
        /// Nothing in this class assigns components, so it stays null for the form's lifetime.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
        }

        #endregion Form Stuff
    }
}

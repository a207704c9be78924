/*
 * Configuration form for the MotoGp18 simulator plugin, built on BaseConfigForm. The constructor
 * runs InitializeComponent, and the ReadConfiguration and SaveConfiguration overrides fill in the
 * base form's settings hooks. Reading loads nothing, and saving reports success by returning true
 * without storing any value.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System;
using System.Drawing.Design;
using BririRo.Common;

namespace BririRo.Plugins.Simulators.MotoGp18
{
    internal class Config : BaseConfigForm
    {
        #region Constructors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Config()
        {
            // InitializeComponent creates no controls, so the label and port fields below stay
            // null after construction.
            InitializeComponent();
        }

        #endregion Constructors

        #region Settings

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void ReadConfiguration() { }

        /// <summary>
        /// A result of true reports a successful save, so a caller sees success even though no
        /// setting is written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override bool SaveConfiguration() { return true; }

        #endregion Settings

        #region Form Stuff

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblWarning;
        /// <summary>
        /// A NumericUpDown keeps its value as a decimal held within the control's Minimum and
        /// Maximum range.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtPort;
        private System.Windows.Forms.Label lbl;

        /// <summary>
        /// The handler does nothing, and no code in this class attaches it to an event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void txtPort_ValueChanged(object sender, EventArgs e) { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent() 
        {
        }

        #endregion Form Stuff
    }
}

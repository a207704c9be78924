/*
 * A configuration form, built on BaseConfigForm, that declares a numeric port field, labels, a
 * picture and an instructions link. Its reading, saving, event handler, cleanup and layout methods
 * leave every control and setting as they are.
 */
using System;
using System.Windows.Forms;

namespace BririRo.Plugins.ForzaHorizon6
{
    internal class Config : BririRo.Common.BaseConfigForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.NumericUpDown txtPort;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel lblInstructions;

        public Config()
        {
        }

        #region Configuration Form Buttons

        protected override void ReadConfiguration()
        {
        }

        /// <summary>
        /// Returns true whatever the controls hold, since nothing is checked or written.
        /// </summary>
        protected override bool SaveConfiguration()
        {
            return true;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// A change to the port value has no effect here.
        /// </summary>
        private void txtPort_ValueChanged(object sender, EventArgs e)
        {
        }

        private void lblInstructions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        #endregion

        #region Cleanup

        protected override void Dispose(bool disposing)
        {
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
        }

        #endregion
    }
}

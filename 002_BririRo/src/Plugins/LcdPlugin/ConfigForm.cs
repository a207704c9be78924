using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BririRo.Common;
using BririRo.Common.Framework.USB;

namespace BririRo.Plugins.LcdPlugin
{
	/// <summary>
	/// Configuration dialog holding a tab control and a label shown when no devices are enabled.
	/// </summary>
	internal class ConfigForm : BaseConfigForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.Label lblNoDevices;

		/// <summary>
		/// Builds the controls only; no configuration is read.
		/// </summary>
		public ConfigForm()
		{
			InitializeComponent();
		}

		public ConfigForm(LcdDisplayPlugin plugin)
		{
			// Controls must exist before ReadConfiguration runs, so InitializeComponent comes
			// first.
			this.InitializeComponent();

			this.ReadConfiguration();

		}

		public LcdDisplayPlugin LcdPlugin => null;
		protected override void CancelDialog()
		{
		}

		protected override void ReadConfiguration()
		{
		}

		protected override bool SaveConfiguration()
		{
			// Always reports success to the caller.
			return true;
		}

		private void LoadConfigurationControls(IList<ManagedDisplay> managedDisplays)
		{
		}

		private void AddConfigurationControl(ManagedDisplay managedDisplay)
		{
		}

		private void ConfigForm_Load(object sender, EventArgs e)
		{
		}

		private void ConfigForm_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
		}
		#endregion
	}
}

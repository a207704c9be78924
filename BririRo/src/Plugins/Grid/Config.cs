/*
 * Configuration form for a plugin, derived from BaseConfigForm, combining a numeric port selector,
 * two labels, a text box and instruction text on enabling motion output in an XML hardware
 * settings file.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BririRo.Common;

namespace BririRo.Plugins.Grid
{
	internal class Config : BaseConfigForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Config()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void txtPort_ValueChanged(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void ReadConfiguration()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool SaveConfiguration()
		{
			// This override returns true in every case.
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
		}

		private IContainer components;

		/// <summary>
		/// A NumericUpDown keeps the port a number between its Minimum and Maximum.
		/// </summary>
		private NumericUpDown txtPort;

		private Label label1;

		private Label lblWarning;

		private TextBox txtText;

		/// <summary>
		/// The target line holds a {0} composite-format placeholder for the port, so the text must
		/// go through string.Format before it reads correctly, while the line to replace keeps the
		/// literal 20777; extradata also changes from 0 to 1.
		/// </summary>
		private const string INSTRUCTIONS = "Edit file:\r\n\r\nDocuments\\Grid\\hardwaresettings\\hardware_settings_config.xml\r\nand change this line:\r\n<motion enabled=\"false\" ip=\"dbox\" port=\"20777\" delay=\"1\" extradata=\"0\" />\r\nto:\r\n<motion enabled=\"true\" ip=\"dbox\" port=\"{0}\" delay=\"1\" extradata=\"1\" />";
	}
}

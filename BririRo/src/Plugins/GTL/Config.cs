/*
 * Configuration form for a plugin, built on BaseConfigForm, holding one text box and a fixed
 * instruction text on switching on the game's shared-memory output by editing a profile file.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BririRo.Common;

namespace BririRo.Plugins.GTL
{
	internal class Config : BaseConfigForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Config()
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

		private TextBox txtText;

		/// <summary>
		/// Lines are split with \r\n, which a multi-line Windows Forms TextBox needs to break
		/// lines; PlayerName stands for both the folder and the file name.
		/// </summary>
		private const string INSTRUCTIONS = "Edit file:\r\n\r\nGameInstallationFolder\\UserData\\PlayerName\\PlayerName.plr\r\n\r\nwhere GameInstallationFolder is the folder where the game is installed and PlayerName is the name of your profile in the game.\r\n\r\nChange this line:\r\n\r\nWrite Shared Memory=\"0\"\r\n\r\nto:\r\n\r\nWrite Shared Memory=\"1\"";
	}
}

#nullable disable

using System;
using BririRo.Common;
using System.Windows.Forms;
using VoCore.Utilities;

#pragma warning disable IDE0130
namespace BririRo.Plugins.Simulators.WRC_Generations {
#pragma warning restore IDE0130

  internal class Config : BaseConfigForm {
    /// <summary>
    /// string.Format fills {0} with the chosen port, so any other literal brace in this text would
    /// have to be doubled.
    /// </summary>
    const string INSTRUCTIONS = @"Edit file:

Documents\My Games\WRCG\UserSetting.cfg

and edit telemetry parameters like below:

WRC.Telemetry.TelemetryRate = 60;
WRC.Telemetry.TelemetryAdress = ""127.0.1.1"";
WRC.Telemetry.EnableTelemetry = true;
WRC.Telemetry.TelemetryPort = {0};";

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lblWarning;
    private System.Windows.Forms.NumericUpDown txtPort;
    private System.Windows.Forms.TextBox txtText;

    public Config() {
      this.InitializeComponent();
    }

    protected override void ReadConfiguration() {
    }

    protected override bool SaveConfiguration() {
      return true;
    }

    /// <summary>
    /// Rebuilds the text on every port change so the shown line always names the current port.
    /// </summary>
    private void txtPort_ValueChanged(object sender, EventArgs e) {
      this.UpdateInstructions();
    }

    private void UpdateInstructions() {
      // NumericUpDown.Value is a decimal; the cast drops any fraction so the port prints as a
      // whole number.
      this.txtText.Text = string.Format(INSTRUCTIONS, (int)this.txtPort.Value);
    }

    protected override void Dispose(bool disposing) {
      // components stays null when the form holds no designer components.
      if (disposing && (this.components != null)) {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
    }
    #endregion
  }
}

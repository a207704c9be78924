/*
 * Lets the user choose the UDP port for WRC Generations telemetry, kept as the "Port" setting, and
 * shows the UserSetting.cfg lines to enter with that port filled in. Loading the setting and every
 * later port change both rebuild the text through UpdateInstructions, so the read-only box always
 * names the port shown.
 */
#nullable disable

using System;
using BririRo.Common;
using System.Windows.Forms;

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
      // Falls back to 20777 when no port is stored; the instructions follow the value shown.
      this.txtPort.Value = this.Configuration.HasValue("Port") ? Convert.ToInt32(this.Configuration.GetValue("Port", 20777)) : 20777;
      // Setting the port to the designer's 20777 raises no ValueChanged, so without this call the
      // box would stay empty.
      this.UpdateInstructions();
    }

    protected override bool SaveConfiguration() {
      // Stored as text, e.g. "20777", and read back with Convert.ToInt32.
      this.Configuration.SetValue("Port", this.txtPort.Value.ToString());
      return true;
    }

    /// <summary>
    /// Rebuilds the text on every port change so the shown line always names the current port.
    /// </summary>
    private void txtPort_ValueChanged(object sender, EventArgs e) {
      this.UpdateInstructions();
    }

    /// <summary>
    /// For example, port 20800 makes the last line read WRC.Telemetry.TelemetryPort = 20800;.
    /// </summary>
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

    /// <summary>
    /// ValueChanged is hooked after Value is set, so the designer's 20777 does not fill the text
    /// box; the text first appears when ReadConfiguration runs.
    /// </summary>
    private void InitializeComponent() {
      this.lblWarning = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.txtPort = new System.Windows.Forms.NumericUpDown();
      this.txtText = new System.Windows.Forms.TextBox();
      ((System.ComponentModel.ISupportInitialize)(this.txtPort)).BeginInit();
      this.SuspendLayout();
      // 
      // lblWarning
      // 
      this.lblWarning.AutoSize = true;
      this.lblWarning.ForeColor = System.Drawing.Color.Red;
      this.lblWarning.Location = new System.Drawing.Point(12, 200);
      this.lblWarning.Name = "lblWarning";
      this.lblWarning.Size = new System.Drawing.Size(400, 26);
      this.lblWarning.TabIndex = 10;
      this.lblWarning.Text = "Once configuration is complete, you must restart this plugin (Disable, then re-en" +
          "able from Tools -> Data Input Plugins)";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(12, 15);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(90, 13);
      this.label1.TabIndex = 9;
      this.label1.Text = "The port to use:";
      // 
      // txtPort
      // 
      this.txtPort.Location = new System.Drawing.Point(110, 12);
      this.txtPort.Maximum = new decimal(new int[] {
      65535,
      0,
      0,
      0});
      this.txtPort.Minimum = new decimal(new int[] {
      1024,
      0,
      0,
      0});
      this.txtPort.Name = "txtPort";
      this.txtPort.Size = new System.Drawing.Size(90, 20);
      this.txtPort.TabIndex = 11;
      this.txtPort.Value = new decimal(new int[] {
      20777,
      0,
      0,
      0});
      this.txtPort.ValueChanged += new System.EventHandler(this.txtPort_ValueChanged);
      // 
      // txtText
      // 
      this.txtText.BackColor = System.Drawing.SystemColors.Control;
      this.txtText.Location = new System.Drawing.Point(12, 45);
      this.txtText.Multiline = true;
      this.txtText.Name = "txtText";
      this.txtText.ReadOnly = true;
      this.txtText.Size = new System.Drawing.Size(560, 145);
      this.txtText.TabIndex = 8;
      // 
      // Config
      // 
      this.ClientSize = new System.Drawing.Size(584, 280);
      this.Controls.Add(this.txtPort);
      this.Controls.Add(this.lblWarning);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.txtText);
      this.Name = "Config";
      this.Controls.SetChildIndex(this.txtText, 0);
      this.Controls.SetChildIndex(this.label1, 0);
      this.Controls.SetChildIndex(this.lblWarning, 0);
      this.Controls.SetChildIndex(this.txtPort, 0);
      ((System.ComponentModel.ISupportInitialize)(this.txtPort)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}

using System.Windows.Forms;

namespace BririRo.Plugins.Simulators.Race07
{
    partial class Config
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TextBox txtText;
        private const string INSTRUCTIONS =
            "Edit file:" + "\r\n" +
            "\r\n" +
            "GameInstallationFolder\\UserData\\PlayerName\\PlayerName.plr" + "\r\n" +
            "\r\n" +
            "where GameInstallationFolder is the folder where the game is installed and PlayerName is the name of your profile in the game." + "\r\n" +
            "\r\n" +
            "Change this line:" + "\r\n" +
            "\r\n" +
            "Write Shared Memory=\"0\"" + "\r\n" +
            "\r\n" +
            "to:" + "\r\n" +
            "\r\n" +
            "Write Shared Memory=\"1\"";

        protected override void ReadConfiguration()
        {
        }

        protected override bool SaveConfiguration()
        {
            return true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config));
            this.txtText = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(12, 12);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.ReadOnly = true;
            this.txtText.Size = new System.Drawing.Size(678, 241);
            this.txtText.TabIndex = 0;
            this.txtText.Text = "Edit file:\r\n\r\nGameInstallationFolder\\UserData\\PlayerName\\PlayerName.plr\r\n\r\nwhere " +
    "GameInstallationFolder is the folder where the game is installed and PlayerName" +
    " is the name of your profile in the game.\r\n\r\nChange this line:\r\n\r\nWrite Shared" +
    " Memory=\"0\"\r\n\r\nto:\r\n\r\nWrite Shared Memory=\"1\"";
            // 
            // Config
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(702, 377);
            this.Controls.Add(this.txtText);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Config";
            this.ShowIcon = true;
            this.Text = "Race '07 plugin";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

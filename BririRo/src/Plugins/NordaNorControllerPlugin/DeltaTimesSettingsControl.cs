/*
 * Advanced-settings panel for a delay time that has no input controls; both labels are left
 * without text. Save always writes a DelayTime of 1500 into the assigned settings, creating a
 * DeltaTimeSettingsNordaNor first when none was assigned. ValidateForm accepts every state.
 */
using System.Windows.Forms;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;


namespace BririRo.Plugins.NordaNorControllerPlugin
{
    public class DeltaTimesSettingsControl : UserControl, IAdvanceSettingsControl
    {
        #region Member Variables:

        /// <summary>
        /// Must be a DeltaTimeSettingsNordaNor or null. Any other AdvanceSettingsNordaNor subtype
        /// makes the cast in Save throw InvalidCastException.
        /// </summary>
        AdvanceSettingsNordaNor advanceSettings;

        private System.ComponentModel.IContainer components;
        private Label label2;
        private Label label1;

        #endregion Member Variables:

        #region Initilize

        public DeltaTimesSettingsControl()
        {
            InitializeComponent();
        }

        #endregion Initilize


        public AdvanceSettingsNordaNor AdvanceSettings
        {
            get
            {
                return this.advanceSettings;
            }
            set
            {
                this.advanceSettings = value;
            }
        }

        /// <summary>
        /// Creates settings if none were assigned. DelayTime is always set to 1500, and the same
        /// instance is returned, so a caller's assigned object is changed in place.
        /// </summary>
        public AdvanceSettingsNordaNor Save()
        {
            if (advanceSettings == null)
            {
                this.advanceSettings = new DeltaTimeSettingsNordaNor();
            }

            ((DeltaTimeSettingsNordaNor)advanceSettings).DelayTime = 1500;
            
            return advanceSettings;
        }

        /// <summary>
        /// Always returns true and never touches errorProvider.
        /// </summary>
        public bool ValidateForm(ErrorProvider errorProvider)
        {
            bool valid = true;
            return valid;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 10);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 35);
            this.label2.Name = "label2";
            this.label2.TabIndex = 1;
            // 
            // DeltaTimesSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "DeltaTimesSettingsControl";
            this.Size = new System.Drawing.Size(400, 100);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Lists the conditions of one DduLedSettings as rows of DduLedConfigurationEdit controls in a
 * scrolling panel, and lets the user edit, reorder, delete or add conditions. LoadSettings is the
 * single rebuild step: the Load event and each edit, move, delete or add handler change
 * LedSettings.Conditions first and then call it, so it re-sorts the list and recreates every row.
 * Reordering swaps or renumbers each condition's Order value instead of moving items in the list.
 * OK writes LedSettings back into DduConfigScreen.Config.Settings and asks that screen to prepare
 * and upload the settings.
 */
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.ZenteVel.GPX
{
    class DDULedConfiguration : System.Windows.Forms.Form
    {
        /// <summary>
        /// Must be set before the form loads, because LoadSettings reads its Conditions from the
        /// Load event.
        /// </summary>
        public DduLedSettings LedSettings { get; set; }
        public DDUConfig DduConfigScreen { get; set; }

        public DDULedConfiguration()
        {
            InitializeComponent();
            this.Load += new System.EventHandler(DduLedConfiguration_Load);
        }

        private void DduLedConfiguration_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        /// <summary>
        /// Sorts the conditions, creates one editor row for each, then places the New and Paste
        /// buttons below the rows.
        /// </summary>
        private void LoadSettings()
        {
            // Clearing removes the old rows and, after the first rebuild, also btnNew and
            // btnPaste, so both are added back at the end.
            pnlConditions.Controls.Clear();

            var conditions = LedSettings.Conditions;
            conditions.Sort((c1, c2) =>
            {
                // First priority, led position
                var priority = c1.GPXLED.CompareTo(c2.GPXLED);
                if (priority != 0)
                    return priority;

                // Second priority, group index (to avoid mixing conditions of several groups)
                priority = c1.GPXGroupIndex.CompareTo(c2.GPXGroupIndex);
                if (priority != 0)
                    return priority;

                // Third priority, return first the conditions that apply to all states
                priority = - c1.BlinkingStates.Count.CompareTo(c2.BlinkingStates.Count);
                // The negated comparison above puts larger BlinkingStates counts first: with
                // counts 3 and 1, CompareTo gives 1, which is negated to -1, so the 3-state
                // condition sorts ahead.
                if (priority != 0)
                    return priority;

                // Fourth priority, order
                priority = c1.Order.CompareTo(c2.Order);
                // Order only decides among conditions with the same LED, group and state count, so
                // the on-screen sequence is not a plain ranking by Order.
                if (priority != 0)
                    return priority;

                // Fitgh priority, configuration detail item 1
                priority = String.Compare(c1.Data1?.name, c2.Data1?.name, StringComparison.Ordinal);
                // String.Compare places null before any string, so a condition without Data1 sorts
                // ahead of a named one.
                if (priority != 0)
                    return priority;

                // Sixth priority, configuration detail item 2
                priority = String.Compare(c1.Data2?.name, c2.Data2?.name, StringComparison.Ordinal);

                return priority;
            });

            // y grows by 20 per row to place the buttons: with 3 conditions btnNew goes to y = 60,
            // and btnPaste to 60 + 25 + 10 = 95, using the designer height of 25.
            int y = 0;
            for (byte i = 0; i < conditions.Count; i++)
            {
                var condition = conditions[i];
                var editor = new DduLedConfigurationEdit()
                {
                    LedCondition = condition,
                    LedIndex = i,
                    DduConfigScreen = DduConfigScreen,
                    Dock = System.Windows.Forms.DockStyle.Top
                };
                editor.EditClicked += ledConfiguration_EditClicked;
                editor.MoveDownClicked += ledConfiguration_MoveDownClicked;
                editor.DeleteClicked += ledConfiguration_DeleteClicked;
                editor.MoveUpClicked += ledConfiguration_MoveUpClicked;
                pnlConditions.Controls.Add(editor);

                y += 20;
            }

            // Adding the buttons here moves them from the form into the scrolling panel, below the
            // rows, with a 10-pixel margin on each side.
            pnlConditions.Controls.Add(btnNew);
            pnlConditions.Controls.Add(btnPaste);
            btnNew.Location = new Point(10, y);
            btnNew.Width = pnlConditions.Width - 20;

            btnPaste.Location = new Point(10, y + btnNew.Height + 10);
            btnPaste.Width = pnlConditions.Width - 20;
        }

        /// <summary>
        /// Opens a dialog on the same condition object the row shows, so any changes apply to
        /// LedSettings directly. The panel is rebuilt only when the dialog returns OK.
        /// </summary>
        private void ledConfiguration_EditClicked(object sender, EventArgs e)
        {
            var previous = (DduLedConfigurationEdit)sender;

            var edit = new DDULedConfigurationEdit()
            {
                LedCondition = previous.LedCondition,
                DduConfigScreen = DduConfigScreen
            };
            if (edit.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                LoadSettings();
        }

        /// <summary>
        /// Swaps Order with the condition one above it, so Orders 2 and 3 become 3 and 2. Single
        /// throws unless exactly one condition has Order + 1.
        /// </summary>
        private void ledConfiguration_MoveDownClicked(object sender, EventArgs e)
        {
            var condition = (DduLedConfigurationEdit)sender;
            var previous = condition.LedCondition;

            int order = previous.Order;
            var other = LedSettings.Conditions.Single(c => c.Order == order + 1);
            other.Order = (byte)order;
            previous.Order = (byte)(order + 1);
            LoadSettings();
        }

        private void ledConfiguration_DeleteClicked(object sender, EventArgs e)
        {
            var condition = (DduLedConfigurationEdit)sender;
            var ledCondition = condition.LedCondition;

            var ledConditions = LedSettings.Conditions;
            // Conditions after the removed one move down by one Order value, so no gap remains.
            ledConditions.Remove(ledCondition);
            // Example: deleting Order 1 from 0, 1, 2, 3 turns 2 and 3 into 1 and 2. The removed
            // object keeps its old Order for this comparison.
            foreach (var c in ledConditions)
                if (c.Order > ledCondition.Order)
                    c.Order--;
            LoadSettings();
        }

        /// <summary>
        /// Mirrors the move-down handler: swaps Order with the one condition at Order - 1, which
        /// Single requires to exist exactly once.
        /// </summary>
        private void ledConfiguration_MoveUpClicked(object sender, EventArgs e)
        {
            var condition = (DduLedConfigurationEdit)sender;
            var previous = condition.LedCondition;

            int order = previous.Order;
            var other = LedSettings.Conditions.Single(c => c.Order == order - 1);
            other.Order = (byte)order;
            previous.Order = (byte)(order - 1);
            LoadSettings();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            var editor = new DDULedConfigurationEdit()
            {
                DduConfigScreen = DduConfigScreen
            };
            if (editor.ShowDialog(this) == DialogResult.OK)
            {
                // With Orders running from 0 to n-1, the count is one past the highest, so a fifth
                // condition gets Order 4.
                editor.LedCondition.Order = (byte)LedSettings.Conditions.Count;
                LedSettings.Conditions.Add(editor.LedCondition);
                LoadSettings();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // LastIndexOf replaces the last entry equal to LedSettings, or appends when there is
            // none. The form then closes with OK through the DialogResult that the designer sets
            // on btnOk.
            var index = DduConfigScreen.Config.Settings.LastIndexOf(LedSettings);
            if (index >= 0)
                DduConfigScreen.Config.Settings[index] = LedSettings;
            else
                DduConfigScreen.Config.Settings.Add(LedSettings);

            DduConfigScreen.PrepareAndUploadSettings();
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {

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
            this.pnlConditions = new System.Windows.Forms.Panel();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPaste = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pnlConditions
            // 
            this.pnlConditions.AutoScroll = true;
            this.pnlConditions.Location = new System.Drawing.Point(2, 2);
            this.pnlConditions.Name = "pnlConditions";
            this.pnlConditions.Size = new System.Drawing.Size(640, 400);
            this.pnlConditions.TabIndex = 0;
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(9, 421);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(627, 25);
            this.btnNew.TabIndex = 1;
            this.btnNew.Text = "New...";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(322, 504);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(150, 25);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(478, 504);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(150, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnPaste
            // 
            this.btnPaste.Enabled = false;
            this.btnPaste.Location = new System.Drawing.Point(9, 452);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(627, 25);
            this.btnPaste.TabIndex = 4;
            this.btnPaste.Text = "Paste...";
            this.btnPaste.UseVisualStyleBackColor = true;
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // DDULedConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 535);
            this.Controls.Add(this.btnPaste);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.pnlConditions);
            this.Name = "DDULedConfiguration";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "PSE Dash Configuration (GPX DDU)";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlConditions;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPaste;
    }
}

/*
 * Lists the conditions of one LED as stacked rows and edits that list in place: New and Paste
 * append a condition, Edit opens a modal dialog on an existing one, and the row buttons move or
 * delete it. Each handler changes LedSettings.Conditions directly and then calls LoadSettings.
 * LoadSettings discards every row and rebuilds them from the list sorted by Order. The move
 * handlers renumber Order to the list index, and delete shifts later Orders down by one, so the
 * lookups by Order keep matching list positions. The host sets LedSettings, LedIndex and
 * DduConfigScreen; each row and each edit dialog receives the last two.
 */
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BririRo.Plugins.ZenteVel.DDU_R
{
    /// <summary>
    /// Form hosted with TopLevel false inside DDUConfig's Leds tab. It lists and edits the
    /// conditions of one DduLedSettings.
    /// </summary>
    internal class DDULedConfiguration : Form
    {
        #region Properties

        /// <summary>
        /// Must be set before Load fires, because LoadSettings reads its Conditions.
        /// </summary>
        public DduLedSettings LedSettings { get; set; }

        /// <summary>
        /// Handed to every row and every edit dialog. Paste reads CopiedLedCondition from it, so it
        /// must be set before Paste is clicked.
        /// </summary>
        public DDUConfig DduConfigScreen { get; set; }

        /// <summary>
        /// The position of the LED on the unit (shift lights first, then function LEDs).
        /// </summary>
        public byte LedIndex { get; set; }
        #endregion

        #region Ctor
        public DDULedConfiguration() => this.InitializeComponent();

        #endregion

        #region initializes
        /// <summary>
        /// Builds the rows for the first time; after that only the handlers below rebuild them.
        /// </summary>
        private void DduLedConfiguration_Load(object sender, EventArgs e) => this.LoadSettings();

        #endregion

        #region Settings
        /// <summary>
        /// Rebuilds every row, in Order: the order in which the conditions are tried, which the
        /// move and delete handlers keep equal to the list index.
        /// </summary>
        private void LoadSettings()
        {
            // An empty Conditions list leaves the panel with no rows.
            this.pnlConditions.Controls.Clear();
            // Docked to the top, so the last row added is shown first: add them from the last.
            foreach (DduLedConditionSettings condition in this.LedSettings.Conditions.OrderByDescending(c => c.Order))
            {
                // The row holds the same condition object as the list, which is why the handlers
                // can find list entries through the sender's LedCondition.
                DDULedCondition panel = new DDULedCondition()
                {
                    Dock = DockStyle.Top,
                    LedCondition = condition,
                    LedIndex = this.LedIndex
                };
                
                ((DDULedCondition)panel).DduConfigScreen = this.DduConfigScreen;
                ((DDULedCondition)panel).Initialize(condition);
                // Handlers go on the new rows only; the old rows leave with the Clear above.
                panel.EditClicked += this.ledConfiguration_EditClicked;
                panel.MoveUpClicked += this.ledConfiguration_MoveUpClicked;
                panel.MoveDownClicked += this.ledConfiguration_MoveDownClicked;
                panel.DeleteClicked += this.ledConfiguration_DeleteClicked;
                this.pnlConditions.Controls.Add((Control)panel);
            }
        }

        #endregion

        #region Eventos
        /// <summary>
        /// The dialog edits the condition object itself on OK, so the list is reloaded whatever
        /// the dialog result.
        /// </summary>
        private void ledConfiguration_EditClicked(object sender, EventArgs e)
        {
            // Returns when the panel has no rows; otherwise the sender is taken to be one of this
            // panel's rows.
            if (this.pnlConditions.Controls.Count == 0)
                return;
            // This is the object held in LedSettings.Conditions, so the dialog's save on OK writes
            // straight into the list.
            DduLedConditionSettings ledCondition = ((DDULedCondition)sender).LedCondition;
            using (DDULedConfigurationEdit conditionConfiguration = new DDULedConfigurationEdit())
            {
                conditionConfiguration.LedCondition = ledCondition;
                conditionConfiguration.LedIndex = this.LedIndex;
                conditionConfiguration.DduConfigScreen = this.DduConfigScreen;
                // The result is ignored: Cancel leaves the object unchanged, because the dialog
                // copies its controls back only in its OK handler.
                conditionConfiguration.ShowDialog();

            }
            // Rebuilds the rows so the edited values show.
            this.LoadSettings();
        }
        /// <summary>
        /// Looks for the entry whose Order is one higher. After the insert, Order is renumbered to
        /// match the list index.
        /// </summary>
        private void ledConfiguration_MoveDownClicked(object sender, EventArgs e)
        {
            // The sender is the row whose button was pressed; the Order of its condition locates
            // the entry in the list.
            DDULedCondition ledConfiguration = (DDULedCondition)sender;
            int order = ledConfiguration.LedCondition.Order;
            DduLedConditionSettings ledSetting1 = this.LedSettings.Conditions.FirstOrDefault<DduLedConditionSettings>((Func<DduLedConditionSettings, bool>)(c => c.Order == order + 1));
            int? nullable;
            if (ledSetting1 == null)
            {
                nullable = this.LedSettings.Conditions.LastOrDefault()?.Order;
                // With an empty list the Order is null, and HasValue makes that count as no match,
                // so the handler returns.
                if (!(nullable.GetValueOrDefault() == order & nullable.HasValue))
                    return;
            }
            DduLedConditionSettings ledSetting2 = this.LedSettings.Conditions.FirstOrDefault<DduLedConditionSettings>((Func<DduLedConditionSettings, bool>)(c => c.Order == order));
            this.LedSettings.Conditions.Remove(ledSetting2);
            // IndexOf runs after the removal, so it is the neighbour's position in the shortened
            // list.
            int index = this.LedSettings.Conditions.IndexOf(ledSetting1);
            nullable = ledSetting1?.Order;
            if (nullable.GetValueOrDefault() == order & nullable.HasValue)
                ++index;
            this.LedSettings.Conditions.Insert(index, ledSetting2);
            // The byte cast keeps Order distinct only for up to 256 conditions.
            for (int index1 = 0; index1 < this.LedSettings.Conditions.Count; ++index1)
                this.LedSettings.Conditions[index1].Order = (byte)index1;
            this.LoadSettings();
        }
        private void ledConfiguration_DeleteClicked(object sender, EventArgs e)
        {
            DDULedCondition ledConfiguration = (DDULedCondition)sender;
            // Assumes Order equals list index before the call. Example: Orders 0,1,2,3 with 1
            // deleted leave 0,2,3, which become 0,1,2.
            int order = ledConfiguration.LedCondition.Order;
            this.LedSettings.Conditions.Remove(this.LedSettings.Conditions.FirstOrDefault<DduLedConditionSettings>((Func<DduLedConditionSettings, bool>)(c => c.Order == order)));
            // The loop starts at the removed entry's old index, which now holds the entry that
            // followed it, so only the later entries shift down.
            for (int index = order; index < this.LedSettings.Conditions.Count; ++index)
                this.LedSettings.Conditions[index].Order -= (byte)1;
            this.LoadSettings();
        }
        /// <summary>
        /// The top row has no entry at Order - 1 and returns unchanged. Example: list A,B,C with C
        /// moved up becomes A,C,B, then Order is renumbered 0,1,2.
        /// </summary>
        private void ledConfiguration_MoveUpClicked(object sender, EventArgs e)
        {
            DDULedCondition ledConfiguration = (DDULedCondition)sender;
            int order = ledConfiguration.LedCondition.Order;
            // Finding the neighbour by Order - 1 relies on Order matching the list index.
            DduLedConditionSettings ledSetting1 = this.LedSettings.Conditions.FirstOrDefault<DduLedConditionSettings>((Func<DduLedConditionSettings, bool>)(c => (int)c.Order == order - 1));
            if (ledSetting1 == null)
                return;
            DduLedConditionSettings ledSetting2 = this.LedSettings.Conditions.FirstOrDefault<DduLedConditionSettings>((Func<DduLedConditionSettings, bool>)(c => (int)c.Order == order));
            this.LedSettings.Conditions.Remove(ledSetting2);
            // The moved entry came after its neighbour, so removing it leaves the neighbour's
            // index unchanged, and the insert places it directly before the neighbour.
            this.LedSettings.Conditions.Insert(this.LedSettings.Conditions.IndexOf(ledSetting1), ledSetting2);
            // Renumbering makes Order match the new positions again, which the next move or delete
            // lookup needs.
            for (int index = 0; index < this.LedSettings.Conditions.Count; ++index)
                this.LedSettings.Conditions[index].Order = (byte)index;
            this.LoadSettings();
        }
        /// <summary>
        /// A new condition (Rpm above 0, white) is edited in the dialog and added last on OK.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // Order = Count is the position the entry will have once it is appended. An empty list
            // gives 0.
            DduLedConditionSettings condition = new DduLedConditionSettings
            {
                Order = this.LedSettings.Conditions.Count,
                Condition = new ConditionPSE { DataItem = DataItemPSE.Rpm, Criteria1 = CriteriaPSE.GreaterThan, Unit = UnitConverter.UnitsPSE.Rpm },
                Red = 255,
                Green = 255,
                Blue = 255
            };
            using (DDULedConfigurationEdit conditionConfiguration = new DDULedConfigurationEdit())
            {
                conditionConfiguration.LedCondition = condition;
                conditionConfiguration.LedIndex = this.LedIndex;
                conditionConfiguration.DduConfigScreen = this.DduConfigScreen;
                // Only OK appends the new object; on Cancel it is dropped and the list is left as
                // it was.
                if (conditionConfiguration.ShowDialog() == DialogResult.OK)
                    this.LedSettings.Conditions.Add(condition);
            }
            this.LoadSettings();
        }

        /// <summary>
        /// Closes without saving, because every handler has already changed the conditions in
        /// place.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) => this.Close();
        /// <summary>
        /// Adds a copy of the condition last copied on the page as this LED's last condition.
        /// </summary>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            // Does nothing when no condition has been copied.
            if (DduConfigScreen.CopiedLedCondition == null)
                return;
            // An XML round trip gives the pasted entry its own objects, so later edits to the copy
            // and the original do not affect each other. Only what XmlSerializer writes (public
            // read/write members) is copied.
            XmlSerializer serializer = new XmlSerializer(typeof(DduLedConditionSettings));
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, DduConfigScreen.CopiedLedCondition);
                DduLedConditionSettings copy = (DduLedConditionSettings)serializer.Deserialize(new StringReader(writer.ToString()));
                // Puts the copy last. Example: three existing conditions give Order 3.
                copy.Order = this.LedSettings.Conditions.Count;
                this.LedSettings.Conditions.Add(copy);
            }
            this.LoadSettings();
        }
        #endregion

        #region Components
        /// <summary> 
        /// Clean up resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DDULedConfiguration));
            this.pnlConditions = new System.Windows.Forms.Panel();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPaste = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.pnlConditions.AutoScroll = true;
            this.pnlConditions.Location = new System.Drawing.Point(-2, -1);
            this.pnlConditions.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.pnlConditions.Name = "pnlConditions";
            this.pnlConditions.Size = new System.Drawing.Size(496, 320);
            this.pnlConditions.TabIndex = 1;

            this.btnNew.BackColor = System.Drawing.Color.White;
            this.btnNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNew.Location = new System.Drawing.Point(293, 326);
            this.btnNew.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(88, 38);
            this.btnNew.TabIndex = 2;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);

            this.btnOk.BackColor = System.Drawing.Color.White;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Location = new System.Drawing.Point(385, 326);
            this.btnOk.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(105, 38);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);

            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(3, 326);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 38);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;

            this.btnPaste.BackColor = System.Drawing.Color.White;
            this.btnPaste.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPaste.Location = new System.Drawing.Point(197, 326);
            this.btnPaste.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(88, 38);
            this.btnPaste.TabIndex = 3;
            this.btnPaste.Text = "Paste";
            this.btnPaste.UseVisualStyleBackColor = false;
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);

            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(493, 367);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pnlConditions);
            this.Controls.Add(this.btnPaste);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DDULedConfiguration";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Led Config";
            this.Load += new System.EventHandler(this.DduLedConfiguration_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds one DDULedCondition row per condition. LoadSettings clears and refills it.
        /// </summary>
        private System.Windows.Forms.Panel pnlConditions;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPaste;
        #endregion

    }
}

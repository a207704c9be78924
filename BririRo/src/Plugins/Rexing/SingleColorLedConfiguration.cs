/*
 * Shows one LED's conditions as stacked row controls and lets the user add, edit, reorder, delete
 * and paste them. LoadLedSettings is the single redraw path: every handler changes
 * ledSettings.Conditions or their Order values in place, then calls it to rebuild all rows.
 * LedSettings must be assigned before the form loads, because loading reads its Conditions;
 * ConfigScreen is passed on to each row and each editor dialog. Edits act directly on the assigned
 * settings object, so closing with Cancel leaves them in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;
using static BririRo.Plugins.Rexing.UnitConverter;
using BririRo.ConfigurationSettings.Rexing;

namespace BririRo.Plugins.Rexing
{
    internal class SingleColorLedConfiguration : Form
    {
        /// <summary>
        /// The LED whose Conditions list is edited in place and redrawn by LoadLedSettings.
        /// </summary>
        private RexingAbstractLedSettings ledSettings;
        private RexingConfig configScreen;

        private IContainer components= null;
        private Panel pnlConditions;
        private Button btnNew;
        private Button btnOk;
        private Button btnCancel;
        private Button btnPaste;

        public RexingAbstractLedSettings LedSettings
        {
            get { return this.ledSettings; }
            set { this.ledSettings = value; }
        }
        public RexingConfig ConfigScreen
        {
            get { return this.configScreen; }
            set { this.configScreen = value; }
        }
        /// <summary>
        /// Rows are built on Load rather than here, so the caller can set LedSettings and
        /// ConfigScreen after construction.
        /// </summary>
        public SingleColorLedConfiguration()
        {
            this.InitializeComponent();
            this.Load += new EventHandler(this.LedConfiguration_Load);
        }

        private void LedConfiguration_Load(object sender, EventArgs e)
        {
            this.LoadSettings();
        }

        private void LoadSettings()
        {
            this.LoadLedSettings();
        }

        /// <summary>
        /// Sorts by Order, then renumbers each condition to its position, so orders 2, 5, 9 become
        /// 0, 1, 2. The move handlers depend on this, since they find a neighbour by Order plus or
        /// minus one.
        /// </summary>
        private void LoadLedSettings()
        {
            System.Collections.Generic.IEnumerable<RexingLedConditionSettings> orderedConditions = this.ledSettings.Conditions.OrderBy(c => c.Order);
            System.Collections.Generic.List<RexingLedConditionSettings> list = null;
            if (orderedConditions is System.Collections.Generic.List<RexingLedConditionSettings>)
                list = orderedConditions as System.Collections.Generic.List<RexingLedConditionSettings>;
            else
                list = orderedConditions?.ToList();
            // Old rows are dropped before new ones are built, so no row keeps a stale condition or
            // index.
            this.pnlConditions.Controls.Clear();
            if ((list != null) && (list.Count > 0))
            {
                for (int index = 0; index < list.Count; ++index)
                {
                    RexingLedConditionSettings ledConditionSettings = list[index];
                    ledConditionSettings.Order = index;
                    RexingLedsConditionControl conditionControl = new RexingLedsConditionControl();
                    conditionControl.Condition = ledConditionSettings;
                    // These flags tell each row whether it sits at either end of the list.
                    conditionControl.IsFirstElement = (index == 0);
                    conditionControl.IsLastElement = (index == list.Count - 1);
                    conditionControl.ConfigScreen = ConfigScreen;
                    conditionControl.EditClicked += new EventHandler(this.ledConfiguration_EditClicked);
                    conditionControl.MoveDownClicked += new EventHandler(this.ledConfiguration_MoveDownClicked);
                    conditionControl.MoveUpClicked += new EventHandler(this.ledConfiguration_MoveUpClicked);
                    conditionControl.DeleteClicked += new EventHandler(this.ledConfiguration_DeleteClicked);
                    this.pnlConditions.Controls.Add(conditionControl);
                    conditionControl.Dock = DockStyle.Top;
                }
            }
            this.pnlConditions.AdjustControlsHeight(5);
        }

        private void ledConfiguration_EditClicked(object sender, EventArgs e)
        {
            RexingLedsConditionControl control = (RexingLedsConditionControl)sender;
            SingleColorLedsConditionConfiguration ledConditionConfiguration = new SingleColorLedsConditionConfiguration();
            // The clicked condition is handed to the editor only when both LedSettings and its
            // Conditions are non-null.
            if (this.LedSettings != null && ledSettings.Conditions != null)
                ledConditionConfiguration.Settings = control.Condition;
            ledConditionConfiguration.ConfigScreen = ConfigScreen;
            if (ledConditionConfiguration.ShowDialog(this) != DialogResult.OK)
                return;
            this.LoadLedSettings();
        }

        /// <summary>
        /// Swaps Order values with the next condition, then rebuilds. With three conditions, the
        /// one at Order 1 trades with Order 2; the one at Order 2, equal to Count - 1, is already
        /// last and nothing happens.
        /// </summary>
        private void ledConfiguration_MoveDownClicked(object sender, EventArgs e)
        {
            RexingLedsConditionControl conditionControl = (RexingLedsConditionControl)sender;
            if (conditionControl.Condition.Order >= this.ledSettings.Conditions.Count - 1)
                return;
            int order = conditionControl.Condition.Order;
            RexingLedConditionSettings next = this.ledSettings.Conditions.FirstOrDefault(c => c.Order == order + 1);
            conditionControl.Condition.Order = order + 1;
            if (next != null)
                next.Order = order;
            this.LoadLedSettings();
        }

        /// <summary>
        /// After removal the rebuild renumbers the remaining conditions, so orders stay contiguous
        /// from zero.
        /// </summary>
        private void ledConfiguration_DeleteClicked(object sender, EventArgs e)
        {
            RexingLedsConditionControl conditionControl = (RexingLedsConditionControl)sender;
            if (conditionControl.Condition == null)
                return;
            this.ledSettings.Conditions.Remove(conditionControl.Condition);
            this.LoadLedSettings();
        }

        /// <summary>
        /// Mirror of moving down: the condition at Order 0 stays put, and any other trades Order
        /// with the one just before it.
        /// </summary>
        private void ledConfiguration_MoveUpClicked(object sender, EventArgs e)
        {
            RexingLedsConditionControl conditionControl = (RexingLedsConditionControl)sender;
            if (conditionControl.Condition.Order <= 0)
                return;
            int order = conditionControl.Condition.Order;
            RexingLedConditionSettings previous = this.ledSettings.Conditions.FirstOrDefault(c => c.Order == order - 1);
            conditionControl.Condition.Order = order - 1;
            if (previous != null)
                previous.Order = order;
            this.LoadLedSettings();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            SingleColorLedsConditionConfiguration ledConditionConfiguration = new SingleColorLedsConditionConfiguration();
            // An RGB LED takes RGB conditions.
            ledConditionConfiguration.Settings = this.ledSettings is RexingRgbLedSettings ? new RexingRgbLedConditionSettings() : new RexingLedConditionSettings();
            ledConditionConfiguration.ConfigScreen = ConfigScreen;
            if (ledConditionConfiguration.ShowDialog(this) != DialogResult.OK)
                return;
            // The new condition comes last; the rows are rebuilt after OK.
            ledConditionConfiguration.Settings.Order = this.ledSettings.Conditions.Count;
            this.ledSettings.Conditions.Add(ledConditionConfiguration.Settings);
            this.LoadLedSettings();
        }

        /// <summary>
        /// The conditions were already changed in place; OK only sets the dialog result and closes.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.LedSettings = this.ledSettings;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Pasted conditions keep the Order values they were copied with, and the rebuild sorts
        /// them in among the existing ones. OrderBy is stable, so a pasted condition with Order 0
        /// lands right after the existing Order 0 rather than at the end.
        /// </summary>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            if (!Clipboard.ContainsData(RexingConstants.CLIPBOARD_LED_CONDITIONS_KEY))
            {
                return;
            }
            this.ledSettings.Conditions.AddRange((global::BririRo.ConfigurationSettings.Rexing.RexingLedConditionSettings[])Clipboard.GetData(RexingConstants.CLIPBOARD_LED_CONDITIONS_KEY));
            this.LoadLedSettings();
        }

        /// <summary>
        /// Disposes the designer component container when it exists, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancel has no click handler; its DialogResult property closes the modal dialog. The
        /// fixed border and disabled maximize and minimize boxes keep the layout at its set size.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SingleColorLedConfiguration));
            this.pnlConditions = new Panel();
            this.btnNew = new Button();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.btnPaste = new Button();
            this.SuspendLayout();
            this.pnlConditions.Location = new Point(0, 25);
            this.pnlConditions.Name = "pnlConditions";
            this.pnlConditions.Size = new Size(860, 420);
            this.pnlConditions.TabIndex = 10;
            this.btnNew.FlatStyle = FlatStyle.Flat;
            this.btnNew.Location = new Point(4, 451);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(76, 26);
            this.btnNew.TabIndex = 11;
            this.btnNew.Text = "New condition";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.Location = new Point(724, 451);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(59, 26);
            this.btnOk.TabIndex = 12;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Location = new Point(789, 451);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(63, 26);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnPaste.FlatStyle = FlatStyle.Flat;
            this.btnPaste.Location = new Point(86, 451);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new Size(51, 26);
            this.btnPaste.TabIndex = 19;
            this.btnPaste.Text = "Paste";
            this.btnPaste.UseVisualStyleBackColor = true;
            this.btnPaste.Click += new EventHandler(this.btnPaste_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(51, 51, 51);
            this.ClientSize = new Size(859, 484);
            this.Controls.Add(this.btnPaste);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.pnlConditions);
            this.Font = new Font("Microsoft Sans Serif", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ForeColor = SystemColors.ControlLightLight;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SingleColorLedConfiguration";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Dash LEDs";
            this.ResumeLayout(false);
        }
    }
}

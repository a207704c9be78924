/*
 * A dialog that lists the conditions of one LED as stacked rows and edits that list in place.
 * Assigning LedSettings, or loading the form, rebuilds every row from LedSettings.Settings. Each
 * row handler changes that list and then rebuilds again, so the list holds the state and the rows
 * only show it. New and edit open DDULedConfigurationEdit modally and write its result into
 * condition objects. OK moves the else condition into place and keeps at most 35 entries before
 * hiding.
 */
using System;
using System.Linq;

using System.Windows.Forms;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;

namespace BririRo.Plugins.ZenteVel.DDUMAX
{
    internal partial class DDULedConfiguration : Form
    {
        private DduLedSettings ledSetting;

        /// <summary>
        /// The setter rebuilds the rows at once, so LedSettings must not be null when assigned;
        /// DduConfigScreen should already be set, because each row copies it when it is created.
        /// </summary>
        public DduLedSettings LedSettings
        {
            get => this.ledSetting;
            set
            {
                this.ledSetting = value;
                this.LoadSettings();
            }
        }

        public DDUConfig DduConfigScreen { get; set; }

        public DDULedConfiguration()
        {
            this.InitializeComponent();
        }

        private void DduLedConfiguration_Load(object sender, EventArgs e)
        {
            this.LoadSettings();
        }

        /// <summary>
        /// Removes and recreates all rows between SuspendLayout and ResumeLayout, so the panel lays
        /// them out once. Row i sits at y = i × row height: with 80-pixel rows, i = 2 lands at y =
        /// 160. Each row is 30 pixels narrower than the panel, leaving space for the scroll bar.
        /// </summary>
        private void LoadSettings()
        {
            this.pnlConditions.SuspendLayout();
            this.pnlConditions.Controls.Clear();

            var i = 0;

            foreach (var ledCondition in this.LedSettings.Settings)
            {
                var ddu = new DDULedCondition() { LedIndex = this.LedSettings.LedIndex , Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top) };
                ddu.Width = this.pnlConditions.Width - 30;
                ddu.Location = new System.Drawing.Point(0, i * ddu.Height);
                ddu.Initialize(ledCondition);
                // The first row gets no up button and the last no down button; a single condition
                // shows neither.
                ddu.ShowMoveUpButton = i > 0;
                var settings = this.LedSettings;
                ddu.DduConfigScreen = this.DduConfigScreen;
                ddu.EditClicked += this.ledConfiguration_EditClicked;
                ddu.MoveDownClicked += this.ledConfiguration_MoveDownClicked;
                ddu.DeleteClicked += this.ledConfiguration_DeleteClicked;
                ddu.MoveUpClicked += this.ledConfiguration_MoveUpClicked;
                ddu.ShowMoveDownButton = i < settings.Settings.Count - 1;
                this.pnlConditions.Controls.Add(ddu);

                i++;
            }

            this.pnlConditions.ResumeLayout();
        }

        /// <summary>
        /// The dialog works on the row's own condition object, so a colour chosen in it is already
        /// stored there. SaveSettings copies the other fields back only on OK, and the rows are
        /// rebuilt either way.
        /// </summary>
        private void ledConfiguration_EditClicked(object sender, EventArgs e)
        {
            var ddu = sender as DDULedCondition;

            var edit = new DDULedConfigurationEdit() { LedIndex = this.LedSettings.LedIndex };
            edit.LedCondition = ddu.LedCondition;
            edit.DduConfigScreen = this.DduConfigScreen;
            edit.ShowDialog(this);
            if (edit.DialogResult == DialogResult.OK)
            {
                edit.SaveSettings(ddu.LedCondition);
            }

            this.LoadSettings();
        }

        /// <summary>
        /// Remove and then insert at the old index plus one swaps the entry with the next one:
        /// index 1 of 4 is reinserted at 2. The down button is hidden on the last row, so the
        /// target index stays within the shortened list.
        /// </summary>
        private void ledConfiguration_MoveDownClicked(object sender, EventArgs e)
        {
            var ddu = sender as DDULedCondition;

            int order = this.LedSettings.Settings.IndexOf(ddu.LedCondition);
            this.LedSettings.Settings.Remove(ddu.LedCondition);
            this.LedSettings.Settings.Insert(order + 1, ddu.LedCondition);
            this.LoadSettings();
        }

        private void ledConfiguration_DeleteClicked(object sender, EventArgs e)
        {
            var ddu = sender as DDULedCondition;
            this.LedSettings.Settings.Remove(ddu.LedCondition);
            this.LoadSettings();
        }

        /// <summary>
        /// Reinserting at the old index minus one swaps the entry with the previous one; the up
        /// button is hidden on row 0, so the index never drops below 0.
        /// </summary>
        private void ledConfiguration_MoveUpClicked(object sender, EventArgs e)
        {
            var ddu = sender as DDULedCondition;

            int order = this.LedSettings.Settings.IndexOf(ddu.LedCondition);
            this.LedSettings.Settings.Remove(ddu.LedCondition);
            this.LedSettings.Settings.Insert(order - 1, ddu.LedCondition);
            this.LoadSettings();
        }


        /// <summary>
        /// The draft enables the left side for indices up to 8 and the right side from 9 on:
        /// LedIndex 5 gives left only, LedIndex 12 right only. On OK, the colour, index and side
        /// flags are copied into a fresh object, SaveSettings fills in the rest, and the result is
        /// appended. Cancel adds nothing.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            var dialog = new DDULedConfigurationEdit() { LedIndex = this.LedSettings.LedIndex };
            dialog.LedCondition = new DduLedConditionSettings
            {
                LedIndex = this.LedSettings.LedIndex,
                LeftLedEnabled = this.LedSettings.LedIndex < 9,
                RightLedEnabled = this.LedSettings.LedIndex > 8,
            };

            dialog.DduConfigScreen = this.DduConfigScreen;

            dialog.ShowDialog(this);

            if (dialog.DialogResult == DialogResult.OK)
            {
                var settings = new DduLedConditionSettings
                {
                    LedColor = dialog.LedCondition.LedColor,
                    LedIndex = dialog.LedCondition.LedIndex,
                    LeftLedEnabled = dialog.LedCondition.LeftLedEnabled,
                    RightLedEnabled = dialog.LedCondition.RightLedEnabled,
                };

                dialog.SaveSettings(settings);

                this.LedSettings.Settings.Add(settings);
                this.LoadSettings();
            }
        }

        /// <summary>
        /// otherwisePosition is the largest Position among the conditions, or 0 when the list is
        /// empty. The first condition for which IsTrueElseCondition holds is moved to that list
        /// index if it is not already there: with Positions 0–3 and the else at index 1, it is
        /// reinserted at 3. Then only the first 35 entries are kept, and the form is hidden rather
        /// than closed.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            var otherwisePosition = this.LedSettings.Settings.Select(c => c.Position).DefaultIfEmpty().Max();
            var otherwiseSetting = this.LedSettings.Settings.FirstOrDefault(c => c.IsTrueElseCondition());
            if (!(otherwiseSetting is null))
            {
                if (this.LedSettings.Settings.IndexOf(otherwiseSetting) != otherwisePosition)
                {
                    this.LedSettings.Settings.Remove(otherwiseSetting);
                    this.LedSettings.Settings.Insert(otherwisePosition, otherwiseSetting);
                }
            }

            this.LedSettings.Settings = this.LedSettings.Settings.Take(35).ToList();
            this.Hide();
        }

        /// <summary>
        /// The paste dialog gets only the LED index; on OK the rows are rebuilt from
        /// LedSettings.Settings.
        /// </summary>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            var dialog = new CustomPasteDialog(this.LedSettings.LedIndex);
            dialog.ShowDialog(this);
            if (dialog.DialogResult == DialogResult.OK)
            {
                this.LoadSettings();
            }
        }
    }
}

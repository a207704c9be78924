/*
 * Displays one LED condition as a row of labels and forwards the user's actions on it. Initialize
 * fills the labels and colour swatch from a DduLedConditionSettings and keeps it in LedCondition.
 * Up, Down, Edit and Delete clicks only raise events. Copy and Test act through DduConfigScreen,
 * so the owner must assign that screen, and Test also needs LedIndex and LedCondition set, before
 * those buttons are used. The Test button starts hidden.
 */
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace BririRo.Plugins.ZenteVel.DDU_R
{
    /// <summary>
    /// One row for a single DduLedConditionSettings. Reorder, delete and edit are not handled here;
    /// they are raised as events for the owning DDULedConfiguration.
    /// </summary>
    internal class DDULedCondition : UserControl
    {
        #region Events
        /// <summary>
        /// Each event is raised with this row as sender, and the handlers cast sender back to
        /// DDULedCondition.
        /// </summary>
        public event EventHandler MoveUpClicked;
        public event EventHandler MoveDownClicked;
        public event EventHandler DeleteClicked;
        public event EventHandler EditClicked;
        #endregion

        #region Properties
        /// <summary>
        /// Initialize assigns this. UpdateLed dereferences it, so a Test click before Initialize or
        /// an explicit set throws NullReferenceException; Copy passes on whatever it holds,
        /// including null.
        /// </summary>
        public DduLedConditionSettings LedCondition { get; set; }
        /// <summary>
        /// Not assigned anywhere in this control; both btnCopy_Click and UpdateLed dereference it
        /// without a null check.
        /// </summary>
        public DDUConfig DduConfigScreen { get; set; }
        /// <summary>
        /// The position of the row's LED on the unit, for its Test button.
        /// </summary>
        public byte LedIndex { get; set; }
        #endregion


        #region Fields
        /// <summary>
        /// These keep the requested state. The getters return the field rather than btnUp.Visible
        /// or btnDown.Visible, which read false while the row or its parent is not shown.
        /// </summary>
        private bool showMoveUpButton;
        private bool showMoveDownButton;
        #endregion

        #region Ctor
        /// <summary>
        /// Until Initialize runs, the labels show the designer's placeholder texts.
        /// </summary>
        public DDULedCondition() => this.InitializeComponent();

        #endregion

        #region Properties Show/Hide Buttons
        public bool ShowMoveUpButton
        {
            get => this.showMoveUpButton;
            set
            {
                this.showMoveUpButton = value;
                this.btnUp.Visible = value;
            }
        }
        public bool ShowMoveDownButton
        {
            get => this.showMoveDownButton;
            set
            {
                this.showMoveDownButton = value;
                this.btnDown.Visible = value;
            }
        }
        #endregion

        #region initializes

        /// <summary>
        /// Shows the condition: its data item and comparison, the second one when joined by And or
        /// Or, its colour and blink mode. A condition without comparison (null) always holds.
        /// </summary>
        public void Initialize(DduLedConditionSettings ledConfiguration)
        {
            this.LedCondition = ledConfiguration;
            // A null Condition means the LED is always on, so every label below checks it before
            // dereferencing.
            ConditionPSE condition = ledConfiguration.Condition;
            this.lblData.Text = condition == null ? "Always" : DDUConfig.Describe(condition.DataItem);
            // Joins the described criterion, the value and the unit with single spaces. A null
            // Unit adds nothing to the text, since string concatenation treats null as empty.
            this.lblValue1.Text = condition == null ? "" : DDUConfig.Describe(condition.Criteria1) + " " + condition.CriteriaValue1 + " " + condition.Unit;
            // The second clause shows only when there is a condition and its operator is not None.
            // Otherwise its three labels are set to "", so text from an earlier call does not
            // remain. For example, an And operator shows as "AND".
            bool second = condition != null && condition.LogicOperator != LogicOperatorPSE.None;
            this.lblLogicOp.Text = second ? condition.LogicOperator.ToString().ToUpper() : "";
            this.lblData2.Text = second ? DDUConfig.Describe(condition.DataItem2) : "";
            this.lblValue2.Text = second ? DDUConfig.Describe(condition.Criteria2) + " " + condition.CriteriaValue2 + " " + condition.Unit2 : "";
            // FromArgb with three components gives an opaque colour and throws ArgumentException
            // if any of them is outside 0 to 255.
            this.pnlColor.BackColor = Color.FromArgb(ledConfiguration.Red, ledConfiguration.Green, ledConfiguration.Blue);
            // The enum name is appended as written. A member X shows as "Blinking X", and None
            // shows as "Normal".
            this.lblBlinking.Text = ledConfiguration.Blinking == BlinkingPSE.None ? "Normal" : "Blinking " + ledConfiguration.Blinking;
        }
        #endregion

        #region button
        /// <summary>
        /// Up gets its green hover colour from these handlers, while Down gets the same colour
        /// through FlatAppearance.MouseOverBackColor in the designer code.
        /// </summary>
        private void btnUp_MouseEnter(object sender, EventArgs e) => this.btnUp.BackColor = Color.FromArgb(0, 192, 0);
        private void btnUp_MouseLeave(object sender, EventArgs e) => this.btnUp.BackColor = Control.DefaultBackColor;
        private void btnUp_Click(object sender, EventArgs e)
        {
            // The null check skips raising when no handler is attached, which would otherwise
            // throw NullReferenceException.
            if (this.MoveUpClicked == null)
                return;
            this.MoveUpClicked((object)this, new EventArgs());
        }
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (this.MoveDownClicked == null)
                return;
            this.MoveDownClicked((object)this, new EventArgs());
        }
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (this.EditClicked == null)
                return;
            this.EditClicked((object)this, new EventArgs());
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.DeleteClicked == null)
                return;
            this.DeleteClicked((object)this, new EventArgs());
        }

        /// <summary>
        /// The designer creates this button with Visible = false, so this runs only once something
        /// makes it visible.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e) => this.UpdateLed();
        /// <summary>
        /// Lights the row's LED on the unit in the condition's colour and blink mode.
        /// </summary>
        private void UpdateLed()
        {
            // Sends the settings' colour and blink mode for LedIndex through the owning screen.
            this.DduConfigScreen.SetShiftLightLed(this.LedIndex, Color.FromArgb(this.LedCondition.Red, this.LedCondition.Green, this.LedCondition.Blue), this.LedCondition.Blinking);
        }

        private void DDULedCondition_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Keeps this condition for the Paste of any LED on the page.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            // The stored condition is kept on the screen, not on this row, so it can be pasted
            // elsewhere after this row is gone.
            this.DduConfigScreen.CopiedLedCondition = this.LedCondition;
        }
        #endregion

        #region Components
        /// <summary> 
        /// Clean up resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the ToolTip, which was created with it, so disposing the container
            // also releases the ToolTip.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DDULedCondition));
            this.lblLine = new System.Windows.Forms.Label();
            this.lblValue2 = new System.Windows.Forms.Label();
            this.lblLogicOp = new System.Windows.Forms.Label();
            this.lblData = new System.Windows.Forms.Label();
            this.lblValue1 = new System.Windows.Forms.Label();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.lblLabelBlinking = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblBlinking = new System.Windows.Forms.Label();
            this.lblData2 = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.lblLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.lblLine.Location = new System.Drawing.Point(-1, 57);
            this.lblLine.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(494, 1);
            this.lblLine.TabIndex = 0;

            this.lblValue2.AutoSize = true;
            this.lblValue2.ForeColor = System.Drawing.Color.White;
            this.lblValue2.Location = new System.Drawing.Point(258, 6);
            this.lblValue2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblValue2.Name = "lblValue2";
            this.lblValue2.Size = new System.Drawing.Size(28, 13);
            this.lblValue2.TabIndex = 10;
            this.lblValue2.Text = "100";

            this.lblLogicOp.AutoSize = true;
            this.lblLogicOp.ForeColor = System.Drawing.Color.White;
            this.lblLogicOp.Location = new System.Drawing.Point(238, 6);
            this.lblLogicOp.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLogicOp.Name = "lblLogicOp";
            this.lblLogicOp.Size = new System.Drawing.Size(13, 13);
            this.lblLogicOp.TabIndex = 31;
            this.lblLogicOp.Text = "A";

            this.lblData.AutoSize = true;
            this.lblData.ForeColor = System.Drawing.Color.White;
            this.lblData.Location = new System.Drawing.Point(194, 7);
            this.lblData.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(34, 13);
            this.lblData.TabIndex = 27;
            this.lblData.Text = "Data ";

            this.lblValue1.AutoSize = true;
            this.lblValue1.ForeColor = System.Drawing.Color.White;
            this.lblValue1.Location = new System.Drawing.Point(110, 9);
            this.lblValue1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblValue1.Name = "lblValue1";
            this.lblValue1.Size = new System.Drawing.Size(25, 13);
            this.lblValue1.TabIndex = 30;
            this.lblValue1.Text = "RPM";

            this.pnlColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlColor.Location = new System.Drawing.Point(465, 32);
            this.pnlColor.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(19, 16);
            this.pnlColor.TabIndex = 23;

            this.lblLabelBlinking.AutoSize = true;
            this.lblLabelBlinking.Location = new System.Drawing.Point(191, 27);
            this.lblLabelBlinking.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLabelBlinking.Name = "lblLabelBlinking";
            this.lblLabelBlinking.Size = new System.Drawing.Size(39, 13);
            this.lblLabelBlinking.TabIndex = 28;
            this.lblLabelBlinking.Text = "Mode: ";

            this.lblColor.AutoSize = true;
            this.lblColor.ForeColor = System.Drawing.Color.White;
            this.lblColor.Location = new System.Drawing.Point(376, 34);
            this.lblColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(33, 13);
            this.lblColor.TabIndex = 26;
            this.lblColor.Text = "Color";

            this.btnCopy.BackgroundImage = global::BririRo.Plugins.ZenteVel.DDU_R.Properties.Resources.Copy;
            this.btnCopy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCopy.FlatAppearance.BorderSize = 0;
            this.btnCopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopy.ForeColor = System.Drawing.Color.White;
            this.btnCopy.Location = new System.Drawing.Point(286, 26);
            this.btnCopy.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(24, 23);
            this.btnCopy.TabIndex = 34;
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);

            this.btnUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.btnUp.BackgroundImage = global::BririRo.Plugins.ZenteVel.DDU_R.Properties.Resources.Mini_Up;
            this.btnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUp.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUp.ForeColor = System.Drawing.Color.White;
            this.btnUp.Location = new System.Drawing.Point(312, 32);
            this.btnUp.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(20, 18);
            this.btnUp.TabIndex = 18;
            this.btnUp.UseVisualStyleBackColor = false;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            this.btnUp.MouseEnter += new System.EventHandler(this.btnUp_MouseEnter);
            this.btnUp.MouseLeave += new System.EventHandler(this.btnUp_MouseLeave);

            this.btnDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.btnDown.BackgroundImage = global::BririRo.Plugins.ZenteVel.DDU_R.Properties.Resources.Mini_Down;
            this.btnDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDown.FlatAppearance.BorderSize = 0;
            this.btnDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.btnDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.btnDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDown.ForeColor = System.Drawing.Color.White;
            this.btnDown.Location = new System.Drawing.Point(312, 52);
            this.btnDown.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(20, 18);
            this.btnDown.TabIndex = 18;
            this.btnDown.UseVisualStyleBackColor = false;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);

            this.btnTest.BackgroundImage = global::BririRo.Plugins.ZenteVel.DDU_R.Properties.Resources.Copy;
            this.btnTest.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTest.FlatAppearance.BorderSize = 0;
            this.btnTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTest.ForeColor = System.Drawing.Color.White;
            this.btnTest.Location = new System.Drawing.Point(452, 32);
            this.btnTest.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(13, 15);
            this.btnTest.TabIndex = 35;
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Visible = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);

            this.btnDelete.BackgroundImage = global::BririRo.Plugins.ZenteVel.DDU_R.Properties.Resources.Excluir;
            this.btnDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.ForeColor = System.Drawing.Color.White;
            this.btnDelete.Location = new System.Drawing.Point(355, 6);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(13, 15);
            this.btnDelete.TabIndex = 33;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);

            this.btnEdit.BackgroundImage = global::BririRo.Plugins.ZenteVel.DDU_R.Properties.Resources.Editar;
            this.btnEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEdit.FlatAppearance.BorderSize = 0;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.ForeColor = System.Drawing.Color.White;
            this.btnEdit.Location = new System.Drawing.Point(361, 6);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(13, 15);
            this.btnEdit.TabIndex = 33;
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);

            this.lblBlinking.AutoSize = true;
            this.lblBlinking.ForeColor = System.Drawing.Color.White;
            this.lblBlinking.Location = new System.Drawing.Point(225, 28);
            this.lblBlinking.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBlinking.Name = "lblBlinking";
            this.lblBlinking.Size = new System.Drawing.Size(56, 13);
            this.lblBlinking.TabIndex = 29;
            this.lblBlinking.Text = "Blinking 5";

            this.lblData2.AutoSize = true;
            this.lblData2.ForeColor = System.Drawing.Color.White;
            this.lblData2.Location = new System.Drawing.Point(4, 27);
            this.lblData2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblData2.Name = "lblData2";
            this.lblData2.Size = new System.Drawing.Size(34, 13);
            this.lblData2.TabIndex = 27;
            this.lblData2.Text = "Data ";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.lblValue2);
            this.Controls.Add(this.lblLogicOp);
            this.Controls.Add(this.lblData2);
            this.Controls.Add(this.lblData);
            this.Controls.Add(this.lblValue1);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.pnlColor);
            this.Controls.Add(this.lblLabelBlinking);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.lblBlinking);
            this.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.Name = "DDULedCondition";
            this.Size = new System.Drawing.Size(494, 58);
            this.Load += new System.EventHandler(this.DDULedCondition_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblLine;
        private System.Windows.Forms.Label lblData;
        private System.Windows.Forms.Panel pnlColor;
        private System.Windows.Forms.Label lblLogicOp;
        private System.Windows.Forms.Label lblValue2;
        private System.Windows.Forms.Label lblLabelBlinking;
        private System.Windows.Forms.Label lblBlinking;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblValue1;
        private System.Windows.Forms.Label lblData2;
        private System.Windows.Forms.Button btnCopy;

        #endregion

    }
}

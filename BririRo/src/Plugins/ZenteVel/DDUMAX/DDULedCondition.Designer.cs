namespace BririRo.Plugins.ZenteVel.DDUMAX
{
    partial class DDULedCondition
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblLine = new System.Windows.Forms.Label();
            this.lblData = new System.Windows.Forms.Label();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.lblLogicOp = new System.Windows.Forms.Label();
            this.lblValue2 = new System.Windows.Forms.Label();
            this.lblLabelBlinking = new System.Windows.Forms.Label();
            this.lblBlinking = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblValue1 = new System.Windows.Forms.Label();
            this.lblData2 = new System.Windows.Forms.Label();
            this.btnCopy = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblLine
            // 
            this.lblLine.AutoSize = true;
            this.lblLine.BackColor = System.Drawing.Color.Silver;
            this.lblLine.Location = new System.Drawing.Point(0, 50);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(498, 2);
            this.lblLine.TabIndex = 1000;
            this.lblLine.Text = "_____________________________________________________________________________________________________________";
            // 
            // lblData
            // 
            this.lblData.AutoSize = true;
            this.lblData.Location = new System.Drawing.Point(33, 5);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(121, 20);
            this.lblData.TabIndex = 33;
            this.lblData.Text = "- Not configured -";
            // 
            // pnlColor
            // 
            this.pnlColor.Location = new System.Drawing.Point(182, 5);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(39, 20);
            this.pnlColor.TabIndex = 38;
            // 
            // lblLogicOp
            // 
            this.lblLogicOp.AutoSize = true;
            this.lblLogicOp.Location = new System.Drawing.Point(0, 5);
            this.lblLogicOp.Name = "lblLogicOp";
            this.lblLogicOp.Size = new System.Drawing.Size(24, 20);
            this.lblLogicOp.TabIndex = 40;
            this.lblLogicOp.Text = "IF";
            // 
            // lblValue2
            // 
            this.lblValue2.AutoSize = true;
            this.lblValue2.Location = new System.Drawing.Point(285, 5);
            this.lblValue2.Name = "lblValue2";
            this.lblValue2.Size = new System.Drawing.Size(20, 20);
            this.lblValue2.TabIndex = 45;
            this.lblValue2.Text = "/";
            // 
            // lblLabelBlinking
            // 
            this.lblLabelBlinking.AutoSize = true;
            this.lblLabelBlinking.Location = new System.Drawing.Point(345, 5);
            this.lblLabelBlinking.Name = "lblLabelBlinking";
            this.lblLabelBlinking.Size = new System.Drawing.Size(34, 20);
            this.lblLabelBlinking.TabIndex = 57;
            this.lblLabelBlinking.Text = "AND";
            // 
            // lblBlinking
            // 
            this.lblBlinking.AutoSize = true;
            this.lblBlinking.Location = new System.Drawing.Point(420, 5);
            this.lblBlinking.Name = "lblBlinking";
            this.lblBlinking.Size = new System.Drawing.Size(36, 20);
            this.lblBlinking.TabIndex = 58;
            this.lblBlinking.Text = "Solid";
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(161, 5);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(19, 20);
            this.lblColor.TabIndex = 59;
            this.lblColor.Text = "=>";
            // 
            // btnUp
            // 
            this.btnUp.BackgroundImage = global::BririRo.Properties.Resources.InputPanelIcons_UpArrowChevron;
            this.btnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnUp.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnUp.FlatAppearance.BorderSize = 0;
            this.btnUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUp.Location = new System.Drawing.Point(480, 4);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(20, 20);
            this.btnUp.TabIndex = 60;
            this.toolTip.SetToolTip(this.btnUp, "Move up\r\n");
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            this.btnUp.MouseEnter += new System.EventHandler(this.btnUp_MouseEnter);
            this.btnUp.MouseLeave += new System.EventHandler(this.btnUp_MouseLeave);
            // 
            // btnDown
            // 
            this.btnDown.BackgroundImage = global::BririRo.Properties.Resources.InputPanelIcons_DownArrowChevron;
            this.btnDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnDown.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnDown.FlatAppearance.BorderSize = 0;
            this.btnDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDown.Location = new System.Drawing.Point(503, 4);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(20, 20);
            this.btnDown.TabIndex = 62;
            this.toolTip.SetToolTip(this.btnDown, "Move down\r\n");
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnTest
            // 
            this.btnTest.BackColor = System.Drawing.Color.LightGray;
            this.btnTest.BackgroundImage = global::BririRo.Properties.Resources.Arrow;
            this.btnTest.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTest.FlatAppearance.BorderSize = 0;
            this.btnTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTest.Location = new System.Drawing.Point(525, 2);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(30, 25);
            this.btnTest.TabIndex = 65;
            this.toolTip.SetToolTip(this.btnTest, "Test");
            this.btnTest.UseVisualStyleBackColor = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.LightGray;
            this.btnDelete.BackgroundImage = global::BririRo.Properties.Resources.Delete;
            this.btnDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDelete.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Location = new System.Drawing.Point(623, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(30, 25);
            this.btnDelete.TabIndex = 64;
            this.toolTip.SetToolTip(this.btnDelete, "Delete");
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.Color.LightGray;
            this.btnEdit.BackgroundImage = global::BririRo.Properties.Resources.Edit;
            this.btnEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEdit.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnEdit.FlatAppearance.BorderSize = 0;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.Location = new System.Drawing.Point(661, 2);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(30, 25);
            this.btnEdit.TabIndex = 61;
            this.toolTip.SetToolTip(this.btnEdit, "Edit");
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // lblValue1
            // 
            this.lblValue1.Location = new System.Drawing.Point(227, 5);
            this.lblValue1.Name = "lblValue1";
            this.lblValue1.Size = new System.Drawing.Size(56, 20);
            this.lblValue1.TabIndex = 66;
            this.lblValue1.Text = "< 14 ms";
            this.lblValue1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblData2
            // 
            this.lblData2.AutoSize = true;
            this.lblData2.Location = new System.Drawing.Point(307, 5);
            this.lblData2.Name = "lblData2";
            this.lblData2.Size = new System.Drawing.Size(31, 20);
            this.lblData2.TabIndex = 67;
            this.lblData2.Text = "IP/s";
            // 
            // btnCopy
            // 
            this.btnCopy.BackColor = System.Drawing.Color.LightGray;
            this.btnCopy.BackgroundImage = global::BririRo.Properties.Resources.Copy;
            this.btnCopy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnCopy.FlatAppearance.BorderSize = 0;
            this.btnCopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopy.Location = new System.Drawing.Point(699, 2);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(30, 25);
            this.btnCopy.TabIndex = 68;
            this.btnCopy.UseVisualStyleBackColor = false;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // DDULedCondition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.lblData2);
            this.Controls.Add(this.lblValue1);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.lblBlinking);
            this.Controls.Add(this.lblLabelBlinking);
            this.Controls.Add(this.lblValue2);
            this.Controls.Add(this.lblLogicOp);
            this.Controls.Add(this.pnlColor);
            this.Controls.Add(this.lblData);
            this.Controls.Add(this.lblLine);
            this.Name = "DDULedCondition";
            this.Size = new System.Drawing.Size(556, 80);
            this.Load += new System.EventHandler(this.DDULedCondition_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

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
    }
}

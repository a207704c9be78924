/*
 * Shows one LED condition as a 550×64 row, with a colour swatch and one or two text lines filled
 * by Initialize. The Up, Down, Edit and Delete buttons only raise events, and the owning form acts
 * on them. Test asks the DDUConfig screen to evaluate the condition and shows the colour and blink
 * state it returns. Copy puts the condition on that screen's LED clipboard. LedCondition must be
 * set before the control loads, and DduConfigScreen before Test or Copy is clicked, because Load,
 * Test and Copy read them directly.
 */
using BririRo.ConfigurationSettings.DDU;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BririRo.Plugins.DDU
{
  internal class DDULedCondition : UserControl
  {
    /// <summary>
    /// The four events carry no data: handlers cast the sender back to this control and read its
    /// LedCondition to learn which condition was acted on.
    /// </summary>
    public event EventHandler MoveUpClicked;
    public event EventHandler MoveDownClicked;
    public event EventHandler DeleteClicked;
    public event EventHandler EditClicked;
    private CalriDorDduLedConditionSettings ledCondition;
    private DDUConfig dduConfigScreen;
    private byte ledIndex;
    /// <summary>
    /// Backs the Alternate property only; as a private field it hides, and never changes, the
    /// Enabled property inherited from Control.
    /// </summary>
    private bool Enabled;
    private bool showMoveUpButton;
    private bool showMoveDownButton;

    private IContainer components;
    private Label lblLine;
    private Label lblData;
    private Panel pnlColor;
    private Label lblLogicOp;
    private Label lblValue2;
    private Label lblLabelBlinking;
    private Label lblBlinking;
    private Label lblColor;
    private Button btnUp;
    private Button btnDown;
    private Button btnTest;
    private Button btnDelete;
    private Button btnEdit;
    private ToolTip toolTip;
    private Label lblValue1;
    private Label lblData2;
    private Button btnCopy;

    public DDULedCondition()
    {
      InitializeComponent();
      // Alternate stays false until the owning form copies the condition's own Alternate flag into
      // it.
      Enabled = false;
    }

    public CalriDorDduLedConditionSettings LedCondition
    {
      get { return this.ledCondition; }
      set { this.ledCondition = value; }
    }

    public DDUConfig DduConfigScreen
    {
      get { return this.dduConfigScreen; }
      set { this.dduConfigScreen = value; }
    }

    public byte LedIndex
    {
      get { return this.ledIndex; }
      set { this.ledIndex = value; }
    }

    public bool Alternate
    {
      get { return Enabled; }
      set { Enabled = value; }
    }

    /// <summary>
    /// Setting either flag shows or hides its button at once; the owning form clears them after
    /// Initialize for rows at the edges of a group.
    /// </summary>
    public bool ShowMoveUpButton
    {
      get { return showMoveUpButton; }
      set { showMoveUpButton = value; btnUp.Visible = showMoveUpButton; }
    }

    public bool ShowMoveDownButton
    {
      get { return showMoveDownButton; }
      set { showMoveDownButton = value; btnDown.Visible = showMoveDownButton; }
    }

    /// <summary>
    /// Keeps the given settings for the buttons to use and fills the labels from them. Pieces are
    /// joined with single spaces, so "Speed", "&gt;", "100" with units "km/h" give "Speed &gt; 100
    /// km/h"; null Units leave only a trailing space.
    /// </summary>
    public void Initialize(CalriDorDduLedConditionSettings ledConfiguration)
    {
      LedCondition = ledConfiguration;
      // Load config settings.
      lblColor.BackColor = Color.FromArgb((int)LedCondition.LedColor.r, (int)LedCondition.LedColor.g, (int)LedCondition.LedColor.b);
      // Two lines appear only in LogicOp mode with a second data item; otherwise everything, units
      // included, goes on lblData, and the logic and blink labels are emptied.
      if ((LedCondition.Mode == "LogicOp") && (LedCondition.DataItem2 != null))
      {
        // Same item (blinking)
        if (LedCondition.DataItem1 == LedCondition.DataItem2)
        {
          // When both clauses test the same item, the second line omits the item label and the row
          // is marked as blinking.
          lblData.Text = LedCondition.DataItemLabel1 + " " + LedCondition.CriteriaLabel1 + " " + LedCondition.ValueLabel1;
          lblData2.Text = LedCondition.CriteriaLabel2 + " " + LedCondition.ValueLabel2 + " " + (LedCondition.Units == null ? "" : LedCondition.Units);
          lblLogicOp.Text = LedCondition.LogicOp;
          lblBlinking.Text = "Blinking";
          lblLabelBlinking.Visible = true;
          lblData2.Visible = true;
        }
        // Different item.
        else
        {
          lblData.Text = LedCondition.DataItemLabel1 + " " + LedCondition.CriteriaLabel1 + " " + LedCondition.ValueLabel1;
          lblData2.Text = LedCondition.DataItemLabel2 + " " + LedCondition.CriteriaLabel2 + " " + LedCondition.ValueLabel2 + " " + (LedCondition.Units == null ? "" : LedCondition.Units);
          lblLogicOp.Text = LedCondition.LogicOp;
          lblBlinking.Text = "";
          lblLabelBlinking.Visible = false;
          lblData2.Visible = true;
        }
      }
      else
      {
        lblData.Text = LedCondition.DataItemLabel1 + " " + LedCondition.CriteriaLabel1 + " " + LedCondition.ValueLabel1 + " " + (LedCondition.Units == null ? "" : LedCondition.Units);
        lblLogicOp.Text = "";
        lblBlinking.Text = "";
        lblLabelBlinking.Visible = false;
        lblData2.Visible = false;
      }
    }

    private void btnUp_MouseEnter(object sender, EventArgs e)
    {
      toolTip.SetToolTip(btnUp, "Move the condition up");
    }

    private void btnUp_MouseLeave(object sender, EventArgs e)
    {
      toolTip.Hide(btnUp);
    }

    private void btnUp_Click(object sender, EventArgs e)
    {
      MoveUpClicked?.Invoke(this, EventArgs.Empty);
    }

    private void btnDown_Click(object sender, EventArgs e)
    {
      MoveDownClicked?.Invoke(this, EventArgs.Empty);
    }

    private void btnEdit_Click(object sender, EventArgs e)
    {
      EditClicked?.Invoke(this, EventArgs.Empty);
    }

    private void btnDelete_Click(object sender, EventArgs e)
    {
      DeleteClicked?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Shows white and "Off" first, so the row is reset even when UpdateLed leaves the blink label
    /// as it is.
    /// </summary>
    private void btnTest_Click(object sender, EventArgs e)
    {
      lblColor.BackColor = Color.White;
      lblBlinking.Text = "Off";
      UpdateLed();
    }

    /// <summary>
    /// CheckLedCondition returns the colour to show and a blink state; an Item2 of 1 reads as "On"
    /// and any other value as "Off". The blink label changes only for a LogicOp condition whose two
    /// data items are equal.
    /// </summary>
    private void UpdateLed()
    {
      (Color, byte) LedStatus = DduConfigScreen.CheckLedCondition(LedCondition);
      lblColor.BackColor = LedStatus.Item1;
      if (LedCondition.Mode == "LogicOp")
      {
        if (LedCondition.DataItem1 == LedCondition.DataItem2)
        {
          if (LedStatus.Item2 == (byte)1)
            lblBlinking.Text = "On";
          else
            lblBlinking.Text = "Off";
        }
      }
    }

    /// <summary>
    /// Sets the swatch from LedColor again when the control first loads, so Initialize must already
    /// have set LedCondition.
    /// </summary>
    private void DDULedCondition_Load(object sender, EventArgs e)
    {
      lblColor.BackColor = Color.FromArgb((int)LedCondition.LedColor.r, (int)LedCondition.LedColor.g, (int)LedCondition.LedColor.b);
    }

    /// <summary>
    /// Replaces the screen's clipboard with a new holder for this row's condition; Paste in the LED
    /// configuration dialog reads it from there.
    /// </summary>
    private void btnCopy_Click(object sender, EventArgs e)
    {
      DduClipBoard dduClipBoard = new DduClipBoard();
      dduClipBoard.Condition = ledCondition;
      this.DduConfigScreen.DduLedClipBoard = dduClipBoard;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the row: the swatch at left, text lines at y 8, 24 and 40, a 3D separator line at y
    /// 60, and a 3×2 grid of 52-pixel buttons from x 380. The 64-pixel height is what the owning
    /// form uses to stack rows.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      lblLine = new Label();
      lblData = new Label();
      pnlColor = new Panel();
      lblColor = new Label();
      lblLogicOp = new Label();
      lblValue2 = new Label();
      lblLabelBlinking = new Label();
      lblBlinking = new Label();
      btnUp = new Button();
      btnDown = new Button();
      btnTest = new Button();
      btnDelete = new Button();
      btnEdit = new Button();
      toolTip = new ToolTip(components);
      lblValue1 = new Label();
      lblData2 = new Label();
      btnCopy = new Button();
      pnlColor.SuspendLayout();
      SuspendLayout();

      lblLine.BorderStyle = BorderStyle.Fixed3D;
      lblLine.Location = new Point(0, 60);
      lblLine.Name = "lblLine";
      lblLine.Size = new Size(550, 2);

      lblData.AutoSize = true;
      lblData.Location = new Point(40, 8);
      lblData.Name = "lblData";
      lblData.Size = new Size(0, 13);

      lblColor.Dock = DockStyle.Fill;
      lblColor.Location = new Point(0, 0);
      lblColor.Name = "lblColor";
      lblColor.Size = new Size(24, 24);

      pnlColor.Controls.Add(lblColor);
      pnlColor.Location = new Point(8, 8);
      pnlColor.Name = "pnlColor";
      pnlColor.Size = new Size(24, 24);

      lblLogicOp.AutoSize = true;
      lblLogicOp.Location = new Point(40, 24);
      lblLogicOp.Name = "lblLogicOp";
      lblLogicOp.Size = new Size(0, 13);

      lblData2.AutoSize = true;
      lblData2.Location = new Point(40, 40);
      lblData2.Name = "lblData2";
      lblData2.Size = new Size(0, 13);

      lblValue1.AutoSize = true;
      lblValue1.Location = new Point(260, 8);
      lblValue1.Name = "lblValue1";
      lblValue1.Size = new Size(0, 13);

      lblValue2.AutoSize = true;
      lblValue2.Location = new Point(260, 40);
      lblValue2.Name = "lblValue2";
      lblValue2.Size = new Size(0, 13);

      lblLabelBlinking.AutoSize = true;
      lblLabelBlinking.Location = new Point(260, 24);
      lblLabelBlinking.Name = "lblLabelBlinking";
      lblLabelBlinking.Size = new Size(48, 13);
      lblLabelBlinking.Text = "Blinking:";

      lblBlinking.AutoSize = true;
      lblBlinking.Location = new Point(312, 24);
      lblBlinking.Name = "lblBlinking";
      lblBlinking.Size = new Size(0, 13);

      btnUp.Location = new Point(380, 4);
      btnUp.Name = "btnUp";
      btnUp.Size = new Size(52, 23);
      btnUp.Text = "Up";
      btnUp.UseVisualStyleBackColor = true;
      btnUp.Click += new EventHandler(btnUp_Click);
      btnUp.MouseEnter += new EventHandler(btnUp_MouseEnter);
      btnUp.MouseLeave += new EventHandler(btnUp_MouseLeave);

      btnDown.Location = new Point(380, 32);
      btnDown.Name = "btnDown";
      btnDown.Size = new Size(52, 23);
      btnDown.Text = "Down";
      btnDown.UseVisualStyleBackColor = true;
      btnDown.Click += new EventHandler(btnDown_Click);

      btnEdit.Location = new Point(436, 4);
      btnEdit.Name = "btnEdit";
      btnEdit.Size = new Size(52, 23);
      btnEdit.Text = "Edit";
      btnEdit.UseVisualStyleBackColor = true;
      btnEdit.Click += new EventHandler(btnEdit_Click);

      btnDelete.Location = new Point(436, 32);
      btnDelete.Name = "btnDelete";
      btnDelete.Size = new Size(52, 23);
      btnDelete.Text = "Delete";
      btnDelete.UseVisualStyleBackColor = true;
      btnDelete.Click += new EventHandler(btnDelete_Click);

      btnTest.Location = new Point(492, 4);
      btnTest.Name = "btnTest";
      btnTest.Size = new Size(52, 23);
      btnTest.Text = "Test";
      btnTest.UseVisualStyleBackColor = true;
      btnTest.Click += new EventHandler(btnTest_Click);

      btnCopy.Location = new Point(492, 32);
      btnCopy.Name = "btnCopy";
      btnCopy.Size = new Size(52, 23);
      btnCopy.Text = "Copy";
      btnCopy.UseVisualStyleBackColor = true;
      btnCopy.Click += new EventHandler(btnCopy_Click);

      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(btnCopy);
      Controls.Add(lblData2);
      Controls.Add(lblValue1);
      Controls.Add(btnEdit);
      Controls.Add(btnDelete);
      Controls.Add(btnTest);
      Controls.Add(btnDown);
      Controls.Add(btnUp);
      Controls.Add(lblBlinking);
      Controls.Add(lblLabelBlinking);
      Controls.Add(lblValue2);
      Controls.Add(lblLogicOp);
      Controls.Add(pnlColor);
      Controls.Add(lblData);
      Controls.Add(lblLine);
      Name = "DDULedCondition";
      Size = new Size(550, 64);
      Load += new EventHandler(DDULedCondition_Load);
      pnlColor.ResumeLayout(false);
      ResumeLayout(false);
      PerformLayout();
    }
  }
}

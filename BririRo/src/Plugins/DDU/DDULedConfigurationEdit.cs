/*
 * Edits one LED condition in a modal dialog. The caller sets LedIndex, DduConfigScreen and
 * LedCondition before showing it, because the Load handler reads all three to build the filtered
 * data lists and restore the selections. Changing the data items, the logic operator or the
 * blinking choice, or picking a colour, calls UpdateLed. UpdateLed asks
 * DduConfigScreen.CheckLedCondition for a colour and paints the swatch with it. After OK the owner
 * passes a settings object to SaveSettings, which copies the control values into it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.DDU;
using System.Linq;

namespace BririRo.Plugins.DDU
{
  /// <summary>
  /// Edits one condition. Load fills the controls from LedCondition; nothing is written back until
  /// the owner calls SaveSettings after OK.
  /// </summary>
  internal class DDULedConfigurationEdit : Form
  {
    /// <summary>
    /// Load reads this object and UpdateLed evaluates it. SaveSettings writes only to its argument,
    /// so this object changes only when the caller passes it there.
    /// </summary>
    private CalriDorDduLedConditionSettings ledCondition;
    /// <summary>
    /// Chooses how Load filters the data items. Values above 4 also index
    /// DduConfiguration.LedSettings.
    /// </summary>
    private byte ledIndex;
    private DDUConfig dduConfigScreen;
    private bool updateLed;

    private IContainer components;
    private Label label1;
    private ComboBox cmbData;
    private Label lblIs;
    private ComboBox cmbCriteria1;
    private NumericUpDown numCriteriaValue1;
    private ComboBox cmbUnits;
    private ComboBox cmbCriteria2;
    private NumericUpDown numCriteriaValue2;
    private ComboBox cmbLogicOp;
    private Button btnOk;
    private Button btnCancel;
    private Label lblColor;
    private Panel pnlColor;
    private Label lblBlinking;
    private ComboBox cmbBlinking;
    private ComboBox cmbData2;
    private Label lblIs2;
    private ComboBox cmbUnits2;

    public CalriDorDduLedConditionSettings LedCondition
    {
      get { return ledCondition; }
      set { ledCondition = value; }
    }

    public byte LedIndex
    {
      get { return ledIndex; }
      set { ledIndex = value; }
    }

    public DDUConfig DduConfigScreen
    {
      get { return dduConfigScreen; }
      set { this.dduConfigScreen = value; }
    }

    public DDULedConfigurationEdit()
    {
      InitializeComponent();
      updateLed = false;
    }

    private DataItemDDU SelectedDataItem(ComboBox cmb)
    {
      // Null when nothing is selected.
      return (DataItemDDU)cmb.SelectedItem;
    }

    /// <summary>
    /// Returns the enum names of the item's units type in declaration order. dataItem must not be
    /// null, so cmbData needs a selection before Load calls this.
    /// </summary>
    private static IEnumerable<string> GetDataItemUnits(DataItemDDU dataItem)
    {
      return Enum.GetNames(dataItem.Unit.GetUnitsType());
    }

    /// <summary>
    /// Matches by ToString. When the item's text is numeric the match is numeric, so every entry
    /// checked before the match must parse as an int or int.Parse throws. Returns -1 when absent,
    /// which clears the selection.
    /// </summary>
    private int SelectedDataItemIndex(ComboBox comboBox, DataItemDDU data)
    {
      var list = comboBox.Items;
      int result = 0;
      var length = list.Count;
      while (result < length)
      {
        // Here a numeric match compares parsed values. With data text "7", an item whose text is
        // "07" matches, because both parse to 7.
        if (int.TryParse(data.ToString(), out _))
        {
          if (int.Parse(list[result].ToString()) == int.Parse(data.ToString()))
            return result;
        }
        else
        {
          if (list[result].ToString() == data.ToString())
            return result;
        }

        result++;
      }

      return -1;
    }

    private void DDULedConfigurationEdit_Load(object sender, EventArgs e)
    {
      // Index 0, the empty entry, means one clause. ShowOrHideControls and SaveSettings both test
      // the index against 0.
      cmbLogicOp.Items.AddRange(new object[]
        {
          "",
          "AND",
          "OR"
        });
      // The list shows each item's DataItemId but keeps the DataItemDDU objects, which
      // SelectedDataItem casts back.
      cmbData.DisplayMember = nameof(DataItemDDU.DataItemId);

      // For ledIndex above 4, offers items whose compatible-LED entries contain the Id of
      // LedSettings[ledIndex - 5], so ledIndex 6 uses LedSettings[1]. Otherwise offers items
      // listing the letter ledIndex + 65, where 0 gives "A".
      var items = DDUTranslation.DataItems.Where(i => this.ledIndex > 4 ? i.CompatibleLeds.Any(l => l.Contains(DduConfigScreen.DduConfiguration.LedSettings[this.ledIndex - 5].Id)) : i.CompatibleLeds.Contains(Convert.ToChar(this.ledIndex + 65).ToString())).ToArray();
      foreach (var _DataItems in items)
      {
        cmbData.DisplayMember = "DataItemId";
        cmbData.ValueMember = "DataItemDDU";
        cmbData.Items.Add(_DataItems);
      }

      cmbData2.DisplayMember = nameof(DataItemDDU.DataItemId);
      // Both pickers get the same filtered array, so an item has the same index in each.
      foreach (var _DataItems in items)
      {
        cmbData2.DisplayMember = "DataItemId";
        cmbData2.ValueMember = "DataItemDDU";
        cmbData2.Items.Add(_DataItems);
      }

      // Underscores in the enum names show as spaces, so a name A_B is listed as "A B". The stored
      // CriteriaLabel values must use this spaced text for FindStringExact to find them.
      foreach (var criteria in Enum.GetValues(typeof(CriteriaDDU)))
      {
        cmbCriteria1.Items.Add(criteria.ToString().Replace("_", " "));
        cmbCriteria2.Items.Add(criteria.ToString().Replace("_", " "));
      }

      // Index 0 means no blinking. SaveSettings maps the other two entries back to stored text.
      cmbBlinking.Items.Add("");
      cmbBlinking.Items.Add("Condition 1");
      cmbBlinking.Items.Add("Condition 2");

      // A label not in the list gives -1 and leaves no selection.
      cmbCriteria1.SelectedIndex = cmbCriteria1.FindStringExact(LedCondition.CriteriaLabel1);
      cmbCriteria2.SelectedIndex = cmbCriteria2.FindStringExact(LedCondition.CriteriaLabel2);
      // A change of index here raises cmbData_SelectedIndexChanged and so UpdateLed.
      // DduConfigScreen must therefore be set first, and the same holds for cmbData2, cmbLogicOp
      // and cmbBlinking below.
      cmbData.SelectedIndex = SelectedDataItemIndex(cmbData, LedCondition.DataItem1);
      // With no second item, the second picker starts on the first item.
      cmbData2.SelectedIndex = SelectedDataItemIndex(cmbData2, LedCondition.DataItem2 == null ? LedCondition.DataItem1 : LedCondition.DataItem2);

      // "Percentage" is shown as "%", and SaveSettings stores the shown text.
      var units = GetDataItemUnits(SelectedDataItem(cmbData)).Select(u => u == "Percentage" ? "%" : u).ToList();

      units.Insert(0, "");
      // After the leading empty entry, the last unit name is dropped unless the type is
      // TransmissionGears: names a, b, c give "", a, b.
      cmbUnits.DataSource = units.GetRange(0, units.Count - ((SelectedDataItem(cmbData).Unit.GetUnitsType() != typeof(TransmissionGears)) ? 1 : 0));

      // A null or empty Units selects the leading "" entry. A stored unit missing from the list
      // gives -1 and no selection.
      cmbUnits.SelectedIndex = Array.IndexOf(cmbUnits.Items.Cast<string>().ToArray(), string.IsNullOrEmpty(LedCondition.Units) ? "" : LedCondition.Units);

      // The second units list is also built from the cmbData selection and preselected with the
      // same stored Units.
      units = GetDataItemUnits(SelectedDataItem(cmbData)).Select(u => u == "Percentage" ? "%" : u).ToList();

      units.Insert(0, "");
      cmbUnits2.DataSource = units.GetRange(0, units.Count - ((SelectedDataItem(cmbData)).Unit.GetUnitsType() != typeof(TransmissionGears) ? 1 : 0));

      cmbUnits2.SelectedIndex = Array.IndexOf(cmbUnits2.Items.Cast<string>().ToArray(), string.IsNullOrEmpty(LedCondition.Units) ? "" : LedCondition.Units);

      // A stored "AND" or "OR" picks index 1 or 2, and its change handler shows the second clause.
      cmbLogicOp.SelectedIndex = cmbLogicOp.FindStringExact(LedCondition.LogicOp);
      // Stored as "Condition1" and shown as "Condition 1". Any non-empty value other than
      // "Condition1" selects Condition 2.
      cmbBlinking.SelectedIndex = string.IsNullOrEmpty(LedCondition.BlinkingCondition) ? 0 : (LedCondition.BlinkingCondition == "Condition1" ? 1 : 2);

      // Called directly so that visibility matches the selection even when no change event was
      // raised above, such as when LogicOp matches nothing and the index stays -1.
      ShowOrHideControls();
      // The selections above fire handlers that paint an evaluated colour, so the stored colour is
      // set after them.
      pnlColor.BackColor = Color.FromArgb((int)LedCondition.LedColor.r, (int)LedCondition.LedColor.g, (int)LedCondition.LedColor.b);
      // Minus signs are stripped because the range is 0 to 100000. A value outside it throws, as
      // does text Convert.ToDecimal can't parse in the current culture.
      numCriteriaValue1.Value = Convert.ToDecimal(LedCondition.ValueLabel1.Replace("-", ""));
      // A condition with no second value, as a single-clause one, starts the second box at 0.
      numCriteriaValue2.Value = Convert.ToDecimal((LedCondition.ValueLabel2 ?? "0").Replace("-", ""));

    }
    /// <summary>
    /// Writes the controls into settings. With a second clause, Units is overwritten from the
    /// second units list; without one, the second clause is cleared and Mode becomes "Simple".
    /// </summary>
    public void SaveSettings(CalriDorDduLedConditionSettings settings)
    {
      settings.LedColor = (pnlColor.BackColor.R, pnlColor.BackColor.G, pnlColor.BackColor.B);

      settings.DataItem1 = SelectedDataItem(cmbData);
      // Each SelectedItem read in this method needs a selection. A list left at -1 makes ToString
      // fail on null.
      settings.CriteriaLabel1 = cmbCriteria1.SelectedItem.ToString();
      settings.ValueLabel1 = numCriteriaValue1.Value.ToString();
      settings.Units = cmbUnits.SelectedItem.ToString();

      // Index 0 is the empty entry, meaning no second clause.
      if (cmbLogicOp.SelectedIndex > 0)
      {
        string blinking;
        if (cmbBlinking.SelectedIndex != 0)
          blinking = cmbBlinking.SelectedItem.ToString() == "Condition 1" ? "Condition1" : "Condition2";
        else
          blinking = "";

        settings.DataItem2 = SelectedDataItem(cmbData2);
        settings.CriteriaLabel2 = cmbCriteria2.SelectedItem.ToString();
        settings.ValueLabel2 = numCriteriaValue2.Value.ToString();
        settings.Units = cmbUnits2.SelectedItem.ToString();
        settings.LogicOp = cmbLogicOp.SelectedItem.ToString();
        settings.BlinkingCondition = blinking;
        settings.Mode = "LogicOp";
      }
      else
      {
        settings.DataItem2 = null;
        settings.CriteriaLabel2 = null;
        settings.ValueLabel2 = null;
        settings.LogicOp = null;
        // Set to an empty string rather than null, which Load's IsNullOrEmpty test reads as no
        // blinking.
        settings.BlinkingCondition = "";
        settings.Mode = "Simple";
      }
    }
    private void cmbLogicOp_SelectedIndexChanged(object sender, EventArgs e)
    {
      ShowOrHideControls();
      UpdateLed();
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      // Setting DialogResult closes the modal form. Saving is left to the owner.
      DialogResult = DialogResult.OK;
    }

    private void pnlColor_MouseEnter(object sender, EventArgs e)
    {
      pnlColor.BorderStyle = BorderStyle.FixedSingle;
      pnlColor.Cursor = Cursors.Hand;
    }

    private void pnlColor_MouseLeave(object sender, EventArgs e)
    {
      pnlColor.BorderStyle = BorderStyle.None;
      pnlColor.Cursor = Cursors.Default;
    }

    private void pnlColor_MouseClick(object sender, MouseEventArgs e)
    {
      ColorDialog ld = new ColorDialog();
      if (ld.ShowDialog() == DialogResult.OK)
      {
        pnlColor.BackColor = ld.Color;
        // UpdateLed runs after the pick, so the colour CheckLedCondition returns can replace the
        // one just chosen.
        UpdateLed();
      }
    }

    /// <summary>
    /// Evaluates LedCondition as loaded, not the current control values, because the controls reach
    /// settings only through SaveSettings. The byte half of the returned tuple is ignored.
    /// </summary>
    private void UpdateLed()
    {
      (Color, byte) LedStatus = DduConfigScreen.CheckLedCondition(LedCondition);

      // The colour from CheckLedCondition replaces the panel colour, and SaveSettings stores
      // whatever the panel shows.
      pnlColor.BackColor = LedStatus.Item1;
    }

    private void ShowOrHideControls()
    {
      // Only index 0 hides the second clause; with no selection (-1) it stays visible.
      if (cmbLogicOp.SelectedIndex == 0)
      {
        cmbData2.Visible = false;
        cmbCriteria2.Visible = false;
        numCriteriaValue2.Visible = false;
        lblIs2.Visible = false;
        lblBlinking.Visible = false;
        cmbBlinking.Visible = false;
        cmbData2.Visible = false;
        cmbUnits2.Visible = false;
      }
      else
      {
        cmbData2.Visible = true;
        cmbCriteria2.Visible = true;
        numCriteriaValue2.Visible = true;
        cmbLogicOp.Visible = true;
        lblIs2.Visible = true;
        lblBlinking.Visible = true;
        cmbBlinking.Visible = true;
        cmbData2.Visible = true;
        cmbUnits2.Visible = true;
      }
    }

    private void cmbBlinking_SelectedIndexChanged(object sender, EventArgs e)
    {

      UpdateLed();
    }

    /// <summary>
    /// Only changes to the data items, the logic operator and blinking reevaluate the colour. Edits
    /// to criteria, values and units leave the swatch as it is.
    /// </summary>
    private void cmbData_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateLed();
    }

    private void cmbData2_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateLed();
    }

    /// <summary>
    /// InitializeComponent does not assign components, so here only base.Dispose does any work.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates, places and wires the controls. Load is attached last, so the lists fill when the
    /// form first shows. The Cancel button and CancelButton both give Cancel, so Esc closes without
    /// saving.
    /// </summary>
    private void InitializeComponent()
    {
      label1 = new Label();
      cmbData = new ComboBox();
      lblIs = new Label();
      cmbCriteria1 = new ComboBox();
      numCriteriaValue1 = new NumericUpDown();
      cmbUnits = new ComboBox();
      cmbCriteria2 = new ComboBox();
      numCriteriaValue2 = new NumericUpDown();
      cmbLogicOp = new ComboBox();
      btnOk = new Button();
      btnCancel = new Button();
      lblColor = new Label();
      pnlColor = new Panel();
      lblBlinking = new Label();
      cmbBlinking = new ComboBox();
      cmbData2 = new ComboBox();
      lblIs2 = new Label();
      cmbUnits2 = new ComboBox();
      SuspendLayout();

      label1.AutoSize = true;
      label1.Location = new Point(12, 15);
      label1.Name = "label1";
      label1.Size = new Size(30, 13);
      label1.Text = "Data";

      cmbData.DropDownStyle = ComboBoxStyle.DropDownList;
      cmbData.Location = new Point(60, 12);
      cmbData.Name = "cmbData";
      cmbData.Size = new Size(180, 21);
      cmbData.SelectedIndexChanged += new EventHandler(cmbData_SelectedIndexChanged);

      lblIs.AutoSize = true;
      lblIs.Location = new Point(248, 15);
      lblIs.Name = "lblIs";
      lblIs.Size = new Size(13, 13);
      lblIs.Text = "is";

      cmbCriteria1.DropDownStyle = ComboBoxStyle.DropDownList;
      cmbCriteria1.Location = new Point(268, 12);
      cmbCriteria1.Name = "cmbCriteria1";
      cmbCriteria1.Size = new Size(130, 21);

      numCriteriaValue1.Location = new Point(406, 12);
      numCriteriaValue1.Maximum = new decimal(100000);
      numCriteriaValue1.Name = "numCriteriaValue1";
      numCriteriaValue1.Size = new Size(80, 20);

      cmbUnits.DropDownStyle = ComboBoxStyle.DropDownList;
      cmbUnits.Location = new Point(494, 12);
      cmbUnits.Name = "cmbUnits";
      cmbUnits.Size = new Size(86, 21);

      cmbLogicOp.DropDownStyle = ComboBoxStyle.DropDownList;
      cmbLogicOp.Location = new Point(60, 44);
      cmbLogicOp.Name = "cmbLogicOp";
      cmbLogicOp.Size = new Size(80, 21);
      cmbLogicOp.SelectedIndexChanged += new EventHandler(cmbLogicOp_SelectedIndexChanged);

      cmbData2.DropDownStyle = ComboBoxStyle.DropDownList;
      cmbData2.Location = new Point(60, 76);
      cmbData2.Name = "cmbData2";
      cmbData2.Size = new Size(180, 21);
      cmbData2.SelectedIndexChanged += new EventHandler(cmbData2_SelectedIndexChanged);

      lblIs2.AutoSize = true;
      lblIs2.Location = new Point(248, 79);
      lblIs2.Name = "lblIs2";
      lblIs2.Size = new Size(13, 13);
      lblIs2.Text = "is";

      cmbCriteria2.DropDownStyle = ComboBoxStyle.DropDownList;
      cmbCriteria2.Location = new Point(268, 76);
      cmbCriteria2.Name = "cmbCriteria2";
      cmbCriteria2.Size = new Size(130, 21);

      numCriteriaValue2.Location = new Point(406, 76);
      numCriteriaValue2.Maximum = new decimal(100000);
      numCriteriaValue2.Name = "numCriteriaValue2";
      numCriteriaValue2.Size = new Size(80, 20);

      cmbUnits2.DropDownStyle = ComboBoxStyle.DropDownList;
      cmbUnits2.Location = new Point(494, 76);
      cmbUnits2.Name = "cmbUnits2";
      cmbUnits2.Size = new Size(86, 21);

      lblBlinking.AutoSize = true;
      lblBlinking.Location = new Point(12, 111);
      lblBlinking.Name = "lblBlinking";
      lblBlinking.Size = new Size(45, 13);
      lblBlinking.Text = "Blinking";

      cmbBlinking.DropDownStyle = ComboBoxStyle.DropDownList;
      cmbBlinking.Location = new Point(60, 108);
      cmbBlinking.Name = "cmbBlinking";
      cmbBlinking.Size = new Size(180, 21);
      cmbBlinking.SelectedIndexChanged += new EventHandler(cmbBlinking_SelectedIndexChanged);

      lblColor.AutoSize = true;
      lblColor.Location = new Point(12, 143);
      lblColor.Name = "lblColor";
      lblColor.Size = new Size(31, 13);
      lblColor.Text = "Color";

      pnlColor.Location = new Point(60, 140);
      pnlColor.Name = "pnlColor";
      pnlColor.Size = new Size(40, 23);
      pnlColor.MouseClick += new MouseEventHandler(pnlColor_MouseClick);
      pnlColor.MouseEnter += new EventHandler(pnlColor_MouseEnter);
      pnlColor.MouseLeave += new EventHandler(pnlColor_MouseLeave);

      btnOk.Location = new Point(424, 180);
      btnOk.Name = "btnOk";
      btnOk.Size = new Size(75, 23);
      btnOk.Text = "OK";
      btnOk.UseVisualStyleBackColor = true;
      btnOk.Click += new EventHandler(btnOk_Click);

      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Location = new Point(505, 180);
      btnCancel.Name = "btnCancel";
      btnCancel.Size = new Size(75, 23);
      btnCancel.Text = "Cancel";
      btnCancel.UseVisualStyleBackColor = true;

      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btnCancel;
      ClientSize = new Size(592, 215);
      Controls.Add(cmbUnits2);
      Controls.Add(lblIs2);
      Controls.Add(cmbData2);
      Controls.Add(cmbBlinking);
      Controls.Add(lblBlinking);
      Controls.Add(pnlColor);
      Controls.Add(lblColor);
      Controls.Add(btnCancel);
      Controls.Add(btnOk);
      Controls.Add(cmbLogicOp);
      Controls.Add(numCriteriaValue2);
      Controls.Add(cmbCriteria2);
      Controls.Add(cmbUnits);
      Controls.Add(numCriteriaValue1);
      Controls.Add(cmbCriteria1);
      Controls.Add(lblIs);
      Controls.Add(cmbData);
      Controls.Add(label1);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "DDULedConfigurationEdit";
      StartPosition = FormStartPosition.CenterParent;
      Text = "LED condition";
      Load += new EventHandler(DDULedConfigurationEdit_Load);
      ResumeLayout(false);
      PerformLayout();
    }
  }
}

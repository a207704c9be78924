/*
 * Edits the conditions of one LED in a dialog, drawing DDULedCondition rows inside a scrolling
 * panel. LoadSettings rebuilds the rows from LedSettings.LedConditions and is rerun after each
 * move, delete and new condition. Paste, by contrast, appends a single row without a rebuild.
 * Conditions fall into two groups by Alternate, each numbered by Order, and the delete handler
 * renumbers each group separately. DduConfigScreen must be set before the form loads, because the
 * rows and the clipboard both go through it.
 */
using BririRo.ConfigurationSettings.DDU;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.DDU
{
  internal class DDULedConfiguration : Form
  {
    /// <summary>
    /// The settings being edited; every handler changes its LedConditions list directly, so the
    /// caller sees the changes whichever button closes the dialog.
    /// </summary>
    private CalriDorDduLedSettings ledSettings;
    private DDUConfig dduConfigScreen;

    private IContainer components;
    private Panel pnlConditions;
    private Button btnNew;
    private Button btnOk;
    private Button btnCancel;
    private Button btnPaste;

    public CalriDorDduLedSettings LedSettings
    {
      get { return ledSettings; }
      set { ledSettings = value; }
    }

    public DDUConfig DduConfigScreen
    {
      get { return dduConfigScreen; }
      set { this.dduConfigScreen = value; }
    }

    public DDULedConfiguration()
    {
      InitializeComponent();
    }

    private void DduLedConfiguration_Load(object sender, EventArgs e)
    {
      LoadSettings();
    }

    /// <summary>
    /// Clears the panel, drops the previous placeholders and sorts by Order, then pads the list
    /// with two new entries at the front and two at the end.
    /// </summary>
    private void LoadSettings()
    {
      pnlConditions.Controls.Clear();
      // The placeholders of the last load (nothing to check in either clause) go before new ones
      // are added, so the list does not grow with each load.
      this.LedSettings.LedConditions.RemoveAll(c => c.Condition != null && c.Condition.DataItem == ConfigurationSettings.DDU.DataItemDDU.None && c.Condition.DataItem2 == ConfigurationSettings.DDU.DataItemDDU.None);
      //Sort conditions by order.
      this.LedSettings.LedConditions.Sort((x, y) => { return x.Order.CompareTo(y.Order); });
      int i = 0;
      int order;

      // A group without conditions counts from Order 0.
      if (LedSettings.LedConditions.Count > 0)
      {
        // The front entries take the two Order values after the highest Alternate one: Alternate
        // Orders 1 and 2 give 3 and 4. An empty Alternate group yields a default of 0, so they get
        // 1 and 2.
        order = this.LedSettings.LedConditions.FindAll(c => c.Alternate == true).Select(c => c.Order).DefaultIfEmpty().Max() + 1;
        LedSettings.LedConditions.Insert(0, new CalriDorDduLedConditionSettings(order));
        LedSettings.LedConditions.Insert(1, new CalriDorDduLedConditionSettings(order + 1));

        // The end entries do the same for the non-Alternate group.
        order = this.LedSettings.LedConditions.FindAll(c => c.Alternate == false).Select(c => c.Order).DefaultIfEmpty().Max() + 1;
        LedSettings.LedConditions.Add(new CalriDorDduLedConditionSettings(order));
        LedSettings.LedConditions.Add(new CalriDorDduLedConditionSettings(order + 1));
      }

      // GetLedsCondition decides how many entries the loop visits. Because i always equals
      // ledStatus, it serves as both the list index and the row slot.
      var LedsStatus = DduConfigScreen.GetLedsCondition(LedSettings);

      for (int ledStatus = 0; ledStatus < LedsStatus.Length; ledStatus++)
      {
        // Only four indices get a row: 0, 1, n+1 and n+2, where n counts Alternate entries whose
        // Order is not 0. With n of 3, rows are made for indices 0, 1, 4 and 5.
        if (ledStatus == 0 || ledStatus == 1 || ledStatus == LedSettings.LedConditions.FindAll(c => c.Alternate == true && c.Order != 0).Count + 1 || ledStatus == LedSettings.LedConditions.FindAll(c => c.Alternate == true && c.Order != 0).Count + 2)
        {
          DDULedCondition ledConfiguration = new DDULedCondition();
          ledConfiguration.Initialize(LedSettings.LedConditions[ledStatus]);
          ledConfiguration.Alternate = LedSettings.LedConditions[ledStatus].Alternate;
          ledConfiguration.LedIndex = (byte)LedSettings.LedIndex;
          ledConfiguration.DduConfigScreen = DduConfigScreen;
          // Events.
          ledConfiguration.EditClicked += ledConfiguration_EditClicked;
          ledConfiguration.MoveDownClicked += ledConfiguration_MoveDownClicked;
          ledConfiguration.DeleteClicked += ledConfiguration_DeleteClicked;
          ledConfiguration.MoveUpClicked += ledConfiguration_MoveUpClicked;

          // Move-up is hidden for the first two rows when the list starts with an Alternate entry,
          // and move-down for the last two when it ends with one.
          if (LedSettings.LedConditions[0].Alternate == true)
            if (i <= 1)
              ledConfiguration.ShowMoveUpButton = false;

          if (LedSettings.LedConditions[LedSettings.LedConditions.Count - 1].Alternate == true)
            if (i >= LedSettings.LedConditions.Count - 2)
              ledConfiguration.ShowMoveDownButton = false;

          // A row followed by an entry with Order 0 gets neither move button, and a row whose next
          // entry is in the other group cannot move down.
          if (LedSettings.LedConditions[i + 1].Order == 0)
          {
            ledConfiguration.ShowMoveDownButton = false;
            ledConfiguration.ShowMoveUpButton = false;
          }

          if (LedSettings.LedConditions[i].Alternate != LedSettings.LedConditions[i + 1].Alternate)
          {
            ledConfiguration.ShowMoveDownButton = false;
          }

          ledConfiguration.Visible = true;
          // Rows are placed by list index, not by the number of rows shown, so skipped indices
          // leave gaps; with the 64-pixel row each step is 69 pixels.
          ledConfiguration.Top = i * (ledConfiguration.Height + 5);
          ledConfiguration.Width = this.ClientSize.Width;
          ledConfiguration.BackColor = this.BackColor;
          ledConfiguration.Left = 8;

          pnlConditions.Controls.Add(ledConfiguration);
        }
        i++;
      }

      if (LedSettings.LedConditions.Count > 0)
      {
        // When every entry has a Condition whose DataItem is None, no row keeps a move button.
        if (LedSettings.LedConditions.FindAll(c => c.Condition?.DataItem == ConfigurationSettings.DDU.DataItemDDU.None).Count == LedSettings.LedConditions.Count)
        {
          foreach (DDULedCondition ledCondition in pnlConditions.Controls)
          {
            ledCondition.ShowMoveUpButton = false;
            ledCondition.ShowMoveDownButton = false;
          }
        }
      }
    }

    /// <summary>
    /// Opens the edit dialog on the stored entry with this row's Order, also matching Alternate for
    /// an Alternate row, since both groups can hold the same Order. On OK, SaveSettings gets the
    /// first entry with that Order, from either group.
    /// </summary>
    private void ledConfiguration_EditClicked(object sender, EventArgs e)
    {
      DDULedConfigurationEdit ledConfigurationEdit = new DDULedConfigurationEdit();
      var ledCondition = (DDULedCondition)(sender);
      if (!ledCondition.Alternate)
        ledConfigurationEdit.LedCondition = ledSettings.LedConditions.First(c => c.Order == ledCondition.LedCondition.Order);
      else
        ledConfigurationEdit.LedCondition = ledSettings.LedConditions.First(c => c.Order == ledCondition.LedCondition.Order && c.Alternate);

      ledConfigurationEdit.DduConfigScreen = DduConfigScreen;

      var dialogResult = ledConfigurationEdit.ShowDialog();
      if (dialogResult == DialogResult.OK)
      {
        ledConfigurationEdit.SaveSettings(LedSettings.LedConditions.Find(c => c.Order == ledConfigurationEdit.LedCondition.Order));
      }
    }

    /// <summary>
    /// Trades Order with the entry one Order higher, which is found by Order alone and so may come
    /// from either group. With Orders 2 and 3 and equal OrderValues, current becomes 3 and next
    /// becomes 2. With OrderValues 5 and 7, current becomes 3-(7-5)=1 and next becomes 2-(5-7)=4.
    /// </summary>
    private void ledConfiguration_MoveDownClicked(object sender, EventArgs e)
    {
      DDULedCondition ledConfiguration = (DDULedCondition)sender;
      var oldOrder = ledConfiguration.LedCondition.Order;
      var oldOrderValue = ledConfiguration.LedCondition.OrderValue;

      var nextOrder = LedSettings.LedConditions.Find(c => c.Order == oldOrder + 1).Order;
      var nextOrderValue = LedSettings.LedConditions.Find(c => c.Order == oldOrder + 1).OrderValue;

      // Both are found before either Order changes, so the second lookup can't find the first.
      var current = LedSettings.LedConditions.Find(c => c.Order == oldOrder);
      var next = LedSettings.LedConditions.Find(c => c.Order == nextOrder);
      current.Order = nextOrder - (nextOrderValue - oldOrderValue);
      next.Order = oldOrder - (oldOrderValue - nextOrderValue);

      LoadSettings();
    }

    /// <summary>
    /// After removal each group is renumbered from 1 in its current Order, placeholders included,
    /// so non-Alternate Orders 1, 3 and 4 become 1, 2 and 3.
    /// </summary>
    private void ledConfiguration_DeleteClicked(object sender, EventArgs e)
    {
      DDULedCondition ledConfiguration = (DDULedCondition)sender;
      var result = MessageBox.Show("Are you sure you want to delete the condition?", "Delete", MessageBoxButtons.YesNo);
      if (result == DialogResult.No)
        return;

      LedSettings.LedConditions.Remove(ledConfiguration.LedCondition);

      var id = 1;
      LedSettings.LedConditions.FindAll(c => c.Alternate == false).OrderBy(c => c.Order).ToList().ForEach(c => c.Order = id++);
      id = 1;
      LedSettings.LedConditions.FindAll(c => c.Alternate == true).OrderBy(c => c.Order).ToList().ForEach(c => c.Order = id++);

      LoadSettings();
    }

    /// <summary>
    /// Mirrors the move-down handler using the entry one Order lower: Orders 3 and 2 with equal
    /// OrderValues become 2 and 3.
    /// </summary>
    private void ledConfiguration_MoveUpClicked(object sender, EventArgs e)
    {
      DDULedCondition ledConfiguration = (DDULedCondition)sender;
      var oldOrder = ledConfiguration.LedCondition.Order;
      var oldOrderValue = ledConfiguration.LedCondition.OrderValue;

      var nextOrder = LedSettings.LedConditions.Find(c => c.Order == oldOrder - 1).Order;
      var nextOrderValue = LedSettings.LedConditions.Find(c => c.Order == oldOrder - 1).OrderValue;

      var current = LedSettings.LedConditions.Find(c => c.Order == oldOrder);
      var next = LedSettings.LedConditions.Find(c => c.Order == nextOrder);
      current.Order = nextOrder + oldOrderValue - nextOrderValue;
      next.Order = oldOrder + nextOrderValue - oldOrderValue;

      LoadSettings();
    }

    private void btnNew_Click(object sender, EventArgs e)
    {
      // New conditions always join the non-Alternate group. The Order given here is provisional.
      bool alternate = false;

      DDULedConfigurationEdit ledConfigurationEdit = new DDULedConfigurationEdit();
      // The dialog first sees one past the highest non-Alternate Order, or 1 when that group is
      // empty.
      ledConfigurationEdit.LedCondition = new CalriDorDduLedConditionSettings(LedSettings.LedConditions.FindAll(c => c.Alternate == alternate).Select(c => c.Order).DefaultIfEmpty().Max() + 1);
      ledConfigurationEdit.LedCondition.Alternate = alternate;
      ledConfigurationEdit.LedIndex = (byte)ledSettings.LedIndex;
      ledConfigurationEdit.DduConfigScreen = DduConfigScreen;

      var dialogResult = ledConfigurationEdit.ShowDialog();
      if (dialogResult == DialogResult.OK)
      {
        // The stored Order is the list length plus one, placeholders included, so six entries give
        // 7; LoadSettings then sorts by it.
        ledConfigurationEdit.LedCondition.Order = LedSettings.LedConditions.Count + 1;

        ledConfigurationEdit.SaveSettings(ledConfigurationEdit.LedCondition);
        LedSettings.LedConditions.Add(ledConfigurationEdit.LedCondition);

        LoadSettings();
      }
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      // Setting DialogResult closes the modal dialog with OK; Cancel closes through btnCancel's
      // own DialogResult, which is also bound to Esc as the CancelButton.
      DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Appends the clipboard condition as a new last row without rerunning LoadSettings; nothing
    /// happens when the clipboard or its condition is null.
    /// </summary>
    private void btnPaste_Click(object sender, EventArgs e)
    {
      if (DduConfigScreen.DduLedClipBoard?.Condition == null)
        return;

      // Each paste adds a copy of its own, so a later paste changes no condition pasted before.
      DduConfigScreen.DduLedClipBoard.Condition = JsonConvert.DeserializeObject<CalriDorDduLedConditionSettings>(JsonConvert.SerializeObject(DduConfigScreen.DduLedClipBoard.Condition));

      var LastIndex = LedSettings.LedConditions.Count;

      // Rewrites each compatible-LED string for this LED. Every occurrence of its last character
      // becomes the letter for this LedSettings' index in the configuration: 0 gives 'A' and 2
      // gives 'C'.
      for (int i = 0; i < DduConfigScreen.DduLedClipBoard.Condition.DataItem1.CompatibleLeds.Length; i++)
        DduConfigScreen.DduLedClipBoard.Condition.DataItem1.CompatibleLeds[i] = DduConfigScreen.DduLedClipBoard.Condition.DataItem1.CompatibleLeds[i].Replace(DduConfigScreen.DduLedClipBoard.Condition.DataItem1.CompatibleLeds[i].Last(), Convert.ToChar(Array.IndexOf(DduConfigScreen.DduConfiguration.LedSettings, LedSettings) + 65));

      if (DduConfigScreen.DduLedClipBoard.Condition != null)
      {
        // The Order follows the current last entry, for example 8 after an entry of Order 7, or 1
        // in an empty list.
        DduConfigScreen.DduLedClipBoard.Condition.Order = LastIndex == 0 ? 1 : LedSettings.LedConditions[LastIndex - 1].Order + 1;
        LedSettings.LedConditions.Add(DduConfigScreen.DduLedClipBoard.Condition);

        DDULedCondition ledConfiguration = new DDULedCondition();
        ledConfiguration.Initialize(DduConfigScreen.DduLedClipBoard.Condition);
        ledConfiguration.Alternate = DduConfigScreen.DduLedClipBoard.Condition.Alternate;
        ledConfiguration.LedIndex = (byte)LedSettings.LedIndex;
        ledConfiguration.DduConfigScreen = DduConfigScreen;
        // Events.
        ledConfiguration.EditClicked += ledConfiguration_EditClicked;
        ledConfiguration.MoveDownClicked += ledConfiguration_MoveDownClicked;
        ledConfiguration.DeleteClicked += ledConfiguration_DeleteClicked;
        ledConfiguration.MoveUpClicked += ledConfiguration_MoveUpClicked;

        // LedConditions[LastIndex] is the pasted condition itself, just appended, so these checks
        // look at its own Order and data items.
        if (DduConfigScreen.DduLedClipBoard.Condition.Alternate == true)
          if (LedSettings.LedConditions[0].Alternate == false && LedSettings.LedConditions[LastIndex].Order == 0)
            ledConfiguration.ShowMoveUpButton = false;

        if (LedSettings.LedConditions[LastIndex].DataItem1 == null && LedSettings.LedConditions[LastIndex].DataItem2 == null)
        {
          ledConfiguration.ShowMoveDownButton = false;
          ledConfiguration.ShowMoveUpButton = false;
        }

        // An Alternate paste right after a non-Alternate entry cannot move down.
        if (LastIndex > 0 && LedSettings.LedConditions[LastIndex - 1].Alternate == false && DduConfigScreen.DduLedClipBoard.Condition.Alternate)
          ledConfiguration.ShowMoveDownButton = false;

        // The row goes in the slot for its list index, using the same 69-pixel step as
        // LoadSettings.
        ledConfiguration.Top = LastIndex * (ledConfiguration.Height + 5);
        ledConfiguration.Width = this.ClientSize.Width;
        ledConfiguration.BackColor = this.BackColor;
        ledConfiguration.Left = 8;

        pnlConditions.Controls.Add(ledConfiguration);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out a fixed 584×425 dialog with the scrolling conditions panel above a line of buttons
    /// anchored to the bottom.
    /// </summary>
    private void InitializeComponent()
    {
      pnlConditions = new Panel();
      btnNew = new Button();
      btnOk = new Button();
      btnCancel = new Button();
      btnPaste = new Button();
      SuspendLayout();

      pnlConditions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      pnlConditions.AutoScroll = true;
      pnlConditions.Location = new Point(0, 0);
      pnlConditions.Name = "pnlConditions";
      pnlConditions.Size = new Size(584, 380);

      btnNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      btnNew.Location = new Point(8, 390);
      btnNew.Name = "btnNew";
      btnNew.Size = new Size(75, 23);
      btnNew.Text = "New";
      btnNew.UseVisualStyleBackColor = true;
      btnNew.Click += new EventHandler(btnNew_Click);

      btnPaste.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      btnPaste.Location = new Point(89, 390);
      btnPaste.Name = "btnPaste";
      btnPaste.Size = new Size(75, 23);
      btnPaste.Text = "Paste";
      btnPaste.UseVisualStyleBackColor = true;
      btnPaste.Click += new EventHandler(btnPaste_Click);

      btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnOk.Location = new Point(416, 390);
      btnOk.Name = "btnOk";
      btnOk.Size = new Size(75, 23);
      btnOk.Text = "OK";
      btnOk.UseVisualStyleBackColor = true;
      btnOk.Click += new EventHandler(btnOk_Click);

      btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Location = new Point(497, 390);
      btnCancel.Name = "btnCancel";
      btnCancel.Size = new Size(75, 23);
      btnCancel.Text = "Cancel";
      btnCancel.UseVisualStyleBackColor = true;

      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btnCancel;
      ClientSize = new Size(584, 425);
      Controls.Add(btnPaste);
      Controls.Add(btnCancel);
      Controls.Add(btnOk);
      Controls.Add(btnNew);
      Controls.Add(pnlConditions);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "DDULedConfiguration";
      StartPosition = FormStartPosition.CenterParent;
      Text = "LED configuration";
      Load += new EventHandler(DduLedConfiguration_Load);
      ResumeLayout(false);
    }
  }
}

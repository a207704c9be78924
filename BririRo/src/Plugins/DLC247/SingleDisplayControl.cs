/*
 * A settings row for one display: one combo picks the display group it shows, another picks its
 * digit count, and there is a Test button. Initialize fills both combos from the group list and
 * the display's settings, and only then starts listening. RefreshDisplayGroups rebuilds the group
 * list and keeps the current choice if it still fits. Save turns the two selections into a new
 * DisplaySettings. User changes to the group combo surface as SomethingChanged, and Test clicks
 * surface as TestButtonClicked.
 */
using BririRo.Plugins.DLC247.Framework;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.DLC247
{
    internal class SingleDisplayControl : UserControl
    {
        #region Private fields

        /// <summary>
        /// The groups the combo was filled from, kept so that Save can map the chosen name back to
        /// its settings object.
        /// </summary>
        private ConfigurationSettings.DisplayGroupSettings[] displayGroups;
        private ConfigurationSettings.DisplaySettings displaySettings;
        
        #endregion

        #region Private variables

        /// <summary>
        /// True while the code itself sets the group selection, so that
        /// cmbDisplayGroup_SelectedIndexChanged does not report those changes as user edits.
        /// </summary>
        private bool ignoreComboUpdates;

        #endregion

        #region Controls

        private IContainer components;
        private Label lblLine;
        private Label lblName;
        private ComboBox cmbDisplayGroup;
        private ComboBox cmbDigit;
        private Button btnTest;

        #endregion

        #region Events

        public SingleDisplayControl()
        {
            this.InitializeComponent();
        }

        public event System.EventHandler<Common.Framework.UI.TestClickedEventArgs> TestButtonClicked;

        public event EventHandler SomethingChanged;

        #endregion

        #region Control event handlers

        public void RefreshDisplayGroups(ConfigurationSettings.DisplayGroupSettings[] displayGroups)
        {
            this.displayGroups = displayGroups;
            
            // Read before Items.Clear drops the selection, so the choice can be restored by name
            // once the list is rebuilt.
            var currentItem = (string)this.cmbDisplayGroup.SelectedItem;
            this.cmbDisplayGroup.Items.Clear();

            //<none> display group always first, as Initialize lists it
            this.cmbDisplayGroup.Items.Add(this.displayGroups[0].Name);

            foreach (var item in displayGroups.OrderBy(x => x.Name))
            {
                if (item.Name != "<none>")
                { 
                    this.cmbDisplayGroup.Items.Add(item.Name);
                }
            }

            // This restore is not wrapped in ignoreComboUpdates, so once Initialize has attached
            // the handler it can raise SomethingChanged.
            this.cmbDisplayGroup.SelectedItem = currentItem;
            
            //search all entire list
            if (currentItem != null)
            {
                // The kept choice stays only if a group of that name exists for this controller's
                // hardware type.
                var displayGroup = displayGroups.FirstOrDefault(z => 
                    !string.IsNullOrEmpty(z.Name) && 
                    z.Name.Equals(currentItem) && 
                    z.HardwareType == DefaultSettings.ControllerType);

                if (displayGroup == null)
                {
                    //it is a different type of hardware, reset combobox
                    this.ignoreComboUpdates = true;
                    this.cmbDisplayGroup.SelectedItem = null;
                    this.ignoreComboUpdates = false;
                }
            }
        }

        /// <summary>
        /// Initializes the specified display groups.
        /// </summary>
        /// <param name="displayGroups">The display groups.</param>
        /// <param name="displaySettings">The related display settings (to identify which display group is active for this common setting)</param>
        public void Initialize(ConfigurationSettings.DisplayGroupSettings[] displayGroups, ConfigurationSettings.DisplaySettings displaySettings)
        {
            if (displaySettings != null)
            {
                this.ignoreComboUpdates = true;
                this.displayGroups = displayGroups;
                this.displaySettings = displaySettings;
                this.cmbDisplayGroup.Items.Clear();

                //<none> display group always first and selected
                this.cmbDisplayGroup.Items.Add(this.displayGroups[0].Name);
                foreach (var item in displayGroups.OrderBy(x => x.Name))
                {
                    if (item.Name != "<none>")
                    {
                        this.cmbDisplayGroup.Items.Add(item.Name);
                    }
                }

                // With no group, ?. yields null and leaves the combo with no selection.
                this.cmbDisplayGroup.SelectedItem = displaySettings.DisplayGroup?.Name;

                this.cmbDigit.Items.Clear();
                // Offers digit counts from 1 to SameDigitsCount; a saved count outside that range
                // matches no item and leaves the combo empty.
                for (int i = 1; i <= DefaultSettings.SameDigitsCount; i++)
                {
                    this.cmbDigit.Items.Add(i);
                }

                this.cmbDigit.SelectedItem = displaySettings.Digits;
            }

            // Attached only after the combos are filled, so the filling raises no
            // SomethingChanged.
            this.cmbDisplayGroup.SelectedIndexChanged += this.cmbDisplayGroup_SelectedIndexChanged;
            this.ignoreComboUpdates = false;
        }

        public ConfigurationSettings.DisplaySettings Save()
        {
            // Both combos need a selection: SelectedItem.ToString() and the (int) cast throw on
            // null, and GetDisplayGroup throws for a name missing from displayGroups. Only
            // DisplayGroup and Digits are set here.
            return new ConfigurationSettings.DisplaySettings
                       {
                           DisplayGroup =
                               this.GetDisplayGroup(
                                   this.cmbDisplayGroup.SelectedItem.ToString())
                               ,
                           Digits = (int)this.cmbDigit.SelectedItem,
                       }; ;
        }

        #endregion

        #region Private event handlers

        private void CreateSomethingChangedEvent()
        {
            // Copied to a local so that the null check and the call use the same delegate.
            var handler = this.SomethingChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void cmbDisplayGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.ignoreComboUpdates)
            {
                this.CreateSomethingChangedEvent();
            }
        }

        private ConfigurationSettings.DisplayGroupSettings GetDisplayGroup(string displayGroupName)
        {
            // First throws InvalidOperationException when no group has that exact name.
            return this.displayGroups.First(displayGroup => displayGroup.Name == displayGroupName);
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            var handler = this.TestButtonClicked;
            if (handler != null)
            {
                handler(this, new Common.Framework.UI.TestClickedEventArgs());
            }
        }

        #endregion

        #region Component designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblLine = new Label();
            this.lblName = new Label();
            this.cmbDisplayGroup = new ComboBox();
            this.cmbDigit = new ComboBox();
            this.btnTest = new Button();
            this.SuspendLayout();
            // 
            // lblLine
            // 
            this.lblLine.BorderStyle = BorderStyle.Fixed3D;
            this.lblLine.Location = new Point(3, 30);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new Size(394, 2);
            this.lblLine.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(3, 7);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(44, 13);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Display";
            // 
            // cmbDisplayGroup
            // 
            this.cmbDisplayGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDisplayGroup.FormattingEnabled = true;
            this.cmbDisplayGroup.Location = new Point(80, 4);
            this.cmbDisplayGroup.Name = "cmbDisplayGroup";
            this.cmbDisplayGroup.Size = new Size(160, 21);
            this.cmbDisplayGroup.TabIndex = 2;
            // 
            // cmbDigit
            // 
            this.cmbDigit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDigit.FormattingEnabled = true;
            this.cmbDigit.Location = new Point(250, 4);
            this.cmbDigit.Name = "cmbDigit";
            this.cmbDigit.Size = new Size(60, 21);
            this.cmbDigit.TabIndex = 3;
            // 
            // btnTest
            // 
            this.btnTest.Location = new Point(320, 3);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new Size(75, 23);
            this.btnTest.TabIndex = 4;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new EventHandler(this.btnTest_Click);
            // 
            // SingleDisplayControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.cmbDigit);
            this.Controls.Add(this.cmbDisplayGroup);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblLine);
            this.Name = "SingleDisplayControl";
            this.Size = new Size(400, 34);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

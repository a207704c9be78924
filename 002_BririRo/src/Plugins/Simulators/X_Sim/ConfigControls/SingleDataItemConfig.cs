using BririRo.ConfigurationSettings;
using System;
using System.Windows.Forms;

namespace BririRo.Plugins.Simulators.X_Sim.ConfigControls
{
    internal partial class SingleDataItemConfig : UserControl
    {
        private XSimDataItemSettings dataItemSettings;
        private DataItems extraDataItem;
        public DataItems DataItem { get; private set; }

        public SingleDataItemConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the row from saved settings only when they belong to this data item. Otherwise the
        /// controls keep their designer defaults, and the label still shows the item name.
        /// </summary>
        public void Initialize(XSimDataItemSettings dataItemSettings, DataItems dataItem)
        {
            this.dataItemSettings = dataItemSettings;
            DataItem = dataItem;
            lblName.Text = DataItem.ToString();
            if (dataItemSettings != null && dataItemSettings.DataItem == DataItem)
            {
                lblLine.Text = dataItemSettings.Source;
                // Slot and DivideMultiply are stored as combo indices, so saved values must stay
                // within the item lists of these combos.
                cmbSlot.SelectedIndex = dataItemSettings.Slot;
                cmbDivideMultiply.SelectedIndex = dataItemSettings.DivideMultiply;
                numericMultiply.Value = Convert.ToDecimal(dataItemSettings.MultiplyBy);
                numericAdd.Value = Convert.ToDecimal(dataItemSettings.AddValue);
            }
        }

        /// <summary>
        /// Updates the same settings instance given to Initialize and returns it. A new instance is
        /// created only when none was given.
        /// </summary>
        public XSimDataItemSettings Save()
        {
            if (dataItemSettings == null) dataItemSettings = new XSimDataItemSettings { DataItem = DataItem };
            dataItemSettings.AddValue = (float)numericAdd.Value;
            dataItemSettings.MultiplyBy = (float)numericMultiply.Value;
            dataItemSettings.Slot = cmbSlot.SelectedIndex;
            dataItemSettings.DivideMultiply = cmbDivideMultiply.SelectedIndex;
            return dataItemSettings;
        }

        private void btnExtra_Click(object sender, EventArgs e)
        {
            SettingsWindow dlg = new SettingsWindow();


            dlg.Initialize(this.extraDataItem);
            dlg.ShowDialog();
        }
    }
}

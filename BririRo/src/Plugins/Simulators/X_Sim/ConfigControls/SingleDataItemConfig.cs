using BririRo.ConfigurationSettings;
using System;
using System.Windows.Forms;

namespace BririRo.Plugins.Simulators.X_Sim.ConfigControls
{
    internal partial class SingleDataItemConfig : UserControl
    {
        private XSimDataItemSettings dataItemSettings;
        public DataItems DataItem { get; private set; }

        public SingleDataItemConfig()
        {
            InitializeComponent();
            // One entry per slot of the X-Sim block.
            for (int slot = 0; slot < 40; slot++)
                cmbSlot.Items.Add(slot);
        }

        /// <summary>
        /// Fills the row from the item's saved settings. Without them the controls keep their
        /// designer defaults, and the label still shows the item name.
        /// </summary>
        public void Initialize(XSimDataItemSettings dataItemSettings, DataItems dataItem)
        {
            this.dataItemSettings = dataItemSettings;
            DataItem = dataItem;
            lblName.Text = DataItem.ToString();
            if (dataItemSettings != null)
            {
                lblLine.Text = dataItemSettings.Description;
                // The slot number is the slot combo's index; the divide/multiply combo lists "/"
                // (DivideOrMultiply true) before "*".
                cmbSlot.SelectedIndex = dataItemSettings.SlotNumber;
                cmbDivideMultiply.SelectedIndex = dataItemSettings.DivideOrMultiply ? 0 : 1;
                numericMultiply.Value = Convert.ToDecimal(dataItemSettings.MultiplyFactor);
                numericAdd.Value = Convert.ToDecimal(dataItemSettings.AddFactor);
            }
        }

        /// <summary>
        /// Updates the same settings instance given to Initialize and returns it. A new instance is
        /// created only when none was given.
        /// </summary>
        public XSimDataItemSettings Save()
        {
            if (dataItemSettings == null) dataItemSettings = new XSimDataItemSettings { Description = DataItem.ToString() };
            dataItemSettings.AddFactor = (double)numericAdd.Value;
            dataItemSettings.MultiplyFactor = (double)numericMultiply.Value;
            dataItemSettings.SlotNumber = (byte)Math.Max(0, cmbSlot.SelectedIndex);
            dataItemSettings.DivideOrMultiply = cmbDivideMultiply.SelectedIndex != 1;
            return dataItemSettings;
        }

        private void btnExtra_Click(object sender, EventArgs e)
        {
            SettingsWindow dlg = new SettingsWindow();


            dlg.Initialize(DataItem, Save());
            dlg.ShowDialog();
        }
    }
}

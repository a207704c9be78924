using System.Windows.Forms;
using BririRo.ConfigurationSettings;

namespace BririRo.Plugins.Simulators.X_Sim.ConfigControls
{
    /// <summary>
    /// Edits an item's extra settings in a property grid: for the gear, the slot values that stand
    /// for neutral and reverse.
    /// </summary>
    internal class SettingsWindow : Form
    {
        private readonly PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill };

        public SettingsWindow()
        {
            ClientSize = new System.Drawing.Size(320, 200);
            Controls.Add(grid);
        }

        public void Initialize(DataItems dataItem, XSimDataItemSettings dataItemSettings)
        {
            Text = dataItem + " settings";
            if (dataItem == DataItems.GearIndicator && dataItemSettings.ExtraSettings == null)
                dataItemSettings.ExtraSettings = new GearPositionExtraSettings();
            grid.SelectedObject = dataItemSettings.ExtraSettings;
        }
    }
}

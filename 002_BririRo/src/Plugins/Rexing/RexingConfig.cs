using System;
using System.Threading;
using System.Windows.Forms;
using BririRo.Common.Framework.Keys;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.Rexing;
using BririRo.Common.Framework;

namespace BririRo.Plugins.Rexing
{
    /// <summary>
    /// Implements IBaseControllerConfig, so the host can treat this control like the other
    /// controller settings screens.
    /// </summary>
    class RexingConfig : UserControl, IBaseControllerConfig
    {
        RexingWheelSettings controllerSettings;
        private RexingPlugin Plugin { get; set; }
        SpecifiedDevice specifiedDevice { get; set; }
        /// <summary>
        /// Only this class can assign SerialNumber and ProductId.
        /// </summary>
        public string SerialNumber { get; private set; }
        public int ProductId { get; private set; }
        /// <summary>
        /// WinForms needs a parameterless constructor to build the control, so the device, settings
        /// and plugin arrive later through Initialize.
        /// </summary>
        public RexingConfig()
        {
            InitializeComponent();
        }

        public void Initialize(SpecifiedDevice device, AbstractRexingControllerSettings cs, RexingPlugin plugin)
        {
        }

        /// <summary>
        /// Being readonly, it can only be assigned in its initializer or in a constructor.
        /// </summary>
        private readonly System.Threading.Timer brightnessTimer;
        private int buttonsTestCounter = 0;
        /// <summary>
        /// Get-only, so only a constructor can set it. As a byte it ranges from 0 to 255.
        /// </summary>
        internal byte CurrentBrightnessValue { get; }
        /// <summary>
        /// These default to null, so every reader must handle null until something has been stored.
        /// </summary>
        internal RexingRgbLedConditionSettings CopiedRgbLedCondition { get; set; } = null;
        internal RexingLedConditionSettings CopiedLedCondition { get; set; } = null;
        internal byte[] TempLedData1 { get; set; } = null;
        internal byte[] TempLedData2 { get; set; } = null;
        internal byte[] TempLedData3 { get; set; } = null;

        /// <summary>
        /// This overload and the next one are chosen by the type of the first argument, Command or
        /// LedsGroups.
        /// </summary>
        internal void PluginSendCommand(Command command, byte[] data)
        {
        }

        internal void PluginSendCommand(LedsGroups ledsGroup, byte[] data)
        {
        }

        /// <summary>
        /// A System.Threading.Timer callback runs on a thread-pool thread, so any control access
        /// from here must be marshalled to the UI thread with Invoke or BeginInvoke.
        /// </summary>
        private void brightnessTimer_callback(object state)
        {
        }

        public void Save(AbstractRexingControllerSettings abstractControllerSettings)
        {
        }

        public void Unload()
        {
        }

        private void TestDisplay(object obj)
        {
        }
        private void btnTest_Click(object sender, EventArgs e)
        {
       
        }
        #region Display methods
        /// <summary>
        /// Static hit tests that take panel-relative mouse coordinates and return an int.
        /// </summary>
        private static int GetSingleColorLedHit(int x, int y)
        {
            return 0;
        }

        private static int GetLedHit(int x, int y)
        {
            return 0;
        }

        #endregion

        #region Display events

        private void panelShiftLight_MouseClick(object sender, MouseEventArgs e)
        {
        }


        private void panelShiftLight_MouseLeave(object sender, EventArgs e)
        {
        }

        private void panelShiftLight_MouseMove(object sender, MouseEventArgs e)
        {
        }

        #endregion

        #region Configuration events

        private void btnInport_Click(object sender, EventArgs e)
        {
        }

        private void LoadSettings(RexingWheelSettings settings)
        {
        }

        private void btnExportSettings_Click(object sender, EventArgs e)
        {
        }

        private void btnClearAllLedsSettings_Click(object sender, EventArgs e)
        {
        }
        private void btnLedsQuickConfig_Click(object sender, EventArgs e)
        {
        }

        private void btnSpeedLimiterAlternatePattern_Click(object sender, EventArgs e)
        {
        }

        private void NotificationServer_ButtonPressed(object sender, ButtonData buttonData)
        {
        }

        #endregion

        #region SingleColorLED events

        private void pnlSingleColorLed_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void pnlSingleColorLed_MouseLeave(object sender, EventArgs e)
        {
        }

        private void pnlSingleColorLed_MouseMove(object sender, MouseEventArgs e)
        {
        }

        #endregion

        #region Brightness events

        /// <summary>
        /// TrackBar.Scroll fires for mouse and keyboard moves but not when Value is set in code.
        /// </summary>
        private void trcBrightness_Scroll(object sender, EventArgs e)
        {
        }

        private void UpdateLabelBrightness()
        {
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Holds designer-created components so they can be released when the control is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabGeneralSettings;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.TabPage tabLights;
        private System.Windows.Forms.Panel panelShiftLight;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnInport;
        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.SaveFileDialog sfd;
        private System.Windows.Forms.Button btnExportSettings;
        private System.Windows.Forms.Button btnClearAllLedsSettings;
        private System.Windows.Forms.Button btnLedsQuickConfig;
        private System.Windows.Forms.Button btnSpeedLimiterAlternatePattern;
        private System.Windows.Forms.TabPage tabButtons;
        private System.Windows.Forms.TextBox txtButtonsLog;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabSingleColorLed;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlSingleColorLed;
        private System.Windows.Forms.GroupBox grpBrightness;
        private System.Windows.Forms.TrackBar trcBrightness;
        private System.Windows.Forms.Label lblBrightness;

        #endregion
    }
}

using BririRo.Common;
using BririRo.Common.Framework.USB;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.SPI_D
{
    class ConfigForm : BaseConfigForm
    {
        public ConfigForm()
        {
            InitializeComponent();
        }

        public ConfigForm(SPIDPlugin plugin)
            : this()
        {
        }

        private SPIDPlugin SpidPlugin
        {
            get { return (SPIDPlugin)this.Plugin; }
        }

        protected override void ReadConfiguration()
        {
            LoadConfigurationControls(SpidPlugin.SpecifiedDevices.ToArray());
        }

        protected override bool SaveConfiguration()
        {
            return true;
        }

        private void ConfigForm_Load(object sender, EventArgs e)
        {
            SpidPlugin.AllDevicesRemoved += plugin_AllDevicesRemoved;
            SpidPlugin.DeviceIdChanged += plugin_DeviceIdChanged;
        }


        private void plugin_AllDevicesRemoved(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new EventHandler(plugin_AllDevicesRemoved), sender, e);
                return;
            }

            tabControl.TabPages.Clear();

            lblNoDevices.Visible = true;
        }

        #region Core

        private void LoadConfigurationControls(SpecifiedDevice[] devices)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<SpecifiedDevice[]>(LoadConfigurationControls), new object[] { devices });
                return;
            }

            lblNoDevices.Visible = devices == null || devices.Length == 0;

            if (devices == null)
            {
                return;
            }

            foreach (var device in devices.Where(device => FindTabpage("tpt" + device.PID) == null))
            {
                bool upadted = false;

                foreach (TabPage tabPage in tabControl.TabPages)
                {
                    if (tabPage.Text == Strings.NoDevice)
                    {
                        tabPage.Text = device.Name;
                        tabPage.Name = "tpt" + device.PID;
                        
                        BaseConfigUserControl baseConfigUserControl = (BaseConfigUserControl)tabPage.Controls[0];
                        this.ConfigControls.Add(baseConfigUserControl);
                        baseConfigUserControl.Device = device;

                        Utils.HandleControlEvent(tabPage, () =>
                        {
                            baseConfigUserControl.Enable(true);
                            baseConfigUserControl.RefreshUsbStatus();
                        });

                        upadted = true;

                        break;
                    }
                }

                if (!upadted)
                {
                    AddConfigurationControl(device);
                }
            }

            Utils.HandleControlEvent(this, () =>
            {
                foreach (TabPage tabPage in tabControl.TabPages)
                {
                    if (tabPage.Text == Strings.NoDevice)
                    {
                        tabControl.TabPages.Remove(tabPage);
                    }
                }
            });
        }

        private void AddConfigurationControl(SpecifiedDevice specifiedDevice)
        {
            SpidControllerSetting cs = specifiedDevice.ControllerSetting as SpidControllerSetting;
            ControllerConfig controllerConfig = cs.Config;

            var tabPage = new TabPage
            {
                Text = specifiedDevice.Name,
                Tag = specifiedDevice,
                Name = "tpt" + specifiedDevice.PID
            };
            var configUserControl = new ConfigUserControl
            {
                Dock = DockStyle.Fill,
                ControllerConfig = controllerConfig,
                Device = specifiedDevice,
                CreateControlsByModels = true,
                IsLastTab = tabControl.TabPages.Count > 0 && tabControl.TabPages[tabControl.TabPages.Count - 1].Text == Strings.NoDevice
            };

            configUserControl.Enable(true);
            configUserControl.RefreshUsbStatus();
            tabPage.Controls.Add(configUserControl);
            tabControl.TabPages.Add(tabPage);
            lblNoDevices.Visible = false;
            this.ConfigControls.Add(configUserControl);
        }

        private TabPage FindTabpage(string id)
        {
            return tabControl.TabPages.Cast<TabPage>().Where(tabPage => tabPage.Name == id).FirstOrDefault();
        }
        #endregion

        private void plugin_DeviceIdChanged(object sender, DeviceIdReceivedEventArgs e)
        {
            if (e.Device == null)
                throw new ArgumentNullException("device");

            var connectedDevices = UsbDeviceWatcher.Instance.ConnectedDevices
                .Where(d => d.PID == e.Device.PID && d.ProductId == e.Device.ProductId
                    && d.VendorId == e.Device.VendorId && !string.IsNullOrEmpty(d.SerialNumber)
                    && d.SerialNumber == e.Device.SerialNumber
                ).Select(d => d).ToList();

            this.LoadConfigurationControls(connectedDevices.ToArray());
        }

        private void ConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SpidPlugin.AllDevicesRemoved -= plugin_AllDevicesRemoved;
            SpidPlugin.DeviceIdChanged -= plugin_DeviceIdChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.lblNoDevices = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(955, 599);
            this.tabControl.TabIndex = 0;
            // 
            // lblNoDevices
            // 
            this.lblNoDevices.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNoDevices.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.lblNoDevices.Location = new System.Drawing.Point(15, 12);
            this.lblNoDevices.Name = "lblNoDevices";
            this.lblNoDevices.Size = new System.Drawing.Size(937, 562);
            this.lblNoDevices.TabIndex = 1;
            this.lblNoDevices.Text = "lblNoDevices";
            this.lblNoDevices.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNoDevices.Visible = false;
            // 
            // ConfigForm
            // 
            this.ClientSize = new System.Drawing.Size(979, 623);
            this.Controls.Add(this.lblNoDevices);
            this.Controls.Add(this.tabControl);
            this.MinimumSize = new System.Drawing.Size(995, 662);
            this.Name = "ConfigForm";
            this.Text = "<Replace me>";
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigForm_FormClosing);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.Label lblNoDevices;
    }
}

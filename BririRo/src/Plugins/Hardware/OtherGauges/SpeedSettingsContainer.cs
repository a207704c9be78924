/*
 * Stacks four SpeedConfiguration rows, keyed 1 to 4 for 25, 50, 75 and 100 %, and moves speed
 * settings in and out of them. LoadSettings fills each row from the settings, SetSpeedLabels fills
 * them with fractions of a maximum speed, and SaveSettings writes the rows back as an array. Each
 * row's Test click is re-raised as TestClicked, carrying that row's step.
 */
using BririRo.ConfigurationSettings.OtherGauges;
using BririRo.Common.Framework.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.Hardware.OtherGauges
{
    internal class SpeedSettingsContainer : UserControl
    {
        /// <summary>
        /// Keys 1 to 4 identify the rows; each key is also the quarter that its row stands for.
        /// </summary>
        private readonly IDictionary<byte, SpeedConfiguration> rows;
        internal event EventHandler<TestClickedEventArgs> TestClicked;

        private System.ComponentModel.IContainer components = null;

        public SpeedSettingsContainer()
        {
            InitializeComponent();

            rows = new Dictionary<byte, SpeedConfiguration>()
            {
                { 1, new SpeedConfiguration() },
                { 2, new SpeedConfiguration() },
                { 3, new SpeedConfiguration() },
                { 4, new SpeedConfiguration() }
            };

            foreach (var entry in rows)
            {
                entry.Value.Dock = DockStyle.Top;
                entry.Value.TestClicked += TestClicked_EventHandler;
                this.Controls.Add(entry.Value);
                // Top-docked controls at the front are docked last, so bringing each new row to
                // the front places it below the rows added before it.
                entry.Value.BringToFront();
            }
        }

        public void LoadSettings(SpeedSettings speedSettings)
        {
            foreach (var entry in rows)
            {
                if (entry.Key == (1 << 4))
                    continue;

                // SpeedConfiguration.SetValue throws if the stored value is outside 0 to 400.
                entry.Value.SetValue(speedSettings.GetValueOf(entry.Key));
            }
        }

        /// <summary>
        /// The rows' pulse rates become the settings' values at 25, 50, 75 and 100 %.
        /// </summary>
        public void SaveSettings(SpeedSettings speedSettings)
        {
            speedSettings.Values = rows.Select(entry => new SpeedSettingsValue((byte)(entry.Key * 25), entry.Value.Value)).ToArray();
        }

        public void SetSpeedLabels(int maxSpeed, string unit)
        {
            foreach (var entry in rows)
            {
                if (entry.Key == (1 << 4))
                    continue;

                // The cast truncates: maxSpeed 250 gives 62, 125, 187 and 250 for rows 1 to 4.
                int rmpValue = entry.Key switch
                {
                    1 => (int)(0.25f * maxSpeed),
                    2 => (int)(0.50f * maxSpeed),
                    3 => (int)(0.75f * maxSpeed),
                    4 => maxSpeed,
                    _ => throw new NotSupportedException("speed value not valid")
                };

                entry.Value.SetSpeedValue(rmpValue, unit);
            }
        }

        private SpeedConfiguration GetRow(byte percentage)
        {
            // Any key other than 1 to 4 throws NotSupportedException.
            if (this.rows.TryGetValue(percentage, out SpeedConfiguration result))
                return result;
            else
                throw new NotSupportedException();
        }

        private void TestClicked_EventHandler(object sender, EventArgs e)
        {
            // Only the four rows subscribe, so sender is always one of them, and its Percentage is
            // its track bar step from 1 to 4.
            this.TestClicked?.Invoke(sender, new TestClickedEventArgs((sender as SpeedConfiguration).Percentage));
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
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "SpeedSettingsContainer";
            this.Size = new System.Drawing.Size(420, 160);
        }
    }
}

/*
 * Dialog for the DduMax pit stop lights. On Save it replaces the preset's LED list with one entry
 * built from the chosen mode, writes the alternate pattern's colours, speed and on/off flag, and
 * then closes. The caller must set Settings before the dialog is shown, as DduShiftLightWizard2
 * does, because every save path reads Settings.Preset.Settings[ControllerType.DduMax]. Choosing
 * individual configuration copies the stored colours and blink speeds into shiftLightLedsData and
 * repaints the LED panel from it.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
using VoCore;

#endregion

namespace BririRo.Plugins.ZenteVel.DDUMAX {
    internal partial class DDUPitStopLightsWizard2 : Form
    {
        /// <summary>
        /// InitializeComponent leaves the Alternate option checked, so saving without changing
        /// anything takes the alternate branch of btnOk_Click.
        /// </summary>
        public DDUPitStopLightsWizard2()
        {
            InitializeComponent();
        }

        void PreLoadShiftLightLedIcons()
        {
        }

        void pnlPitStopLights_MouseLeave(object sender, EventArgs e)
        {
        }

        void pnlPitStopLights_MouseMove(object sender, MouseEventArgs e)
        {
            
        }

        int GetShiftLightsIndex(int x, int y)
        {
            return 0;
        }

        void pnlPitStopLights_Paint(object sender, PaintEventArgs e)
        {
        }

        void DrawLights(Graphics g)
        {
        } 

        void rdPitStopLightsAlternate_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The border on hover marks the colour swatch as clickable. The designer wires only
        /// pnlColor1 to this handler and its MouseLeave partner.
        /// </summary>
        void pnlColor_MouseEnter(object sender, EventArgs e)
        {
            ((Panel) sender).BorderStyle = BorderStyle.FixedSingle;
        }

        void pnlColor_MouseLeave(object sender, EventArgs e)
        {
            ((Panel) sender).BorderStyle = BorderStyle.None;
        }

        void pnlColor_MouseClick(object sender, MouseEventArgs e)
        {
        }

        void chooseColorDialog_ColorChanged(object sender, ColorChangedEventArgs e)
        {
        }

        void pnlPitStopLights_MouseClick(object sender, MouseEventArgs e)
        {
        }

        void UpdateShiftLight(List<LedData> ledsData)
        {
        }

        void DDUPitStopLightsWizard2_Load(object sender, EventArgs e)
        {
            // Starts the list on OFF, its first entry, so the saved speed is an index from 0 to 3
            // instead of -1.
            cmbSpeed.SelectedIndex = 0;
        }

        void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes without writing to Settings, so whatever the previous wizard page saved stays
            // in the preset.
            this.Close();
        }

        /// <summary>
        /// Appends to the preset's LED list without clearing it first, unlike btnOk_Click.
        /// </summary>
        void SaveLedSettings(LedData ledData, DduLedSettings ledSettings)
        {
            var dduSettings = Settings.Preset.Settings[ControllerType.DduMax] as DduMaxSettings;
            dduSettings.LedSettings.Add(ledSettings);
        }

        void SaveWizardSettings(DduMaxSettings dduSettings)
        {
            // GetColorFrom converts the swatch panels' BackColor. Speed is the list index (0 OFF
            // through 3 FAST), and Enabled follows the Alternate option, so the other two modes
            // save the pattern as off.
            dduSettings.SpeedLimiterAlternatePatternSettings.Color = pnlColor1.BackColor.GetColorFrom();
            dduSettings.SpeedLimiterAlternatePatternSettings.Color2 = pnlColor2.BackColor.GetColorFrom();
            dduSettings.SpeedLimiterAlternatePatternSettings.Speed = cmbSpeed.SelectedIndex;
            dduSettings.SpeedLimiterAlternatePatternSettings.Enabled = rdPitStopLightsAlternate.Checked;
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            // Clearing first leaves exactly one LED entry after Save, whichever branch runs, and
            // it replaces the entry DduShiftLightWizard2 added before opening this dialog.
            var dduSettings = Settings.Preset.Settings[ControllerType.DduMax] as DduMaxSettings;
            dduSettings.LedSettings.Clear();

            if (rdPitStopLightsAlternate.Checked)
            {
                var ledSettings = new DduLedSettings
                {
                    SelectedOption = DduSelectedOption.SpeedLimiter,
                    Conditions = new List<DduLedConditionSettings>(),
                    ShiftLight = new ShiftLightSettings()
                };

                // LED numbers are 1-based, 1 to 30. Each condition lights grey above 80 mph, with
                // blinking off.
                for (int idxLed = 1; idxLed <= 30; idxLed++)
                {
                    ledSettings.Conditions.Add(new DduLedConditionSettings
                    {
                        LedNumber = idxLed,
                        Enabled = true,
                        Color = Color.LightGray.GetColorFrom(),
                        CompareWith = DduComparison.GreaterThan,
                        Value = 80,
                        Units = UnitsSpeed.MilesPerHour,
                        BlinkingSpeed = BlinkingPSE.OFF,
                    });
                }

                dduSettings.LedSettings.Add(ledSettings);
            }
            else
            {
                // This branch serves both individual configuration and Disable. It sets no
                // SelectedOption and gives the shift light part fixed defaults: LEDs 1 to 10, no
                // symmetry, blinking off with value ".25".
                var ledSettings = new DduLedSettings
                {
                    Conditions = new List<DduLedConditionSettings>(),
                    ShiftLight = new ShiftLightSettings
                    {
                        Enabled = new EnabledSettings
                        {
                            Equal = new[] {1, 2, 3, 4, 5, 6, 7, 8, 9, 10},
                            Symmetric = false,
                            ShiftPointBegin = false,
                            ShiftPointEnd = false
                        },
                        Blinking = new ShiftLightBlinkingSettings
                        {
                            Enabled = false,
                            Value = ".25"
                        },
                        CheckOnlyOnCar = false,
                        Units = UnitsSpeed.MilesPerHour,
                    }
                };

                // Each LED entry becomes one condition with LED number Y + 1, so Y = 4 gives LED
                // 5. A null Blinking is saved as OFF, and the threshold is 120 mph.
                foreach (var item in shiftLightLedsData)
                {
                    var condition = new DduLedConditionSettings
                    {
                        LedNumber = item.Y + 1,
                        Enabled = true,
                        Color = item.Color.GetColorFrom(),
                        CompareWith = DduComparison.GreaterThan,
                        Value = 120,
                        Units = UnitsSpeed.MilesPerHour,
                        BlinkingSpeed = item.Blinking is null ? BlinkingPSE.OFF : item.Blinking.Value,
                    };

                    ledSettings.Conditions.Add(condition);
                }

                dduSettings.LedSettings.Add(ledSettings);
            }

            // Runs in every mode after the LED list is rebuilt, so the alternate pattern settings
            // are stored even when its Enabled flag is false.
            SaveWizardSettings(dduSettings);

            Close();
        }

        void pnlColor2_MouseClick(object sender, MouseEventArgs e)
        {
        }

        void pnlColor2_MouseEnter(object sender, EventArgs e)
        {
            ((Panel) sender).BorderStyle = BorderStyle.FixedSingle;
        }

        void pnlColor2_MouseLeave(object sender, EventArgs e)
        {
            ((Panel) sender).BorderStyle = BorderStyle.None;
        }

        void rdConfigurePitStopLightsIndividually_CheckedChanged(object sender, EventArgs e)
        {
            // The LED panel takes clicks only while this option is checked.
            pnlPitStopLights.Enabled = rdConfigurePitStopLightsIndividually.Checked;
            if (rdConfigurePitStopLightsIndividually.Checked)
            {
                PreLoadShiftLightLedIcons();

                var dduSettings = Settings.Preset.Settings[ControllerType.DduMax] as DduMaxSettings;
                // Matches each stored condition of the first LED entry to the item whose Y + 1
                // equals its LedNumber, the reverse of the mapping used on save. LedNumber 5
                // updates the item with Y = 4.
                foreach (var condition in dduSettings.LedSettings[0].Conditions)
                {
                    var item = shiftLightLedsData.Find(x => x.Y + 1 == condition.LedNumber);
                    item.Color = condition.Color.GetColor();
                    item.Blinking = condition.BlinkingSpeed;
                }
                // Invalidate queues a repaint so the panel shows the loaded colours and blink
                // states.
                pnlPitStopLights.Invalidate();
            }
        }

        void rdDisablePitStopLights_CheckedChanged(object sender, EventArgs e)
        {
            pnlPitStopLights.Enabled = !rdDisablePitStopLights.Checked;
        }

        void cmbSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}

/*
 * First page of a two-step DduMax LED wizard. Next saves this page's choices into the preset,
 * opens DDUPitStopLightsWizard2 modally with the same Settings object, and closes this form once
 * that dialog returns. SaveDduSettings clears the LED list and the flip and rotate options, then
 * adds one entry: either a ShiftLights entry built from the LED data, or a list of per-LED
 * conditions. SaveWizardSettings then copies the range, units and shift point controls. Saving on
 * the second page clears the LED list again, so only its entry remains; cancelling there keeps
 * this page's entry.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
using VoCore;

#endregion

namespace BririRo.Plugins.ZenteVel.DDUMAX {
    internal partial class DduShiftLightWizard2 : Form
    {
        /// <summary>
        /// InitializeComponent leaves chkShiftLights hidden but checked, so whether the ShiftLights
        /// branch runs when saving rests on grpShiftLights being enabled and visible.
        /// </summary>
        public DduShiftLightWizard2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The shift light panel accepts clicks only while chkShiftLights is checked.
        /// </summary>
        void PreLoadShiftLightButtons()
        {
            pnlShiftLights.Enabled = chkShiftLights.Checked;
        }

        void DduShiftLightWizard2_Load(object sender, EventArgs e)
        {
        }

        void pnlShiftLights_Paint(object sender, PaintEventArgs e)
        {
        }

        void DrawShiftLights(Graphics g)
        {
        }

        void pnlShiftLights_MouseMove(object sender, MouseEventArgs e)
        {

        }

        int GetShiftLightsIndex(int x, int y)
        {
            return 0;
        }

        void pnlShiftLights_MouseLeave(object sender, EventArgs e)
        {
        }

        void pnlShiftLights_MouseClick(object sender, MouseEventArgs e)
        {
        }

        void chooseColorDialog_ColorChanged(object sender, ColorChangedEventArgs e)
        {
        }

        void UpdateLedShiftLight(List<LedData> ledsData)
        {
        }

        void chkShiftLights_CheckedChanged(object sender, EventArgs e)
        {
        }

        void chkBlink_CheckedChanged(object sender, EventArgs e)
        {
        }

        void pnlColorBlinking_MouseLeave(object sender, EventArgs e)
        {
            ((Panel)sender).BorderStyle = BorderStyle.None;
        }

        void pnlColorBlinking_MouseEnter(object sender, EventArgs e)
        {
            ((Panel)sender).BorderStyle = BorderStyle.FixedSingle;
        }

        void pnlColorBlinking_MouseClick(object sender, MouseEventArgs e)
        {
        }

        void UpdateLedBlinking()
        {
        }

        void btnNext_Click(object sender, EventArgs e)
        {
            // On invalid input it returns before anything is hidden or saved, so the user stays on
            // this page.
            if (!DataIsValid())
            {
                return;
            }          

            // Hidden rather than closed, so this form stays alive while the next page runs
            // modally. It is closed only after that page returns.
            Hide();

            // Must run before the next page opens, because that page reads and replaces the same
            // preset's LED list.
            SaveDduSettings();

            // Both pages share one Settings object, so whatever the next page saves is what
            // remains after this form closes.
            new DDUPitStopLightsWizard2
            {
                DduConfigurationScreen = DduConfigurationScreen,
                Settings = Settings
            }.ShowDialog();
            Close();
        }

        void SaveDduSettings()
        {
            // After the clear, this method leaves exactly one LED entry. The flip and rotate
            // options are reset on every save.
            var dduSettings = Settings.Preset.Settings[ControllerType.DduMax] as DduMaxSettings;
            dduSettings.LedSettings.Clear();
            dduSettings.AddtionalSettings.FlipLedX = false;
            dduSettings.AddtionalSettings.FlipLedY = false;
            dduSettings.AddtionalSettings.RotateLed = 0;
                        
            // Builds the ShiftLights entry only when the group is enabled and visible and the
            // hidden checkbox is checked, which it is by default.
            if (grpShiftLights.Enabled && grpShiftLights.Visible && chkShiftLights.Checked)
            {                
                // Equal holds Y + 1 for each LED without a blink speed; for items with Y 0, 1 and
                // 2, where Y 2 blinks, Equal is {1, 2}. The first blinking item in list order
                // supplies BlinkingColor and BlinkingSpeed; with none, they are white and OFF. The
                // blink value is saved as txtBlinkValue's text.
                var ledSettings = new DduLedSettings()
                {
                    SelectedOption = DduSelectedOption.ShiftLights,
                    Conditions = new List<DduLedConditionSettings>(),
                    ShiftLight = new ShiftLightSettings
                    {
                        Enabled = new EnabledSettings
                        {
                            // Take out the blinking light
                            Equal = shiftLightLedsData.Where(x => x.Blinking == null).Select(x => x.Y + 1).ToArray(),
                            Symmetric = chkSymmetric.Checked,
                            ShiftPointBegin = false,
                            ShiftPointEnd = false
                        },
                        Blinking = new ShiftLightBlinkingSettings
                        {
                            Enabled = chkShiftPoint.Checked,
                            Value = txtBlinkValue.Text,
                            UseBothEndOfPeak = false,
                            NumberOfLedsToBlinkOnRpmDrop = 3,
                        },
                        Sweep = new ShiftLightSweepSettings
                        {
                            Enabled = false,
                            Interval = 9,
                            Direction = "L"
                        },
                        BlinkingColor =
                            shiftLightLedsData.Where(x => x.Blinking != null).Any() ?
                            shiftLightLedsData.Where(x => x.Blinking != null).First().Color.GetColorFrom() :
                            Color.White.GetColorFrom(),
                        BlinkingSpeed =
                            shiftLightLedsData.Where(x => x.Blinking != null).Any()
                            ? shiftLightLedsData.Where(x => x.Blinking != null).First().Blinking.Value
                            : BlinkingPSE.OFF,
                        CheckOnlyOnCar = false,
                        Units = UnitsSpeed.MilesPerHour,
                    }
                };                
                dduSettings.LedSettings.Add(ledSettings);
            }
            else
            {
                // Fixed shift light defaults (LEDs 1 to 10, blinking off at ".25"), plus one
                // condition per LED item that lights above 120 mph with its own colour and blink
                // speed.
                var ledSettings = new DduLedSettings()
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

                foreach (var item in shiftLightLedsData)
                {
                    var condition = new DduLedConditionSettings()
                    {
                        LedNumber = item.Y + 1,
                        Enabled = true,
                        Color = item.Color.GetColorFrom(),
                        CompareWith = DduComparison.GreaterThan,
                        Value = 120,
                        Units = UnitsSpeed.MilesPerHour,
                        BlinkingSpeed = item.Blinking == null ? BlinkingPSE.OFF : item.Blinking.Value,
                    };

                    ledSettings.Conditions.Add(condition);
                }

                dduSettings.LedSettings.Add(ledSettings);
            }

            // Runs for both branches, so the range and shift point fields are stored even when no
            // ShiftLights entry was built.
            SaveWizardSettings(dduSettings);
        }

        void SaveWizardSettings(DduMaxSettings dduSettings)
        {
            // The decimal values are cast to int. The designer limits From to 0–150 and To to
            // 0–1000.
            dduSettings.ShiftLightsSettings.From = (int)txtFrom.Value;
            dduSettings.ShiftLightsSettings.To = (int)txtTo.Value;
            // Stores the list index: 0 for MPH, 1 for KMH, or -1 if nothing is selected.
            dduSettings.ShiftLightsSettings.Units = cmbUnits.SelectedIndex;

            // The blink value is stored twice, as text in the LED entry and here as a float.
            dduSettings.NextShiftPointSettings.Value = (float) txtBlinkValue.Value;
            dduSettings.NextShiftPointSettings.Enabled = chkShiftPoint.Checked;
            dduSettings.NextShiftPointSettings.Units = cmbUnits2.SelectedIndex;
            dduSettings.NextShiftPointSettings.Color = pnlColorBlinking.BackColor.GetColorFrom();
            // Speed is the index into Off, Slow, Med and Fast.
            dduSettings.NextShiftPointSettings.Speed = cmbBlinking.SelectedIndex;
        }

        bool DataIsValid()
        {
            return true;
        }

        void cmbBlinking_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateLedBlinking();
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving; the preset is untouched until Next.
            Close();
        }
    }
}

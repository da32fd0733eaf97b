/*
 * A wizard step that edits a clone of the device's current EEPROM image, checks every value
 * against the country's parameter limits, and writes it to the device after the user confirms.
 * OnEnter builds the clone and sets whether Next is enabled from the result of the limit checks.
 * Validate runs the checks again, asks for confirmation, adjusts a few fields, recomputes the
 * checksum and passes the image to DoWork.Parameterize.
 */
using System;
using LightCore;
using LANRONIX.Resources;
using LANRONIX.Device.Swr1;
using LANRONIX.Device;
using LANRONIX.Tools;
using System.Windows.Forms;

namespace LANRONIX.Wizard.Steps
{
    class EnsParameterizationStep : WizardLogicStep
    {
        #region Konstruktoren

        public EnsParameterizationStep(IContainer container, WizardLogic logic)
            : base(container, logic)
        {
            Panel = new UI.Panels.EnsParameterizationNewPanel(this);
            AllowPrevious = true;
            // Next starts disabled and is only enabled once OnEnter's CheckParameters finds all
            // values within their limits.
            AllowNext = false;
            AllowCancel = true;

            TitleNext = Localization.ParameterizationStepButtonAccept;
        }
        #endregion
        #region Methoden

        public override bool Validate()
        {
            var doWork = _container.Resolve<DoWork>();

            // The average-above-upper rule applies only when the country defines a 10-minute
            // average limit. Without one, the check is skipped.
            if (WizardLogic.Data.AvrParamLimit.AverageVoltage10Min != null)
                if (EepromNew.VoltageAverage > EepromNew.VoltageUpper)
                {
                    MessageBoxEx.Show(Program.MainForm, Localization.ParameterizationStepInvalidAverage, Localization.ParameterizationStepInput, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            if (!ValidateParameters())
                return false;

            if (MessageBoxEx.Show(Program.MainForm, Localization.ParameterizationStepWriteParam,
                                  Localization.ParameterizationStepWriteParamTitle, MessageBoxButtons.YesNo,
                                  MessageBoxIcon.Question) == DialogResult.No)
                return false;


            // This is set before UpdateChecksum so that the checksum also covers this field.
            EepromNew.ReloadEnable = 0x5AA4;

            if (WizardLogic.Data.AvrCountryCode == AvrCountryCode.ItalyCei021)
            {
                // Only for ItalyCei021 at version 98, 99 or 101 and above, stage 2 over-voltage
                // takes the stage 1 level and time. For example, version 100 keeps its own stage 2
                // values. The cast expects the image to implement IAvrEeprom408.
                if (WizardLogic.Data.AvrCountryVersion >= 101 || WizardLogic.Data.AvrCountryVersion == 98 || WizardLogic.Data.AvrCountryVersion == 99)
                {
                    ((IAvrEeprom408)EepromNew).VoltageUpperStage2 = EepromNew.VoltageUpper;
                    ((IAvrEeprom408)EepromNew).VoltageUpperStage2Time = ((IAvrEeprom408)EepromNew).VoltageUpperTime;
                }
            }
            // This must come after every field change above. A field written after it would leave
            // a stale checksum in the image.
            EepromNew.UpdateChecksum();
            // The result of Parameterize becomes the step's validation result.
            return doWork.Parameterize(EepromNew);
        }

        public override void OnEnter()
        {
            // All edits are made on this clone. EepromNew is only assigned here, so the clone is
            // replaced each time the step is entered.
            EepromNew = (AvrEepromX)WizardLogic.Data.AvrEepromCurrent.Clone();
            CheckParameters();
            base.OnEnter();

        }

        public void CheckParameters()
        {
            // This is public and can be called again to recompute whether Next is allowed after
            // values change.
            AllowNext = ValidateParameters();
        }
        private bool ValidateParameters()
        {
            var e = EepromNew;
            var e408 = EepromNew as IAvrEeprom408;
            var e414 = EepromNew as IAvrEeprom414;

            // The limit is dynamic because each limit object is read only through MinValue,
            // MaxValue and the optional time members. A null limit counts as no restriction.
            Func<dynamic, double, ushort?, bool> check;
            #region local functions
            check = (limit, value, time) =>
                        {
                            // A NaN value is treated as 0 and so must lie within the limit's
                            // range.
                            if (double.IsNaN(value))
                                value = 0;

                            if (limit != null)
                            {
                                // The value is rounded to one decimal before the comparison. For
                                // example, 253.04 becomes 253.0 and passes against a MaxValue of
                                // 253.
                                if (Math.Round((decimal)value, 1) < (decimal)limit.MinValue || Math.Round((decimal)value, 1) > (decimal)limit.MaxValue)
                                    return false;
                                try
                                {
                                    // Time is only checked when the limit specifies both bounds
                                    // and the caller passes a time. A limit object lacking these
                                    // members throws RuntimeBinderException, which is caught, so
                                    // only the value is checked.
                                    if (limit.MinTimeSpecified && limit.MaxTimeSpecified && time.HasValue)
                                        if (time.Value < limit.MinTime || time.Value > limit.MaxTime)
                                            return false;
                                }
                                catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                                {
                                }
                            }
                            return true;
                        };
            #endregion local functions

            // The stage 1 times are only passed for IAvrEeprom408 images. For other images, only
            // the values are checked.
            if ((!check(WizardLogic.Data.AvrParamLimit.UnderVoltageLevel1, e.VoltageLower, e408 == null ? (ushort?)null : e408.VoltageLowerTime)) ||
                (!check(WizardLogic.Data.AvrParamLimit.OverVoltageLevel1, e.VoltageUpper, e408 == null ? (ushort?)null : e408.VoltageUpperTime)) ||
                (!check(WizardLogic.Data.AvrParamLimit.AverageVoltage10Min, e.VoltageAverage, null)) ||
                (!check(WizardLogic.Data.AvrParamLimit.UnderFrequencyLevel1, e.FrequencyLower, e408 == null ? (ushort?)null : e408.FrequencyLowerTime)) ||
                (!check(WizardLogic.Data.AvrParamLimit.OverFrequencyLevel1, e.FrequencyUpper, e408 == null ? (ushort?)null : e408.FrequencyUpperTime)) ||
                (!check(WizardLogic.Data.AvrParamLimit.RestartTime, e.RestartTime, null)))
                return false;

            // Stage 2 limits are checked only for images implementing IAvrEeprom408.
            if (e408 != null)
            {
                if (
                    (!check(WizardLogic.Data.AvrParamLimit.UnderVoltageLevel2, e408.VoltageLowerStage2,
                            e408.VoltageLowerStage2Time)) ||
                    (!check(WizardLogic.Data.AvrParamLimit.OverVoltageLevel2, e408.VoltageUpperStage2,
                            e408.VoltageUpperStage2Time)) ||
                    (!check(WizardLogic.Data.AvrParamLimit.UnderFrequencyLevel2, e408.FrequencyLowerStage2,
                            e408.FrequencyLowerStage2Time)))
                    return false;
            }

            // Restart limits are checked only for images implementing IAvrEeprom414.
            if (e414 != null)
            {
                if ((!check(WizardLogic.Data.AvrParamLimit.RestartUnderFrequency, e414.RestartFrequencyLower, null)) ||
                    (!check(WizardLogic.Data.AvrParamLimit.RestartOverFrequency, e414.RestartFrequencyUpper, null)) ||
                    (!check(WizardLogic.Data.AvrParamLimit.RestartUnderVoltage, e414.RestartVoltageLower, null)) ||
                    (!check(WizardLogic.Data.AvrParamLimit.RestartOverVoltage, e414.RestartVoltageUpper, null)) ||
                    (!check(WizardLogic.Data.AvrParamLimit.RestartTimeAfterError, e414.RestartTimeAfterError, null)))
                    return false;
            }

            return true;
        }
        #endregion Methoden
        #region Properties

        /// <summary>
        /// This exposes the same limits object that ValidateParameters reads.
        /// </summary>
        public LimitsCountry Limits
        {
            get { return WizardLogic.Data.AvrParamLimit; }
        }

        public AvrEepromX EepromNew { get; private set; }

        #endregion Properties
    }
}

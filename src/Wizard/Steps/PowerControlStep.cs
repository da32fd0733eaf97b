/*
 * Lets the user edit a device's power-control settings in a wizard step, then writes them to the
 * device once the step is confirmed. OnEnter copies the current values from WizardLogic.Data into
 * the step's properties, and the PowerControlPanel edits them there. Validate resolves the device
 * features from the container, writes each setting, reads it back and stores the read value in
 * WizardLogic.Data. Optional groups are written only when their Allow flag, read live from
 * WizardLogic.Data, is true. OnEnter has to run before Validate, because the constructor leaves
 * several configurations null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using LightCore;
using LANRONIX.Device;
using LANRONIX.Resources;
using LANRONIX.Tools;
using LANRONIX.UI.Panels;
using CAsoft.IO.Spf;
using LANRONIX.Device.Contracts;
using LANRONIX.Device.Swr2;

namespace LANRONIX.Wizard.Steps
{
    /// <summary>
    /// Holds the editable copy of the settings; the capability flags and ranges are not stored here
    /// but read from WizardLogic.Data on each access.
    /// </summary>
    class PowerControlStep : WizardLogicStep
    {
        public enum PowerControlMode
        {
            Fixed = 0,
            Online
        }

        public LsrVersion LsrVersion { get; set; }

        public double NominalMaxAcApparentPower
        {
            get
            {
                return WizardLogic.Data.NominalMaxAcApparentPower;
            }
        }

        /// <summary>
        /// Starts as a none value so the panel has an object before OnEnter replaces it with a
        /// clone of the stored value.
        /// </summary>
        public FixedReactivePower FixedReactivePower { get; set; } = new FixedReactivePowerNone();
        public List<FixedReactivePower> FixedReactivePowerDefault { get; set; } = new List<FixedReactivePower>();

        public Device.Mmi.EvuConfiguration MmiEvuConfiguration { get; set; } = Device.Mmi.EvuConfiguration.GetBlank();

        public FixedReactivePower FixedReactivePowerFallback { get; set; } = new FixedReactivePowerNone();
        public List<FixedReactivePower> FixedReactivePowerFallbackDefault { get; set; } = new List<FixedReactivePower>();

        public PowerOverFrequencyConfiguration PowerOverFrequencyConfiguration { get; set; }

        public bool PowerOverFrequencyReductionEnabled { get; set; }

        public bool PowerOverFrequencyIncreaseEnabled { get; set; }

        public PowerOverVoltageConfiguration PowerOverVoltageConfiguration { get; set; }

        public StartUpRampConfiguration StartUpRampConfiguration { get; set; }

        public LvrtHvrtConfiguration LvrtHvrtConfiguration { get; set; }

        public RoCoFConfiguration RoCoFConfiguration { get; set; }

        public bool PowerOverVoltageEnabled { get; set; }

        private double _activePower;

        /// <summary>
        /// The setter clamps into the range given by ActivePowerLimitRangeMin and
        /// ActivePowerLimitRangeMax, which are read from WizardLogic.Data at the moment of the set;
        /// e.g. with a range of 0 to 10000, setting 12000 stores 10000 and setting -5 stores 0.
        /// </summary>
        public double ActivePowerLimit
        {
            get
            {
                return _activePower;
            }

            set
            {
                if (value > ActivePowerLimitRangeMax)
                {
                    _activePower = ActivePowerLimitRangeMax;
                }
                else if (value < ActivePowerLimitRangeMin)
                {
                    _activePower = ActivePowerLimitRangeMin;
                }
                else
                {
                    _activePower = value;
                }
            }
        }

        /// <summary>
        /// Lowest minimum-voltage limit as a ratio: VoltageLnMin limits are divided by 230.0 and
        /// VoltageLlMin limits by 400.0, then the smallest result is taken; e.g. limits 184 (Ln)
        /// and 340 (Ll) give 0.8 and 0.85, so 0.8. Every matching parameter must be a
        /// GipParameterLimitAndTime or the cast throws, and with no matching parameter Min throws
        /// InvalidOperationException.
        /// </summary>
        public double VoltageMinForQuCei021 =>
            WizardLogic.Data.GipParameters
                .Where(p => p.Target == GipTarget.VoltageLnMin || p.Target == GipTarget.VoltageLlMin)
                .Select(p => p.Target == GipTarget.VoltageLnMin ? ((GipParameterLimitAndTime)p).Limit / 230.0 : ((GipParameterLimitAndTime)p).Limit / 400.0)
                .Min(p => p);

        /// <summary>
        /// Same scaling for the maximum limits, but the largest result is taken; e.g. 253 (Ln) and
        /// 440 (Ll) give 1.1 each, so 1.1. With no matching parameter Max throws as well.
        /// </summary>
        public double VoltageMaxForQuCei021 =>
            WizardLogic.Data.GipParameters
                .Where(p => p.Target == GipTarget.VoltageLnMax || p.Target == GipTarget.VoltageLlMax)
                .Select(p => p.Target == GipTarget.VoltageLnMax ? ((GipParameterLimitAndTime)p).Limit / 230.0 : ((GipParameterLimitAndTime)p).Limit / 400.0)
                .Max(p => p);

        public bool AllowPf => WizardLogic.Data.AllowPowerOverFrequency;
        public bool AllowPu => WizardLogic.Data.IsPowerOverVoltageSupported;
        public bool AllowStartUpRamp => WizardLogic.Data.IsStartUpRampSupported;
        public bool AllowSettlingTimeForExtReactivePowerControl => WizardLogic.Data.IsSettlingTimeForExtReactivePowerControlSupported;
        public bool AllowLvrtHvrt => WizardLogic.Data.IsLvrtHvrtSupported;
        public bool AllowRoCoF => WizardLogic.Data.IsRoCoFSupported;
        /// <summary>
        /// True only when the Available flag is set in the reported reactive power features.
        /// </summary>
        public bool AllowReactivePowerControl => WizardLogic.Data.AvailableReactivePowerFeatures.HasFlag(ReactivePowerFeatures.Available);
        public bool AllowReactivePowerQ => WizardLogic.Data.AllowReactivePowerQ;
        public double MaxDeltaCosPhiForCosPhi => WizardLogic.Data.MaxDeltaCosPhiForCosPhi;
        public double MaxDeltaCosPhiForQ => WizardLogic.Data.MaxDeltaCosPhiForQ;
        public double ActivePowerLimitRangeMin
        {
            get
            {
               return WizardLogic.Data.MaxAcActivePowerRangeMin;
            }
        }

        public double ActivePowerLimitRangeMax
        {
            get
            {
                return WizardLogic.Data.MaxAcActivePowerRangeMax;
            }
        }

        public double SettlingTimeForExtReactivePowerControl { get; set; }

        public bool ZeroFeedInEnabled { get; set; }
        /// <summary>
        /// Computed from the stored Time on each access, so it is true exactly when that Time is
        /// 1.0 or more, the opposite of how OnEnter derives ZeroFeedInEnabled.
        /// </summary>
        public bool IsExternalPowerReductionTimeSupportedChangeAllowed { get => WizardLogic.Data.ExternalPowerReductionTime.Time >= 1.0f; }
        public bool IsExternalPowerReductionTimeSupported { get => WizardLogic.Data.IsExternalPowerReductionTimeSupported; }
        public ExternalPowerReductionTimeConfiguration ExternalPowerReductionTime { get; set; }

        public TimeSpan ExternalControlFallbackTimeout { get; set; }
        public ReactivePowerStrategySelection ExternalControlFallbackStrategySelection { get; set; }
        public bool AllowReactivePowerControlFallback { get => WizardLogic.Data.IsExternalControlFallbackStrategySupported; }

        /// <summary>
        /// Features start disabled and configurations null; OnEnter later fills them from
        /// WizardLogic.Data.
        /// </summary>
        public PowerControlStep(IContainer container, WizardLogic logic) :
            base(container, logic)
        {
            PowerOverFrequencyReductionEnabled = false;
            PowerOverFrequencyIncreaseEnabled = false;
            PowerOverFrequencyConfiguration = null;
            PowerOverVoltageEnabled = false;
            PowerOverVoltageConfiguration = null;
            StartUpRampConfiguration = null;
            SettlingTimeForExtReactivePowerControl = 0.0;
            LvrtHvrtConfiguration = null;
            RoCoFConfiguration = null;

            // The panel receives this step and works directly on its properties.
            Panel = new PowerControlPanel(container, this);

            AllowPrevious = true;
            AllowNext = true;
            AllowCancel = true;
        }

        /// <summary>
        /// All step properties are populated from WizardLogic.Data before base.OnEnter is called.
        /// </summary>
        public override void OnEnter()
        {
            LsrVersion = WizardLogic.Data.LsrVersion;
            // Goes through the clamping setter, so a stored value outside the current range is
            // pulled into it.
            ActivePowerLimit = WizardLogic.Data.MaxAcActivePower;

            // Cloned, so panel edits to the reactive power values do not reach WizardLogic.Data
            // until Validate reads them back from the device; the default lists and the other
            // configurations are assigned directly.
            FixedReactivePower = (FixedReactivePower)WizardLogic.Data.FixedReactivePower.Clone();
            FixedReactivePowerDefault = WizardLogic.Data.FixedReactivePowerDefault;

            FixedReactivePowerFallback = (FixedReactivePower)WizardLogic.Data.FixedReactivePowerFallback.Clone();
            FixedReactivePowerFallbackDefault = WizardLogic.Data.FixedReactivePowerFallbackDefault;

            MmiEvuConfiguration = WizardLogic.Data.MmiEvuConfiguration;

            PowerOverFrequencyConfiguration = WizardLogic.Data.PowerOverFrequencyConfiguration;
            PowerOverFrequencyReductionEnabled = WizardLogic.Data.PowerOverFrequencyReductionEnabled;
            PowerOverFrequencyIncreaseEnabled = WizardLogic.Data.PowerOverFrequencyIncreaseEnabled;
            PowerOverVoltageConfiguration = WizardLogic.Data.PowerOverVoltageConfiguration;
            PowerOverVoltageEnabled = WizardLogic.Data.PowerOverVoltageEnabled;
            StartUpRampConfiguration = WizardLogic.Data.StartUpRampConfiguration;
            SettlingTimeForExtReactivePowerControl = WizardLogic.Data.SettlingTimeForExtReactivePowerControl;
            LvrtHvrtConfiguration = WizardLogic.Data.LvrtHvrtConfiguration;
            // A stored Time below 1.0 counts as zero feed-in; e.g. 0.1 gives true and 2.0 gives
            // false. Validate writes 0.1 for zero feed-in, which reads back as true here on the
            // next entry.
            ZeroFeedInEnabled = WizardLogic.Data.ExternalPowerReductionTime.Time < 1.0f;
            ExternalPowerReductionTime = WizardLogic.Data.ExternalPowerReductionTime;
            ExternalControlFallbackTimeout = WizardLogic.Data.ExternalControlFallbackTimeout;
            ExternalControlFallbackStrategySelection = WizardLogic.Data.ExternalControlFallbackStrategySelection;
            RoCoFConfiguration = WizardLogic.Data.RoCoFConfiguration;
            base.OnEnter();
        }

        /// <summary>
        /// Returns true to let the wizard move on and false to keep the user on this step. All
        /// three features are resolved before the confirmation prompt.
        /// </summary>
        public override bool Validate()
        {
            var mmi = _container.Resolve<LANRONIX.Device.Mmi>();
            var powerFeature = _container.Resolve<IPowerControlFeature>();
            var fixedReactivePowerFeature = _container.Resolve<IFixedReactivePowerControlFeature>();

            // Answering No writes nothing and keeps the user on the step.
            if (MessageBoxEx.Show(Program.MainForm,
                                  Localization.ParameterizationStepWriteParam,
                                  Localization.ParameterizationStepWriteParamTitle,
                                  MessageBoxButtons.YesNo,
                                  MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }

            // Both helpers are disposed however the block is left, including the returns in the
            // catch blocks.
            using (new SpfAutoOffline(_container.Resolve<CAsoft.IO.Spf.Spf>()))
            using (var hlp = new WorkingHelper())
            {
                try
                {
                    hlp.SetWorkingInfo(Localization.TaskStepWritingConfiguration);
                    hlp.SetWorkingProgress(0);

                    //
                    // MaxAcActivePower
                    //

                    powerFeature.WriteMaxAcActivePower(ActivePowerLimit);
                    // Each write is followed by a read, so WizardLogic.Data holds what the device
                    // reports, which may differ from the requested value.
                    WizardLogic.Data.MaxAcActivePower = powerFeature.ReadMaxAcActivePower();

                    hlp.SetWorkingProgress(10);

                    // 
                    // FixedReactivePower
                    //

                    fixedReactivePowerFeature.WriteReactivePower(ReactivePowerStrategy.Default, new FixedReactivePowerNone());
                    // The Default strategy was just set to none, and only then receives the edited
                    // value; the value read back replaces the stored one.
                    fixedReactivePowerFeature.WriteReactivePower(ReactivePowerStrategy.Default, FixedReactivePower);
                    WizardLogic.Data.FixedReactivePower = fixedReactivePowerFeature.ReadReactivePower(ReactivePowerStrategy.Default);

                    hlp.SetWorkingProgress(20);

                    //
                    // FixedReactivePowerFallback, ExternalControlFallbackStrategySelection, ExternalControlFallbackTimeout
                    //

                    if (AllowReactivePowerControlFallback)
                    {
                        // The Fallback strategy follows the same none-then-value order, followed
                        // by the fallback selection and timeout. The whole block is skipped when
                        // fallback is not supported, leaving the stored fallback values unchanged.
                        fixedReactivePowerFeature.WriteReactivePower(ReactivePowerStrategy.Fallback, new FixedReactivePowerNone());
                        fixedReactivePowerFeature.WriteReactivePower(ReactivePowerStrategy.Fallback, FixedReactivePowerFallback);
                        WizardLogic.Data.FixedReactivePowerFallback = fixedReactivePowerFeature.ReadReactivePower(ReactivePowerStrategy.Fallback);

                        hlp.SetWorkingProgress(30);

                        fixedReactivePowerFeature.WriteReactivePowerFallbackSelection(ExternalControlFallbackStrategySelection);
                        fixedReactivePowerFeature.WriteReactivePowerFallbackTimeout(ExternalControlFallbackTimeout);
                        WizardLogic.Data.ExternalControlFallbackStrategySelection = fixedReactivePowerFeature.ReadReactivePowerFallbackSelection();
                        WizardLogic.Data.ExternalControlFallbackTimeout = fixedReactivePowerFeature.ReadReactivePowerFallbackTimeout();
                    }

                    hlp.SetWorkingProgress(40);

                    //
                    // EvuConfiguration
                    //

                    if (MmiEvuConfiguration.IsBlank)
                    {
                        // A blank configuration disables EVU handling before the blank is written
                        // and read back.
                        mmi.DisableEvuConfiguration();
                        mmi.WriteEvuConfiguration(Device.Mmi.EvuConfiguration.GetBlank());
                        WizardLogic.Data.MmiEvuConfiguration = mmi.ReadEvuConfiguration();
                    }
                    else
                    {
                        // A non-blank configuration is written and read back, and EVU handling is
                        // enabled only after that.
                        mmi.WriteEvuConfiguration(MmiEvuConfiguration);
                        WizardLogic.Data.MmiEvuConfiguration = mmi.ReadEvuConfiguration();
                        mmi.EnableEvuConfiguration();
                    }

                    hlp.SetWorkingProgress(50);

                    //
                    // PowerOverFrequency
                    //

                    if (AllowPf)
                    {
                        // The configuration is written before the reduction and increase flags are
                        // set, and both flags are read back separately.
                        powerFeature.WritePowerOverFrequency(PowerOverFrequencyConfiguration);
                        WizardLogic.Data.PowerOverFrequencyConfiguration = powerFeature.ReadPowerOverFrequency();

                        powerFeature.EnablePowerOverFrequency(PowerOverFrequencyReductionEnabled, PowerOverFrequencyIncreaseEnabled);
                        WizardLogic.Data.PowerOverFrequencyReductionEnabled = powerFeature.IsPowerOverFrequencyReductionEnabled();
                        WizardLogic.Data.PowerOverFrequencyIncreaseEnabled = powerFeature.IsPowerOverFrequencyIncreaseEnabled();
                    }

                    hlp.SetWorkingProgress(60);

                    //
                    // PowerOverVoltage
                    //

                    if (AllowPu)
                    {
                        powerFeature.WritePowerOverVoltage(PowerOverVoltageConfiguration);
                        WizardLogic.Data.PowerOverVoltageConfiguration = powerFeature.ReadPowerOverVoltage();

                        powerFeature.EnablePowerOverVoltage(PowerOverVoltageEnabled);
                        WizardLogic.Data.PowerOverVoltageEnabled = powerFeature.IsPowerOverVoltageEnabled();
                    }

                    hlp.SetWorkingProgress(70);

                    //
                    // StartUpRampConfiguration
                    //

                    if (AllowStartUpRamp)
                    {
                        powerFeature.WriteStartUpRamp(StartUpRampConfiguration);
                        WizardLogic.Data.StartUpRampConfiguration = powerFeature.ReadStartUpRamp();
                    }

                    hlp.SetWorkingProgress(75);

                    //
                    // SettlingTimeForExtReactivePowerControl
                    //

                    if (AllowSettlingTimeForExtReactivePowerControl)
                    {
                        fixedReactivePowerFeature.WriteSettlingTimeForExtReactivePowerControl(SettlingTimeForExtReactivePowerControl);
                        WizardLogic.Data.SettlingTimeForExtReactivePowerControl = fixedReactivePowerFeature.ReadSettlingTimeForExtReactivePowerControl();
                    }

                    hlp.SetWorkingProgress(85);

                    //
                    // ExternalPowerReductionTime
                    //

                    if (IsExternalPowerReductionTimeSupported)
                    {
                        // Writes the object held in WizardLogic.Data, not the step's
                        // ExternalPowerReductionTime property; zero feed-in only overrides its
                        // Time with 0.1 beforehand.
                        if(WizardLogic.Data.ExternalPowerReductionTime.IsPt1OrGradientSupported)
                        { 
                            if (ZeroFeedInEnabled) WizardLogic.Data.ExternalPowerReductionTime.Time = 0.1f;
                            powerFeature.WriteExternalPowerReductionTime(WizardLogic.Data.ExternalPowerReductionTime);
                            WizardLogic.Data.ExternalPowerReductionTime = powerFeature.ReadExternalPowerReductionTime();
                        }
                        else if (ZeroFeedInEnabled)
                        {
                            // Without IsPt1OrGradientSupported, only zero feed-in causes a write,
                            // using a fresh configuration with Time 0.1; otherwise nothing is
                            // written for this group.
                            powerFeature.WriteExternalPowerReductionTime(new ExternalPowerReductionTimeConfiguration(){Time = 0.1f});
                            WizardLogic.Data.ExternalPowerReductionTime = powerFeature.ReadExternalPowerReductionTime();
                        }
                    }

                    hlp.SetWorkingProgress(95);

                    //
                    // LvrtHvrtConfiguration
                    //

                    if (AllowLvrtHvrt)
                    {
                        powerFeature.WriteLvrtHvrt(LvrtHvrtConfiguration);
                        WizardLogic.Data.LvrtHvrtConfiguration = powerFeature.ReadLvrtHvrt();
                    }

                    hlp.SetWorkingProgress(97);

                    //
                    // RoCoFConfiguration
                    //

                    if (AllowRoCoF)
                    {
                        powerFeature.WriteRoCoF(RoCoFConfiguration);
                        WizardLogic.Data.RoCoFConfiguration = powerFeature.ReadRoCoF();
                    }

                    hlp.SetWorkingProgress(100);
                }
                catch (NotSupportedException ex)
                {
                    // Settings written before the failure stay on the device and in
                    // WizardLogic.Data; returning false keeps the user on this step.
                    Program.WriteErrorLog(ex);

                    MessageBoxEx.Show(Program.MainForm,
                                      Localization.TaskStepActivationFailed,
                                      Localization.GlobalError,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Warning);

                    return false;
                }
                catch (SpfCommunicationException ex)
                {
                    // Communication failures are handled the same way with a different message;
                    // other exception types are not caught here.
                    Program.WriteErrorLog(ex);

                    MessageBoxEx.Show(Program.MainForm,
                                      Localization.GlobalCommunicationError,
                                      Localization.GlobalError,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Warning);

                    return false;
                }
            }

            // Reached only when the user confirmed and every applicable write and read-back
            // completed.
            return true;
        }
 
    }
}

/*
 * Lets the user choose a TCP or serial link to an inverter, and enables Next only while the input
 * for the chosen link passes a simple check. The constructor loads the last used link from
 * Settings through the property setters, so AllowNext already matches the loaded values. Validate
 * connects, resolves the device feature services and reads identity, grid protection and power
 * control data into the shared WizardLogic.Data, advancing a progress indicator as it goes. Reads
 * the device may not offer are logged on NotSupportedException and replaced with defaults, while
 * hard failures show a warning and return false. Only a fully successful run writes the link back
 * to Settings.
 */
using System;
using System.Linq;
using CAsoft.IO.Spf;
using LightCore;
using LANRONIX.Device;
using LANRONIX.Device.Contracts;
using LANRONIX.Device.Swr2;
using LANRONIX.Resources;
using LANRONIX.Tools;
using LANRONIX.UI.Panels;

namespace LANRONIX.Wizard.Steps
{
    internal class ConnectionStep : WizardLogicStep
    {
        /// <summary>
        /// These initial values matter only until the constructor copies Settings in. The host
        /// starts as an empty string because the Connection setter runs first and calls Trim on it.
        /// </summary>
        private ConnectionType _connectionType = ConnectionType.Tcp;
        private string _tcpHostName = "";
        /// <summary>
        /// Bus addresses are passed unchanged to Inverter.Init, and neither setter limits them, so
        /// any byte from 0 to 255 is accepted.
        /// </summary>
        private byte _tcpBusAddress = 255;
        private byte _serialPort = 1;
        private byte _serialBusAddress = 255;

        public ConnectionStep(IContainer container, WizardLogic logic)
            : base(container, logic)
        {
            Panel = new ConnectionPanel(this);

            // AllowNext starts false here but is recomputed by the property setters called below.
            AllowPrevious = false;
            AllowNext = false;
            AllowCancel = true;


            // The order matters: Connection is set first and computes AllowNext from the initial
            // field values. Then TcpHostName or SerialPort, whichever matches the loaded type,
            // recomputes it from the loaded value.
            var settings = _container.Resolve<Settings>();
            Connection = settings.Connection;
            TcpHostName = settings.TcpHostName;
            TcpBusAddress = settings.TcpBusAddress;
            SerialPort = settings.SerialPort;
            SerialBusAddress = settings.SerialBusAddress;
        }

        /// <summary>
        /// Switching the link type re-evaluates AllowNext for the newly chosen link. Input typed
        /// for the other link is ignored by this check.
        /// </summary>
        public ConnectionType Connection
        {
            get { return _connectionType; }
            set
            {
                _connectionType = value;

                if (_connectionType == ConnectionType.Tcp)
                {
                    AllowNext = _tcpHostName.Trim().Length > 0 &&
                                 _tcpHostName.Count(c => c == ':') == 0 &&
                                 _tcpHostName.Count(c => c == '/') == 0;
                }
                else
                {
                    // A serial port of 0 keeps Next disabled. Any value from 1 to 255 enables it.
                    AllowNext = _serialPort > 0;
                }
            }
        }

        /// <summary>
        /// The value must not be null, since the check calls Trim on it. AllowNext changes only
        /// while TCP is selected.
        /// </summary>
        public string TcpHostName
        {
            get { return _tcpHostName; }
            set
            {
                _tcpHostName = value;

                if (_connectionType == ConnectionType.Tcp)
                {
                    AllowNext = _tcpHostName.Trim().Length > 0 &&
                                _tcpHostName.Count(c => c == ':') == 0 &&
                                _tcpHostName.Count(c => c == '/') == 0;
                }
            }
        }

        public byte TcpBusAddress
        {
            get { return _tcpBusAddress; }
            set { _tcpBusAddress = value; }
        }

        public byte SerialPort
        {
            get { return _serialPort; }
            set
            {
                _serialPort = value;

                // As with the host name, only the active link type affects AllowNext.
                if (_connectionType == ConnectionType.Serial)
                {
                    AllowNext = _serialPort > 0;
                }
            }
        }

        public byte SerialBusAddress
        {
            get { return _serialBusAddress; }
            set { _serialBusAddress = value; }
        }

        /// <summary>
        /// Returns true only when every mandatory read and check passes. Each early return false
        /// leaves Settings unchanged, so the wizard stays on this step. NotSupportedException is
        /// caught only around specific reads, so one thrown from an unguarded read leaves this
        /// method instead of returning false.
        /// </summary>
        public override bool Validate()
        {
            var inverter = _container.Resolve<Inverter>();
            // Data is reset at the start of every attempt, before any device value is read into
            // it.
            WizardLogic.Data.Reset();

            // Both using blocks dispose on every exit, including each early return false and each
            // caught exception. The working indicator and the SpfAutoOffline scope therefore end
            // whether reading succeeds or fails.
            using (var workingHelper = new WorkingHelper())
            using (new SpfAutoOffline(_container.Resolve<Spf>()))
            {
                workingHelper.SetWorkingInfo(Localization.ConnectionStepReadProductData);
                workingHelper.SetWorkingProgress(0);

                // This try catches only SpfCommunicationException and InvalidSerialNoException.
                // Communication errors get an error icon, while the other failures in this method
                // use a warning icon.
                try
                {
                    // The Init overload depends on the link type: a host name with a bus address
                    // for TCP, or a port number with a bus address for serial.
                    if (_connectionType == ConnectionType.Tcp)
                    {
                        inverter.Init(_tcpHostName, _tcpBusAddress);
                    }
                    else
                    {
                        inverter.Init(_serialPort, _serialBusAddress);
                    }

                    Mmi mmi;
                    IPowerControlFeature pwrCtrlFeature;
                    IFixedReactivePowerControlFeature fixedRtvPwrCtrlFeature;

                    // The three services are resolved only after Init. A NotSupportedException
                    // from any of them is reported with the same unsupported-generation message as
                    // the explicit generation check below.
                    try
                    {
                        mmi = _container.Resolve<Mmi>();
                        pwrCtrlFeature = _container.Resolve<IPowerControlFeature>();
                        fixedRtvPwrCtrlFeature = _container.Resolve<IFixedReactivePowerControlFeature>();
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        MessageBoxEx.Show(Program.MainForm, Localization.ConnectionStepUnsupportedInverterGeneration.FormatWith(System.Windows.Forms.Application.ProductName),
                            Localization.GlobalError,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;
                    }
                    try
                    {
                        // A power id of 0 or 0xFFFF counts as not configured and stops the wizard.
                        // If ReadPowerId itself throws NotSupportedException, the catch below also
                        // sets 0 but the run continues. So an unsupported read is accepted while a
                        // read value of 0 is rejected.
                        WizardLogic.Data.PowerId = pwrCtrlFeature.ReadPowerId();
                        if (WizardLogic.Data.PowerId == 0 || WizardLogic.Data.PowerId == 0xFFFF)
                        {
                            MessageBoxEx.Show(Program.MainForm, Localization.PowerIdNotConfigured,
                                Localization.GlobalError,
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Warning);
                            return false;
                        }

                        WizardLogic.Data.AvailableReactivePowerFeatures = fixedRtvPwrCtrlFeature.ReadAvailableReactivePowerFeatures();
                        WizardLogic.Data.FixedReactivePower = fixedRtvPwrCtrlFeature.ReadReactivePower(ReactivePowerStrategy.Default);

                        // Builds one default entry per reactive power type by asking for the
                        // Default strategy in every LsrMode, in enum value order. Null and
                        // FixedReactivePowerNone results are skipped. For a type already
                        // collected, later results are dropped: if the first two modes both return
                        // a value of the same type, only the first mode's value is kept.
                        var fixedReactivePowerDefault = new System.Collections.Generic.List<FixedReactivePower>();
                        foreach (LsrMode mode in Enum.GetValues(typeof(LsrMode)))
                        {
                            FixedReactivePower value = fixedRtvPwrCtrlFeature.ReadReactivePower(ReactivePowerStrategy.Default, mode);
                            if (value != null)
                            {
                                if (!(value is FixedReactivePowerNone))
                                {
                                    if (!fixedReactivePowerDefault.Exists(x => x.GetType() == value.GetType()))
                                        fixedReactivePowerDefault.Add(value);
                                }
                            }
                        }
                        WizardLogic.Data.FixedReactivePowerDefault = fixedReactivePowerDefault;
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.PowerId = 0;
                        WizardLogic.Data.AvailableReactivePowerFeatures = ReactivePowerFeatures.None;
                        WizardLogic.Data.FixedReactivePower = new FixedReactivePowerNone();
                        WizardLogic.Data.FixedReactivePowerDefault = new System.Collections.Generic.List<FixedReactivePower>();
                    }

                    workingHelper.SetWorkingProgress(10);

                    // Only StringInverterSecondGeneration is accepted. This check runs after the
                    // power id and reactive power reads above, which therefore also run against
                    // other generations.
                    if (inverter.Generation != InverterGeneration.StringInverterSecondGeneration)
                    {
                        MessageBoxEx.Show(Program.MainForm, Localization.ConnectionStepUnsupportedInverterGeneration.FormatWith(System.Windows.Forms.Application.ProductName),
                            Localization.GlobalError,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;
                    }

                    // This is resolved without a guard, so a NotSupportedException here leaves
                    // Validate.
                    var gipFeature = _container.Resolve<IGridInterfaceProtectionFeature>();

                    try
                    {
                        // A device that cannot report its LSR API version is treated as having
                        // incompatible firmware, and the run ends.
                        WizardLogic.Data.LsrVersion = pwrCtrlFeature.ReadLsrApiVersion();
                    }
                    catch (NotSupportedException)
                    {
                        MessageBoxEx.Show(Program.MainForm, Localization.ConnectionStepIncompatibleFirmware.FormatWith(System.Windows.Forms.Application.ProductName),
                            Localization.GlobalError,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;
                    }

                    workingHelper.SetWorkingProgress(15);

                    WizardLogic.Data.GipApiInfo = gipFeature.ReadApiInfo();
                    // The reported GIP API version must be a defined GipApiVersion member. A
                    // numeric value the enum does not name gets the incompatible-firmware message.
                    if (!Enum<GipApiVersion>.IsDefined(WizardLogic.Data.GipApiInfo.ApiVersion))
                    {
                        MessageBoxEx.Show(Program.MainForm, Localization.ConnectionStepIncompatibleFirmware.FormatWith(System.Windows.Forms.Application.ProductName),
                            Localization.GlobalError,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;
                    }

                    workingHelper.SetWorkingProgress(20);


                    WizardLogic.Data.ConfigurationPresetId = inverter.ReadConfigurationPresetId();

                    workingHelper.SetWorkingProgress(25);

                    // Locked grid protection parameters stop the wizard before any of them are
                    // read.
                    if (gipFeature.IsLocked())
                    {
                        MessageBoxEx.Show(Program.MainForm, Localization.ConnectionStepParamLocked,
                            Localization.GlobalError,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;
                    }

                    workingHelper.SetWorkingProgress(30);

                    WizardLogic.Data.GipTargetCounts = gipFeature.ReadTargetCounts();
                    // Ranges are read before the parameters because GipParameter.FromRaw needs
                    // them to convert each raw value.
                    WizardLogic.Data.GipRanges = gipFeature.ReadRanges();

                    workingHelper.SetWorkingProgress(35);

                    // The count is a byte, so the loop reads at most 255 parameters. With i <
                    // count, i never passes 254 and cannot wrap. For example, a count of 3 reads
                    // indices 0, 1 and 2.
                    byte gipParameterCount = gipFeature.ReadNoOfParameters();

                    // The list is cleared right before it is filled with the parameters read
                    // below.
                    WizardLogic.Data.GipParameters.Clear();
                    for (byte i = 0; i < gipParameterCount; ++i)
                    {
                        WizardLogic.Data.GipParameters.Add(GipParameter.FromRaw(gipFeature.ReadParameter(i),
                            WizardLogic.Data.GipRanges));
                    }

                    workingHelper.SetWorkingProgress(40);

                    // Serial and article numbers are stored here but checked only after all later
                    // reads have run.
                    WizardLogic.Data.SerialNo = mmi.ReadSerialNo();
                    WizardLogic.Data.ArticleNo = mmi.ReadArticleNo();

                    workingHelper.SetWorkingProgress(45);

                    // The fallback derives the name from ArticleNo, so this must follow the
                    // ArticleNo read above.
                    try
                    {
                        WizardLogic.Data.ProductName = mmi.ReadInverterProperties().GetTypeLabel();
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.ProductName = Const.GetProductName(WizardLogic.Data.ArticleNo);
                    }

                    // Same pattern: on NotSupportedException the text is looked up from the
                    // article number already read.
                    try
                    {
                        WizardLogic.Data.ArticleNoText = mmi.ReadArticleNoText();
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.ArticleNoText = Const.GetArticleNoText(WizardLogic.Data.ArticleNo);
                    }

                    workingHelper.SetWorkingProgress(50);

                    // All three values succeed or all fall back to 0 together.
                    // NominalMaxAcApparentPower is read here because the max active power fallback
                    // further down is derived from it.
                    try
                    {
                        WizardLogic.Data.NominalMaxAcApparentPower = pwrCtrlFeature.ReadNominalMaxAcApparentPower();
                        WizardLogic.Data.MaxDeltaCosPhiForCosPhi = fixedRtvPwrCtrlFeature.ReadMaxDeltaCosPhiForCosPhi();
                        WizardLogic.Data.MaxDeltaCosPhiForQ = fixedRtvPwrCtrlFeature.ReadMaxDeltaCosPhiForQ();

                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.NominalMaxAcApparentPower = 0;
                        WizardLogic.Data.MaxDeltaCosPhiForCosPhi = 0;
                        WizardLogic.Data.MaxDeltaCosPhiForQ = 0;
                    }

                    workingHelper.SetWorkingProgress(60);

                    try
                    {
                        // Each capability query below is guarded on its own. An unsupported query
                        // is logged and its flag set to false without affecting the others.
                        WizardLogic.Data.IsLockInOutVoltageOrPowerSupported = fixedRtvPwrCtrlFeature.IsLockInOutVoltageOrPowerSupported();
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.IsLockInOutVoltageOrPowerSupported = false;
                    }

                    try
                    {
                        WizardLogic.Data.IsQuForTorD4Supported = fixedRtvPwrCtrlFeature.IsQuForTorD4Supported();
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.IsQuForTorD4Supported = false;
                    }

                    try
                    {
                        WizardLogic.Data.IsMinCosPhiForQuSupported = fixedRtvPwrCtrlFeature.IsMinCosPhiForQuSupported();
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.IsMinCosPhiForQuSupported = false;
                    }

                    try
                    {
                        WizardLogic.Data.IsDelayReactionTimeForQuSupported = fixedRtvPwrCtrlFeature.IsDelayReactionTimeForQuSupported();
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.IsDelayReactionTimeForQuSupported = false;
                    }

                    try
                    {
                        WizardLogic.Data.IsDeadbandForQuSupported = fixedRtvPwrCtrlFeature.IsDeadbandForQuSupported();
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.IsDeadbandForQuSupported = false;
                    }

                    try
                    {
                        WizardLogic.Data.IsKFactorForQuSupported = fixedRtvPwrCtrlFeature.IsKFactorForQuSupported();
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.IsKFactorForQuSupported = false;
                    }

                    try
                    {
                        WizardLogic.Data.IsQNormalForQuSupported = fixedRtvPwrCtrlFeature.IsQNormalForQuSupported();
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.IsQNormalForQuSupported = false;
                    }

                    try
                    {
                        WizardLogic.Data.IsReactivePowerQpCharacteristicSupported = fixedRtvPwrCtrlFeature.IsReactivePowerQpCharacteristicSupported();
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.IsReactivePowerQpCharacteristicSupported = false;
                    }

                    try
                    {
                        // Here support is inferred from whether the read succeeds, not from a
                        // query. On failure the time is also zeroed.
                        WizardLogic.Data.SettlingTimeForExtReactivePowerControl = fixedRtvPwrCtrlFeature.ReadSettlingTimeForExtReactivePowerControl();
                        WizardLogic.Data.IsSettlingTimeForCosPhiPCharacteristicSupported = true;
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.IsSettlingTimeForCosPhiPCharacteristicSupported = false;
                        WizardLogic.Data.SettlingTimeForExtReactivePowerControl = 0;
                    }

                    try
                    {
                        WizardLogic.Data.IsSettlingTimeForExtReactivePowerControlSupported = fixedRtvPwrCtrlFeature.IsSettlingTimeForExtReactivePowerControlSupported();
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.IsSettlingTimeForExtReactivePowerControlSupported = false;
                    }

                    try
                    {
                        // On failure only the support flag is cleared; ExternalPowerReductionTime
                        // is not assigned here.
                        WizardLogic.Data.ExternalPowerReductionTime = pwrCtrlFeature.ReadExternalPowerReductionTime();
                        WizardLogic.Data.IsExternalPowerReductionTimeSupported = true;
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.IsExternalPowerReductionTimeSupported = false;
                    }

                    try
                    {
                        WizardLogic.Data.DefaultMinCosPhiForQu = fixedRtvPwrCtrlFeature.ReadDefaultMinCosPhiForQu();
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        // Without the read, the default minimum cos phi for Q(U) is taken as 1.
                        WizardLogic.Data.DefaultMinCosPhiForQu = 1;
                    }

                    workingHelper.SetWorkingProgress(65);

                    try
                    {
                        // All-or-nothing: if any read in this block throws, the support flag
                        // becomes false even if the first query returned true. The fallback
                        // settings are then a 60 minute timeout, UseDefault selection, no fixed
                        // reactive power and an empty default list.
                        WizardLogic.Data.IsExternalControlFallbackStrategySupported = fixedRtvPwrCtrlFeature.IsExternalControlFallbackStrategySupported();
                        WizardLogic.Data.ExternalControlFallbackTimeout = fixedRtvPwrCtrlFeature.ReadReactivePowerFallbackTimeout();
                        WizardLogic.Data.ExternalControlFallbackStrategySelection = fixedRtvPwrCtrlFeature.ReadReactivePowerFallbackSelection();
                        WizardLogic.Data.FixedReactivePowerFallback = fixedRtvPwrCtrlFeature.ReadReactivePower(ReactivePowerStrategy.Fallback);

                        // Same per-mode collection as for the Default strategy, but for the
                        // Fallback strategy.
                        var fixedReactivePowerFallbackDefault = new System.Collections.Generic.List<FixedReactivePower>();
                        foreach (LsrMode mode in Enum.GetValues(typeof(LsrMode)))
                        {
                            FixedReactivePower value = fixedRtvPwrCtrlFeature.ReadReactivePower(ReactivePowerStrategy.Fallback, mode);
                            if (value != null)
                            {
                                if (!(value is FixedReactivePowerNone))
                                {
                                    if (!fixedReactivePowerFallbackDefault.Exists(x => x.GetType() == value.GetType()))
                                        fixedReactivePowerFallbackDefault.Add(value);
                                }
                            }
                        }
                        WizardLogic.Data.FixedReactivePowerFallbackDefault = fixedReactivePowerFallbackDefault;
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.IsExternalControlFallbackStrategySupported = false;
                        WizardLogic.Data.ExternalControlFallbackTimeout = TimeSpan.FromMinutes(60);
                        WizardLogic.Data.ExternalControlFallbackStrategySelection = ReactivePowerStrategySelection.UseDefault;
                        WizardLogic.Data.FixedReactivePowerFallback = new FixedReactivePowerNone();
                        WizardLogic.Data.FixedReactivePowerFallbackDefault = new System.Collections.Generic.List<FixedReactivePower>();
                    }

                    try
                    {
                        WizardLogic.Data.IsFourPointCosPhiPCharacteristicSupported = fixedRtvPwrCtrlFeature.IsFourPointCosPhiPCharacteristicSupported();
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.IsFourPointCosPhiPCharacteristicSupported = false;
                    }

                    workingHelper.SetWorkingProgress(80);

                    try
                    {
                        // The fallback derives from the nominal apparent power. For example, a
                        // nominal 10000 gives a maximum of 10000 and a range of 1000 to 10000. If
                        // the nominal value already fell back to 0, all three become 0.
                        WizardLogic.Data.MaxAcActivePower = pwrCtrlFeature.ReadMaxAcActivePower();

                        Double min, max;
                        pwrCtrlFeature.ReadMaxAcActivePowerRange(out min, out max);
                        WizardLogic.Data.MaxAcActivePowerRangeMin = min;
                        WizardLogic.Data.MaxAcActivePowerRangeMax = max;
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.MaxAcActivePower = WizardLogic.Data.NominalMaxAcApparentPower;
                        WizardLogic.Data.MaxAcActivePowerRangeMin = (0.1 * WizardLogic.Data.NominalMaxAcApparentPower);
                        WizardLogic.Data.MaxAcActivePowerRangeMax = WizardLogic.Data.NominalMaxAcApparentPower;
                    }

                    workingHelper.SetWorkingProgress(85);

                    // These three reads are unguarded, so a NotSupportedException from any of them
                    // leaves Validate.
                    WizardLogic.Data.PowerOverFrequencyConfiguration = pwrCtrlFeature.ReadPowerOverFrequency();
                    WizardLogic.Data.PowerOverFrequencyReductionEnabled = pwrCtrlFeature.IsPowerOverFrequencyReductionEnabled();
                    WizardLogic.Data.PowerOverFrequencyIncreaseEnabled = pwrCtrlFeature.IsPowerOverFrequencyIncreaseEnabled();

                    workingHelper.SetWorkingProgress(90);

                    try
                    {
                        // The enabled flag is read first. If the configuration read then throws,
                        // the enabled value stays stored while the support flag becomes false.
                        WizardLogic.Data.PowerOverVoltageEnabled = pwrCtrlFeature.IsPowerOverVoltageEnabled();
                        WizardLogic.Data.PowerOverVoltageConfiguration = pwrCtrlFeature.ReadPowerOverVoltage();
                        WizardLogic.Data.IsPowerOverVoltageSupported = true;
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.IsPowerOverVoltageSupported = false;
                    }

                    try
                    {
                        WizardLogic.Data.StartUpRampConfiguration = pwrCtrlFeature.ReadStartUpRamp();
                        WizardLogic.Data.IsStartUpRampSupported = true;
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.IsStartUpRampSupported = false;
                    }

                    try
                    {
                        // Unlike the start-up ramp, the LVRT/HVRT and RoCoF configurations are
                        // explicitly set to null when unsupported.
                        WizardLogic.Data.LvrtHvrtConfiguration = pwrCtrlFeature.ReadLvrtHvrt();
                        WizardLogic.Data.IsLvrtHvrtSupported = true;
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.IsLvrtHvrtSupported = false;
                        WizardLogic.Data.LvrtHvrtConfiguration = null;
                    }

                    try
                    {
                        WizardLogic.Data.RoCoFConfiguration = pwrCtrlFeature.ReadRoCoF();
                        WizardLogic.Data.IsRoCoFSupported = true;
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        WizardLogic.Data.IsRoCoFSupported = false;
                        WizardLogic.Data.RoCoFConfiguration = null;
                    }

                    SerialNo serialNo = WizardLogic.Data.SerialNo;
                    uint articleNo = WizardLogic.Data.ArticleNo;

                    // These checks run only after all device reads, so a bad serial or article
                    // number still costs a full read pass. An empty serial text gets the same
                    // message as an InvalidSerialNoException.
                    if (serialNo.ToString().Length == 0)
                    {
                        MessageBoxEx.Show(Program.MainForm, Localization.ConnectionStepInvalidSerialNo.FormatWith(System.Windows.Forms.Application.ProductName),
                            Localization.GlobalError,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;
                    }

                    // An article number of 0 is rejected as invalid.
                    if (articleNo == 0)
                    {
                        MessageBoxEx.Show(Program.MainForm, Localization.ConnectionStepInvalidArticleNo.FormatWith(System.Windows.Forms.Application.ProductName),
                            Localization.GlobalError,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;
                    }

                    workingHelper.SetWorkingProgress(95);

                    // The name read is unguarded, unlike the EVU configuration read below.
                    WizardLogic.Data.InverterName = mmi.ReadName();

                    try
                    {
                        WizardLogic.Data.MmiEvuConfiguration = mmi.ReadEvuConfiguration();
                    }
                    catch (NotSupportedException err)
                    {
                        Program.WriteErrorLog(err);
                        // If the device cannot report its EVU configuration, a blank one is stored
                        // instead.
                        WizardLogic.Data.MmiEvuConfiguration = Mmi.EvuConfiguration.GetBlank();
                    }

                    workingHelper.SetWorkingProgress(100);
                }
                catch (SpfCommunicationException err)
                {
                    Program.WriteErrorLog(err);
                    MessageBoxEx.Show(Program.MainForm, Localization.GlobalCommunicationError,
                        Localization.GlobalError,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }
                catch (InvalidSerialNoException err)
                {
                    Program.WriteErrorLog(err);
                    MessageBoxEx.Show(Program.MainForm, Localization.ConnectionStepInvalidSerialNo.FormatWith(System.Windows.Forms.Application.ProductName),
                        Localization.GlobalError,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                    return false;
                }
            }

            // Reached only after a successful read pass and after the using blocks have been
            // disposed. Settings keep their previous link until then.
            var settings = _container.Resolve<Settings>();
            settings.Connection = _connectionType;
            settings.TcpHostName = _tcpHostName;
            settings.TcpBusAddress = _tcpBusAddress;
            settings.SerialPort = _serialPort;
            settings.SerialBusAddress = _serialBusAddress;

            return true;
        }
    }
}

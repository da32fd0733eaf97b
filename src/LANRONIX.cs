/*
 * Writes a new parameter set to a connected inverter over an Spf link, or restores factory
 * defaults there, and holds the two wizard steps that lead into and follow that work. Both DoWork
 * methods resolve their devices and the WizardLogic from the container, keep the link in
 * SpfAutoOffline and report progress through a WorkingHelper. Each runs the same order: backup and
 * checks, log in to Kb and Strg, disable display status and disconnect the grid, write inside a
 * retry loop after an Ens login, then clear errors, re-enable display, connect and log out.
 * EnsModeStep.Validate reads the device EEPROM into the shared WizardLogic.Data and may call
 * ResetToDefault, while EnsAcknowledgmentStep shows the old and current sets kept in that same
 * data. An SpfCommunicationException is logged and shown in a message box, not passed to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CAsoft.IO.Spf;
using GalaSoft.MvvmLight.Ioc;
using LightCore;
using LANRONIX.Annotations;
using LANRONIX.Device;
using LANRONIX.Device.Contracts;
using LANRONIX.Device.Swr1;
using LANRONIX.Properties;
using LANRONIX.Resources;
using LANRONIX.Tools;
using LANRONIX.UI.Contracts;
using LANRONIX.UI.Dialogs;
using LANRONIX.UI.Windows;
using LANRONIX.Wizard;
using LANRONIX.Wizard.Steps;

namespace LANRONIX
{
    /// <summary>
    /// Resolved from the container by EnsModeStep.Validate; it keeps only the container, so each
    /// call resolves its devices and the wizard logic again.
    /// </summary>
    [UsedImplicitly]
    class DoWork
    {
        /// <summary>
        /// Source of every device, the Spf link and WizardLogic; it is also passed on to
        /// WriteParameter, ResetEepromToGermanDefault and WriteEepromAfterReset.
        /// </summary>
        readonly IContainer _container;
        public DoWork(IContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Returns false only when nothing was written: the new set does not match the device under
        /// EqualsEol, or preparation failed. It returns true after a verified write, after a
        /// communication error in the finish block, and also when the user declines a retry and the
        /// wizard is switched to EnsRestorePrevious. So true does not mean the new set is active.
        /// </summary>
        public bool Parameterize(AvrEepromX eepromNew)
        {
            var device = _container.Resolve<Inverter>();
            var mmi = _container.Resolve<Mmi>();
            var avr = _container.Resolve<Avr>();
            var powerControl = _container.Resolve<IPowerControlFeature>();
            var logic = _container.Resolve<WizardLogic>();
            var spf = _container.Resolve<Spf>();
            // The Spf link stays in SpfAutoOffline for the whole sequence and is released at every
            // return below.
            using (new SpfAutoOffline(spf))
            {
                using (var workHelper = new WorkingHelper())
                {
                    try
                    {
                        #region Backup

                        // During recovery, AvrEepromOld was cloned from what the device held after
                        // the failed transfer, so the backup is skipped then.
                        if (!logic.Recovery)
                        {
                            workHelper.SetWorkingInfo(DoWorkLocalization.DoWorkMakeBackup);
                            workHelper.SetWorkingProgress(0.0f);
                            logic.Data.AvrEepromOld.Save(Program.AppDataPath);
                            workHelper.SetWorkingProgress(100.0f);
                        }

                        #endregion

                        #region Check parameterization

                        workHelper.SetWorkingInfo(DoWorkLocalization.DoWorkCheckParamset);
                        workHelper.SetWorkingProgress(0.0f);
                        workHelper.SetWorkingProgress(50.0f);
                        // This comparison runs before any login, so a set that fails EqualsEol
                        // against the device leaves the inverter untouched.
                        var eepromActive = avr.ReadEeprom();
                        workHelper.SetWorkingProgress(100.0f);
                        if (!eepromNew.EqualsEol(eepromActive))
                        {
                            MessageBoxEx.Show(Program.MainForm, DoWorkLocalization.DoWorkParamsetIsNotForInverter, Localization.GlobalError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }

                        #endregion

                        #region Prepare parameterize
                        // The order matters: Kb must be logged in before DisableDisplayStatus, and
                        // Strg before Disconnect. A failed login throws and reaches the catch
                        // below.
                        workHelper.SetWorkingInfo(DoWorkLocalization.DoWorkPrepareTransfer);
                        workHelper.SetWorkingProgress(0.0f);
                        // Login KB
                        if (!device.Login(SpfController.Kb))
                            throw new SpfCommunicationException("mmi: no login possible");
                        workHelper.SetWorkingProgress(25.0f);
                        // Deactivate display messages
                        mmi.DisableDisplayStatus();
                        workHelper.SetWorkingProgress(50.0f);
                        // Login IA4
                        if (!device.Login(SpfController.Strg))
                            throw new SpfCommunicationException("ia4: no login possible");
                        workHelper.SetWorkingProgress(75.0f);
                        // Disable grid separation
                        powerControl.Disconnect();
                        workHelper.SetWorkingProgress(100.0f);
                        #endregion
                    }
                    catch (SpfCommunicationException ex)
                    {
                        // A failure before the write only returns false; no retry is offered at
                        // this stage.
                        Program.WriteErrorLog(ex);
                        MessageBoxEx.Show(Program.MainForm, DoWorkLocalization.DoWorkCommErrorBeforeTransfer, Localization.GlobalError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    // Each Yes on a retry prompt restarts the whole pass, including the Ens login.
                    // A pass ends by breaking after verification, by continuing, or by returning
                    // true after switching the wizard to EnsRestorePrevious.
                    while (true)
                    {
                        try
                        {
                            #region Write parameterset

                            workHelper.SetWorkingInfo(DoWorkLocalization.DoWorkTransferParamset);
                            workHelper.SetWorkingProgress(0.0f);

                            // Login AVR
                            if (!device.Login(SpfController.Ens))
                                throw new SpfCommunicationException("avr: no login possible");
                            workHelper.SetWorkingProgress(50.0f);

                            // Write parameters
                            eepromNew.WriteParameter(_container);
                            workHelper.SetWorkingProgress(100.0f);

                            // Activate parameterset
                            workHelper.SetWorkingInfo(DoWorkLocalization.DoWorkActivateParamset);
                            workHelper.SetWorkingProgress(0.0f);
                            // After ResetWatchdog the thread sleeps four times for one second
                            // each, about four seconds in all, and moves progress 20, 40, 60, 80,
                            // 100 before the read-back.
                            avr.ResetWatchdog();
                            workHelper.SetWorkingProgress(20.0f);
                            System.Threading.Thread.Sleep(1000);
                            workHelper.SetWorkingProgress(40.0f);
                            System.Threading.Thread.Sleep(1000);
                            workHelper.SetWorkingProgress(60.0f);
                            System.Threading.Thread.Sleep(1000);
                            workHelper.SetWorkingProgress(80.0f);
                            System.Threading.Thread.Sleep(1000);
                            workHelper.SetWorkingProgress(100.0f);

                            // Check paramterset on inverter
                            workHelper.SetWorkingInfo(DoWorkLocalization.DoWorkCheckParamset);
                            workHelper.SetWorkingProgress(0.0f);
                            // The read-back goes into the shared data before it is checked, so the
                            // acknowledgment step sees what the device holds even after a
                            // mismatch.
                            logic.Data.AvrEepromCurrent = avr.ReadEeprom();
                            workHelper.SetWorkingProgress(50.0f);
                            // This is a full Equals against the written set, stricter than the
                            // EqualsEol test made before the write.
                            if (!logic.Data.AvrEepromCurrent.Equals(eepromNew))
                            {
                                if (MessageBoxEx.Show(Program.MainForm, DoWorkLocalization.DoWorkTransferFailedRetry, Localization.GlobalError, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                    continue;
                                MessageBoxEx.Show(Program.MainForm, DoWorkLocalization.DoWorkTransferFailedRestore, Localization.GlobalError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // With Recovery set and the mode at EnsRestorePrevious, the ENS
                                // step's OnEnter disables Previous, and its Validate skips the
                                // CheckEeprom test.
                                logic.SetMode(WizardLogic.Modes.EnsRestorePrevious);
                                logic.GotoEnsMode();
                                logic.Recovery = true;
                                return true;
                            }
                            // Even when the data matches, the device's own validity check must
                            // pass before the write counts as done.
                            if (!avr.IsEepromValid())
                            {
                                if (MessageBoxEx.Show(Program.MainForm, DoWorkLocalization.DoWorkTransferInvalidRetry, Localization.GlobalError, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                    continue;
                                MessageBoxEx.Show(Program.MainForm, DoWorkLocalization.DoWorkTransferInvalidRestore, Localization.GlobalError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                logic.SetMode(WizardLogic.Modes.EnsRestorePrevious);
                                logic.GotoEnsMode();
                                logic.Recovery = true;
                                return true;
                            }
                            workHelper.SetWorkingProgress(100.0f);
                            // This is the only way out of the loop that reaches the finish block.
                            break;
                            #endregion
                        }
                        catch (SpfCommunicationException ex)
                        {
                            // A communication error anywhere in the pass offers the same choice:
                            // retry the full pass, or fall back to restoring the previous set.
                            Program.WriteErrorLog(ex);
                            if (MessageBoxEx.Show(Program.MainForm, DoWorkLocalization.DoWorkCommErrorWhileTransfer, Localization.GlobalError, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                continue;
                            MessageBoxEx.Show(Program.MainForm, DoWorkLocalization.DoWorkTransferFailedRestore, Localization.GlobalError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            logic.SetMode(WizardLogic.Modes.EnsRestorePrevious);
                            logic.GotoEnsMode();
                            logic.Recovery = true;
                            return true;
                        }
                    }

                    // Undoes the preparation in order: clear errors, enable display and log out
                    // Kb, then connect the grid and log out Strg.
                    try
                    {
                        #region Finish parameterize

                        workHelper.SetWorkingInfo(DoWorkLocalization.DoWorkFinishTransfer);
                        workHelper.SetWorkingProgress(0.0f);

                        // Clear Error List
                        workHelper.SetWorkingProgress(12.0f);
                        powerControl.ResetErrorState();

                        // Activate display messages
                        workHelper.SetWorkingProgress(24.0f);
                        workHelper.SetWorkingProgress(36.0f);
                        mmi.EnableDisplayStatus();
                        workHelper.SetWorkingProgress(48.0f);
                        device.Logout(SpfController.Kb);

                        // Enable grid separation
                        workHelper.SetWorkingProgress(60.0f);
                        workHelper.SetWorkingProgress(72.0f);
                        powerControl.Connect();
                        workHelper.SetWorkingProgress(84.0f);
                        device.Logout(SpfController.Strg);

                        workHelper.SetWorkingProgress(96.0f);

                        #endregion
                    }
                    catch (SpfCommunicationException ex)
                    {
                        // The set was already verified, so a failure here still returns true.
                        Program.WriteErrorLog(ex);
                        MessageBoxEx.Show(Program.MainForm, DoWorkLocalization.DoWorkCommErrorAfterValidTransfer, Localization.GlobalError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return true;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Returns false when the layout or country code rules out a reset, when preparation fails,
        /// or when any retry prompt is declined. The local restored stays true only through the
        /// break after the final read-back.
        /// </summary>
        public bool ResetToDefault()
        {
            var device = _container.Resolve<Inverter>();
            var mmi = _container.Resolve<Mmi>();
            var avr = _container.Resolve<Avr>();
            var powerControl = _container.Resolve<IPowerControlFeature>();
            var logic = _container.Resolve<WizardLogic>();
            var spf = _container.Resolve<Spf>();
            using (new SpfAutoOffline(spf))
            {
                using (var workHelper = new WorkingHelper())
                {
                    try
                    {
                        #region Backup

                        workHelper.SetWorkingInfo(DoWorkLocalization.DoWorkMakeBackup);
                        // Unlike Parameterize, the backup is saved here even during recovery.
                        logic.Data.AvrEepromOld.Save(Program.AppDataPath);
                        workHelper.SetWorkingInfo(DoWorkLocalization.DoWorkCheckParamset);
                        workHelper.SetWorkingProgress(0.0f);
                        workHelper.SetWorkingProgress(50.0f);
                        // Only the country code is read from the device here; the memory layout
                        // comes from what is already in WizardLogic.Data.
                        logic.Data.AvrCountryCode = avr.ReadCountryCode();
                        workHelper.SetWorkingProgress(100.0f);
                        // Version3 with DE passes; Version3 with any other code gives a warning
                        // and false; any layout ordered after Version3 gives an information box
                        // and false. A layout ordered before Version3 passes both tests.
                        if (logic.Data.AvrMemLayout == AvrMemoryLayout.Version3 && logic.Data.AvrCountryCode != AvrCountryCode.DE)
                        {
                            MessageBoxEx.Show(Program.MainForm, DoWorkLocalization.DoWorkFactoryRestoreOnlyForGermanDevices, Localization.GlobalError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                        if (logic.Data.AvrMemLayout > AvrMemoryLayout.Version3)
                        {
                            MessageBoxEx.Show(Program.MainForm, Localization.ModeStepRestoreFactorySettingsV4x, Localization.ModeStepRestoreFactorySettingsTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        #endregion

                        #region Prepare parameterize
                        // Same preparation order as in Parameterize. A failure here returns false
                        // before anything is reset.
                        workHelper.SetWorkingInfo(DoWorkLocalization.DoWorkPrepareRestore);
                        workHelper.SetWorkingProgress(0.0f);

                        // Login KB
                        if (!device.Login(SpfController.Kb))
                            throw new SpfCommunicationException("mmi: no login possible");
                        workHelper.SetWorkingProgress(25.0f);
                        // Deactivate display messages
                        mmi.DisableDisplayStatus();
                        workHelper.SetWorkingProgress(50.0f);
                        // Login IA4
                        if (!device.Login(SpfController.Strg))
                            throw new SpfCommunicationException("ia4: no login possible");
                        workHelper.SetWorkingProgress(75.0f);
                        // Disable grid separation
                        powerControl.Disconnect();
                        workHelper.SetWorkingProgress(100.0f);
                        #endregion
                    }
                    catch (SpfCommunicationException ex)
                    {
                        Program.WriteErrorLog(ex);
                        MessageBoxEx.Show(Program.MainForm, DoWorkLocalization.DoWorkCommErrorBeforeRestore, Localization.GlobalError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    // Declining a retry leaves the loop for the finish block, which connects the
                    // grid again, and the method then returns false.
                    var restored = true;
                    while (true)
                    {
                        try
                        {

                            #region Reset eeprom
                            workHelper.SetWorkingInfo(DoWorkLocalization.DoWorkRestore);
                            workHelper.SetWorkingProgress(0.0f);

                            #region Write eeprom
                            // Login AVR
                            if (!device.Login(SpfController.Ens))
                                throw new SpfCommunicationException("avr: no login possible");
                            workHelper.SetWorkingProgress(5.0f);

                            // A false result lets the user retry the whole pass from the Ens
                            // login. Declining leaves restored false but still runs the finish
                            // block.
                            if (!AvrEeprom3.ResetEepromToGermanDefault(_container))
                            {
                                if (MessageBoxEx.Show(Program.MainForm, DoWorkLocalization.DoWorkRestoreResetFailed, Localization.GlobalError, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                    continue;
                                restored = false;
                                break;
                            }
                            workHelper.SetWorkingProgress(10.0f);
                            #endregion

                            #region Activate  parameterset
                            // The same wait of about four seconds after the watchdog reset as in
                            // Parameterize.
                            avr.ResetWatchdog();
                            workHelper.SetWorkingProgress(20.0f);
                            System.Threading.Thread.Sleep(1000);
                            workHelper.SetWorkingProgress(40.0f);
                            System.Threading.Thread.Sleep(1000);
                            workHelper.SetWorkingProgress(60.0f);
                            System.Threading.Thread.Sleep(1000);
                            workHelper.SetWorkingProgress(80.0f);
                            System.Threading.Thread.Sleep(1000);
                            workHelper.SetWorkingProgress(100.0f);
                            #endregion
                            #endregion

                            #region Check parameterset correct
                            workHelper.SetWorkingInfo(DoWorkLocalization.DoWorkCheckParamset);
                            workHelper.SetWorkingProgress(0.0f);

                            // Login AVR
                            if (!device.Login(SpfController.Ens))
                                throw new SpfCommunicationException("avr: no login possible");
                            // This is the second Ens login of the pass. If it fails, the throw
                            // goes to the catch below, which offers a retry from the reset.
                            workHelper.SetWorkingProgress(33.0f);
                            // Declining a retry after a failed validity check ends the loop with
                            // restored false. The grid is still reconnected below.
                            if (!avr.IsEepromValid())
                            {
                                if (MessageBoxEx.Show(Program.MainForm, DoWorkLocalization.DoWorkRestoreParamsetNotAccepted, Localization.GlobalError, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                    continue;
                                restored = false;
                                break;
                            }
                            workHelper.SetWorkingProgress(66.0f);
                            ((AvrEeprom3)logic.Data.AvrEepromOld).WriteEepromAfterReset(_container);
                            workHelper.SetWorkingProgress(99.0f);
                            // The result is stored for the acknowledgment step. A communication
                            // error here is caught below and offers a retry of the full pass.
                            logic.Data.AvrEepromCurrent = avr.ReadEeprom();
                            break;
                            #endregion
                        }
                        catch (SpfCommunicationException ex)
                        {
                            Program.WriteErrorLog(ex);
                            if (MessageBoxEx.Show(Program.MainForm, DoWorkLocalization.DoWorkCommErrorWhileRestore, Localization.GlobalError, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                continue;
                            restored = false;
                            break;
                        }
                    }
                    // Runs whether or not the reset succeeded, so the display is enabled again and
                    // the grid reconnected on every path past preparation.
                    try
                    {
                        #region Finish parameterize

                        workHelper.SetWorkingInfo(DoWorkLocalization.DoWorkFinishTransfer);
                        workHelper.SetWorkingProgress(0.0f);

                        // Clear Error List
                        workHelper.SetWorkingProgress(12.0f);
                        powerControl.ResetErrorState();

                        // Activate display messages
                        workHelper.SetWorkingProgress(24.0f);
                        workHelper.SetWorkingProgress(36.0f);
                        mmi.EnableDisplayStatus();
                        workHelper.SetWorkingProgress(48.0f);
                        device.Logout(SpfController.Kb);

                        // Enable grid separation
                        workHelper.SetWorkingProgress(60.0f);
                        workHelper.SetWorkingProgress(72.0f);
                        powerControl.Connect();
                        workHelper.SetWorkingProgress(84.0f);
                        device.Logout(SpfController.Strg);

                        workHelper.SetWorkingProgress(96.0f);
                        
                        #endregion
                    }
                    catch (SpfCommunicationException ex)
                    {
                        // A failure while finishing does not change the result; the outcome of the
                        // loop is returned.
                        Program.WriteErrorLog(ex);
                        MessageBoxEx.Show(Program.MainForm, DoWorkLocalization.DoWorkCommErrorAfterValidTransfer, Localization.GlobalError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return restored;
                    }

                    return restored;
                }
            }
        }
    };
}

namespace LANRONIX.Wizard.Steps
{
    using System;
    using LANRONIX.Device.Swr1;
    using LANRONIX.Device.Contracts;
    using LANRONIX.Resources;
    using LANRONIX.Tools;
    using LANRONIX.UI.Panels;

    /// <summary>
    /// Final step after the work: no back or cancel, and Validate always passes. Its properties
    /// read WizardLogic.Data on each access, so they show whatever DoWork or EnsModeStep last
    /// stored.
    /// </summary>
    internal class EnsAcknowledgmentStep : WizardLogicStep
    {
        #region Constructor

        public EnsAcknowledgmentStep(LightCore.IContainer container, WizardLogic logic)
            : base(container, logic)
        {
            this.Panel = new EnsAcknowledgmentPanel(this);
            this.AllowPrevious = false;
            this.AllowNext = true;
            this.AllowCancel = false;
        }

        #endregion

        #region IWizardLogicStep

        /// <summary>
        /// Validates the current logicstep.
        /// </summary>
        /// <returns><c>True</c> if the validation was successful; otherwise <c>false</c>.</returns>
        public override bool Validate()
        {

            return true;
        }

        #endregion

        #region EepromChanges

        /// <summary>
        /// Die Grenzwerte des Landes.
        /// </summary>
        public LimitsCountry Limits
        {
            get { return this.WizardLogic.Data.AvrParamLimit; }
        }

        /// <summary>
        /// Die aktuelle Parameterisierung.
        /// </summary>
        public AvrEepromX EepromCurrent
        {
            get { return this.WizardLogic.Data.AvrEepromCurrent; }
        }

        /// <summary>
        /// Die bisherige Parameterisierung.
        /// </summary>
        public AvrEepromX EepromOld
        {
            get { return this.WizardLogic.Data.AvrEepromOld; }
        }

        #endregion
    }

    internal class EnsModeStep : WizardLogicStep
    {
        #region Constructor

        public EnsModeStep(LightCore.IContainer container, WizardLogic logic)
            : base(container, logic)
        {
            this.Panel = new EnsModePanel(this);
            this.AllowPrevious = true;
            this.AllowNext = true;
            this.AllowCancel = true;
        }

        #endregion

        #region IWizardLogicStep

        /// <summary>
        /// Starts as EnsChange. The panel changes it through SetMode, and OnEnter forces
        /// EnsRestorePrevious in recovery. A mode chosen earlier stays set when the step is entered
        /// again outside recovery.
        /// </summary>
        WizardLogic.Modes _mode = WizardLogic.Modes.EnsChange;

        /// <summary>
        /// Returns false on a communication error, on a set that fails CheckEeprom outside
        /// recovery, and in EnsRestoreDefault unless ResetToDefault returns true. Every other mode
        /// returns true once the read succeeded.
        /// </summary>
        public override bool Validate()
        {
            var device = _container.Resolve<Inverter>();
            var avr = _container.Resolve<Avr>();
            var work = _container.Resolve<DoWork>();

            // The mode is passed to WizardLogic before any device access, so a failed validation
            // still leaves the logic in the chosen mode.
            this.WizardLogic.SetMode(_mode);

            try
            {
                // Both helpers are disposed before the switch below, so ResetToDefault opens its
                // own link and progress display.
                using (var workHelper = new WorkingHelper())
                {
                    using (new SpfAutoOffline(_container.Resolve<Spf>()))
                    {
                        workHelper.SetWorkingInfo(Localization.ModeStepReadParam);
                        if (!device.Login(SpfController.Ens))
                            throw new SpfCommunicationException("avr: no login possible");
                        this.WizardLogic.Data.AvrEepromCurrent = avr.ReadEeprom();
                        // Old starts as a clone of the set just read. Parameterize and
                        // ResetToDefault save it as the backup, and ResetToDefault also writes
                        // from it after the reset.
                        this.WizardLogic.Data.AvrEepromOld = (AvrEepromX) this.WizardLogic.Data.AvrEepromCurrent.Clone();
                        // In recovery the device may hold a partly written set, so CheckEeprom is
                        // skipped and the restore can go ahead.
                        if (!this.WizardLogic.Recovery && !this.WizardLogic.Data.AvrEepromCurrent.CheckEeprom())
                        {
                            MessageBoxEx.Show(
                                Program.MainForm,
                                Localization.ModeStepInvalidParam,
                                Localization.GlobalError,
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
            }
            catch (SpfCommunicationException ex)
            {
                Program.WriteErrorLog(ex);
                MessageBoxEx.Show(
                    Program.MainForm,
                    Localization.GlobalCommunicationError,
                    Localization.GlobalError,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }

            switch (_mode)
            {
                case WizardLogic.Modes.EnsRestoreDefault:
                    // The same layout and country tests as in ResetToDefault, but here
                    // AvrCountryCode is whatever is already in the shared data; ResetToDefault
                    // reads it fresh from the device and tests it again.
                    if (this.WizardLogic.Data.AvrMemLayout == AvrMemoryLayout.Version3)
                    {
                        if (this.WizardLogic.Data.AvrCountryCode == AvrCountryCode.DE)
                        {
                            // Answering No falls through to return false, so the wizard stays on
                            // this step.
                            if (MessageBoxEx.Show(
                                Program.MainForm,
                                Localization.ModeStepRestoreFactorySettings,
                                Localization.ModeStepRestoreFactorySettingsTitle,
                                System.Windows.Forms.MessageBoxButtons.YesNo,
                                System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                            {
                                return work.ResetToDefault();
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show(
                                Program.MainForm,
                                DoWorkLocalization.DoWorkFactoryRestoreOnlyForGermanDevices,
                                Localization.GlobalError,
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(
                            Program.MainForm,
                            Localization.ModeStepRestoreFactorySettingsV4x,
                            Localization.ModeStepRestoreFactorySettingsTitle,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                    // Every restore-default path that did not run the reset ends here with false.
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Called by WizzardLogic when ENS is entered
        /// </summary>
        public override void OnEnter()
        {
            // Recovery forces the restore-previous mode and blocks going back. Outside recovery,
            // only Previous is re-enabled and the mode is left as it was.
            if (this.WizardLogic.Recovery)
            {
                this.AllowPrevious = false;
                _mode = WizardLogic.Modes.EnsRestorePrevious;
            }
            else
            {
                this.AllowPrevious = true;
            }
            base.OnEnter();
        }

        /// <summary>
        /// Read through to the shared data so the panel can decide which options to offer.
        /// </summary>
        public AvrMemoryLayout MemLayout
        {
            get { return this.WizardLogic.Data.AvrMemLayout; }
        }

        public AvrCountryCode CountryCode
        {
            get { return this.WizardLogic.Data.AvrCountryCode; }
        }

        #endregion

        #region Recovery

        public bool Recovery
        {
            get { return this.WizardLogic.Recovery; }
        }

        #endregion

        #region EnsMode

        /// <summary>
        /// Only stores the mode locally; WizardLogic gets it at the next Validate.
        /// </summary>
        public void SetMode(WizardLogic.Modes value)
        {
            _mode = value;
        }
        #endregion
    }
}

/*
 * Lets the user pick a wizard task and, on Next, prepares the device for it. The constructor
 * presets the PowerControl mode and builds the panel. Validate then checks feature support, sets
 * the wizard mode and, inside a progress helper and an SpfAutoOffline scope, branches three ways.
 * Gip reads nothing. GipSelfTest rebuilds the self-test measures and parameters, with the phase
 * count taken from Is3Phase. Every other mode checks the analog input function ID. Every failure
 * shows a message box and returns false, so the wizard stays on this step.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using LightCore;
using LANRONIX.Device;
using LANRONIX.Device.Swr2;
using LANRONIX.Resources;
using LANRONIX.Tools;
using LANRONIX.UI.Panels;
using CAsoft.IO.Spf;
using LANRONIX.Device.Contracts;

namespace LANRONIX.Wizard.Steps
{
    /// <summary>
    /// Step where the user picks a task. Validate checks that the device can run it and loads the
    /// data the task needs.
    /// </summary>
    class ReadTaskStep : TaskStep
    {
        /// <summary>
        /// The panel is created after Mode is set, so it starts with PowerControl already chosen,
        /// and all three navigation buttons are enabled from the start.
        /// </summary>
        public ReadTaskStep(IContainer container, WizardLogic logic) :
            base(container, logic)
        {
            // PowerControl is the preselected task.
            Mode = WizardLogic.Modes.PowerControl;

            Panel = new ReadTaskPanel(this);
            AllowPrevious = true;
            AllowNext = true;
            AllowCancel = true;
        }

        /// <summary>
        /// Returns true only when the check and reads for the chosen mode all succeed, and every
        /// false return is preceded by a message box. A NotSupportedException or
        /// SpfCommunicationException thrown outside the inner analog-input catch is logged and
        /// shown as a communication error. Other exceptions propagate.
        /// </summary>
        public override bool Validate()
        {
            var settings = _container.Resolve<Settings>();
            
            switch (Mode)
            {
                // Gip has no feature check. GipSelfTest and any mode not listed in this switch
                // also pass through without one.
                case WizardLogic.Modes.Gip:
                    break;

                // Power control needs the reactive power feature. Returning false here happens
                // before SetMode, so the wizard mode stays unchanged.
                case WizardLogic.Modes.PowerControl:
                    if (!WizardLogic.Data.AvailableReactivePowerFeatures.HasFlag(ReactivePowerFeatures.Available))
                    {
                        MessageBoxEx.Show(Program.MainForm,
                                          Localization.TaskStepReactivePowerNotSupported,
                                          Localization.GlobalError,
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Warning);
                        return false;
                    }
                    break;
            }

            // Mode is set before any device access, so it stays set even if the reads below fail.
            WizardLogic.SetMode(Mode);

            // Both scopes are disposed on every exit, including the early returns inside. The
            // SpfAutoOffline scope, the inner one, ends before the working helper.
            using (var hlp = new WorkingHelper())
            using (new SpfAutoOffline(_container.Resolve<CAsoft.IO.Spf.Spf>()))
            {
                try
                {
                    hlp.SetWorkingInfo(Localization.ConnectionStepReadProductData);
                    // The progress bar is set to 30 before any branch runs. Each successful branch
                    // then sets it to 100.
                    hlp.SetWorkingProgress(30);
                     
                    if (Mode == WizardLogic.Modes.Gip)
                    {
                        // Gip reads nothing from the device here, so progress goes straight from
                        // 30 to 100.
                        hlp.SetWorkingProgress(100);
                    }
                    else if (Mode == WizardLogic.Modes.GipSelfTest)
                    {
                        // The self-test feature is resolved only in this branch, so other modes
                        // never need it registered.
                        var gipst = _container.Resolve<IGridInterfaceProtectionSelfTestFeature>();

                        // Cleared before refilling so re-entering the step does not duplicate
                        // entries. Single-phase devices get L1 voltage and frequency; three-phase
                        // devices get all six. Values start as NaN. Voltage ranges 0-300 V in 0.1
                        // steps and frequency 40-60 Hz in 0.05 steps.
                        WizardLogic.Data.GipSelfTestMeasures.Clear();
                        if (!Is3Phase)
                        {
                            // Single-phase devices get exactly two entries, L1 voltage and L1
                            // frequency.
                            WizardLogic.Data.GipSelfTestMeasures.Add(new GipSelfTestMeasureViewModel(GipSelfTestMeasure.VoltageL1, float.NaN, float.NaN) { Unit = "V", ValueMin = 0f, ValueMax = 300f, ValueIncrement = 0.1M, ValueDecimalPlaces = 1 });
                            WizardLogic.Data.GipSelfTestMeasures.Add(new GipSelfTestMeasureViewModel(GipSelfTestMeasure.FrequencyL1, float.NaN, float.NaN) { Unit = "Hz", ValueMin = 40f, ValueMax = 60f, ValueIncrement = 0.05M, ValueDecimalPlaces = 2 });
                        }
                        else
                        {
                            // Three-phase devices get six entries: three voltages first, then
                            // three frequencies, in L1, L2, L3 order.
                            WizardLogic.Data.GipSelfTestMeasures.Add(new GipSelfTestMeasureViewModel(GipSelfTestMeasure.VoltageL1, float.NaN, float.NaN) { Unit = "V", ValueMin = 0f, ValueMax = 300f, ValueIncrement = 0.1M, ValueDecimalPlaces = 1 });
                            WizardLogic.Data.GipSelfTestMeasures.Add(new GipSelfTestMeasureViewModel(GipSelfTestMeasure.VoltageL2, float.NaN, float.NaN) { Unit = "V", ValueMin = 0f, ValueMax = 300f, ValueIncrement = 0.1M, ValueDecimalPlaces = 1 });
                            WizardLogic.Data.GipSelfTestMeasures.Add(new GipSelfTestMeasureViewModel(GipSelfTestMeasure.VoltageL3, float.NaN, float.NaN) { Unit = "V", ValueMin = 0f, ValueMax = 300f, ValueIncrement = 0.1M, ValueDecimalPlaces = 1 });
                            WizardLogic.Data.GipSelfTestMeasures.Add(new GipSelfTestMeasureViewModel(GipSelfTestMeasure.FrequencyL1, float.NaN, float.NaN) { Unit = "Hz", ValueMin = 40f, ValueMax = 60f, ValueIncrement = 0.05M, ValueDecimalPlaces = 2 });
                            WizardLogic.Data.GipSelfTestMeasures.Add(new GipSelfTestMeasureViewModel(GipSelfTestMeasure.FrequencyL2, float.NaN, float.NaN) { Unit = "Hz", ValueMin = 40f, ValueMax = 60f, ValueIncrement = 0.05M, ValueDecimalPlaces = 2 });
                            WizardLogic.Data.GipSelfTestMeasures.Add(new GipSelfTestMeasureViewModel(GipSelfTestMeasure.FrequencyL3, float.NaN, float.NaN) { Unit = "Hz", ValueMin = 40f, ValueMax = 60f, ValueIncrement = 0.05M, ValueDecimalPlaces = 2 });
                        }

                        // Self-test is enabled around reading the parameters and disabled after
                        // them, also when a read fails.
                        gipst.EnableSelfTest(true);

                        try
                        {
                            WizardLogic.Data.GipSelfTestParameters.Clear();
                            // Each raw parameter becomes one view model per phase. A three-phase
                            // target with 2 parameters yields 6 entries, with index 0,0,0,1,1,1 and
                            // phase 0,1,2,0,1,2.
                            foreach (var target in (GipSelfTestTarget[])Enum.GetValues(typeof(GipSelfTestTarget)))
                            {
                                // A target that reports a count of 0 adds no entries but is still
                                // queried.
                                var count = gipst.ReadNoOfSelfTestParameters(target);
                                for (byte index = 0; index < count; index++)
                                {
                                    var rawParameter = gipst.ReadSelfTestParameter(target, index);
                                    // The phase loop runs three times for a three-phase device and
                                    // once for a single-phase one. With PowerId 4200, one raw
                                    // parameter yields three entries.
                                    for (byte phase = 0; phase < (Is3Phase ? 3 : 1); phase++)
                                    {
                                        WizardLogic.Data.GipSelfTestParameters.Add(GipSelfTestParameterViewModel.FromRaw(target, index, phase, rawParameter));
                                    }
                                }
                            }
                        }
                        finally
                        {
                            // Runs whether the parameter reads succeed or throw, so the device
                            // does not stay in self-test mode after a failed read. It does not run
                            // if EnableSelfTest(true) itself throws, because that call sits
                            // outside this try.
                            gipst.EnableSelfTest(false);
                        }

                        hlp.SetWorkingProgress(100);
                    }
                    else
                    {
                        // This branch covers every mode other than Gip and GipSelfTest,
                        // PowerControl included.
                        var mmi = _container.Resolve<LANRONIX.Device.Mmi>();
                        try
                        {
                            // Only IDs 49 to 53 pass. 48 is reported as not supported, and any
                            // other value as not checked.
                            var id = mmi.ReadAnalogInputFunction();
                            // With id 48 the device is reported as lacking the feature. With id 47
                            // or 54 it is reported as not checked. With id 50 neither test fires
                            // and the step goes on.
                            if (id == 48)
                            {
                                MessageBoxEx.Show(Program.MainForm,
                                                  Localization.TaskStepReactivePowerNotSupported,
                                                  Localization.GlobalError,
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Warning);
                                return false;
                            }
                            if (id < 48 || id > 53)
                            {
                                MessageBoxEx.Show(Program.MainForm,
                                                  Localization.TaskStepReactivePowerNotChecked,
                                                  Localization.GlobalError,
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Warning);
                                return false;
                            }
                        }
                        catch (NotSupportedException ex)
                        {
                            // A NotSupportedException from this inner read means the device lacks
                            // the feature. It gets the feature message, not the communication
                            // error the outer catch shows.
                            Program.WriteErrorLog(ex);

                            MessageBoxEx.Show(Program.MainForm,
                                              Localization.TaskStepReactivePowerNotSupported,
                                              Localization.GlobalError,
                                              MessageBoxButtons.OK,
                                              MessageBoxIcon.Warning);
                            return false;
                        }

                        hlp.SetWorkingProgress(100);
                    }
                }
                catch (NotSupportedException ex)
                {
                    // A NotSupportedException from any other call in the try, such as the
                    // self-test feature reads, ends here and is shown as a communication error
                    // with an error icon.
                    Program.WriteErrorLog(ex);

                    MessageBoxEx.Show(Program.MainForm,
                                      Localization.GlobalCommunicationError,
                                      Localization.GlobalError,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Error);

                    return false;
                }
                catch (SpfCommunicationException ex)
                {
                    // A communication failure in any branch is logged and reported. SetMode has
                    // already run, so the mode stays changed even though the step returns false.
                    Program.WriteErrorLog(ex);

                    MessageBoxEx.Show(Program.MainForm,
                                      Localization.GlobalCommunicationError,
                                      Localization.GlobalError,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Error);

                    return false;
                }
            }

            // Reached only after the selected branch has set progress to 100 without returning
            // early.
            return true;
        }

        /// <summary>
        /// PowerId 4200 or higher counts as three-phase, so 4199 is single-phase.
        /// </summary>
        public bool Is3Phase => WizardLogic.Data.PowerId >= 4200;
    }
}

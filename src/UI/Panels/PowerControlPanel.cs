using System;
using System.Windows.Forms;
using LightCore;
using LANRONIX.UI.Dialogs;
using LANRONIX.Wizard;
using LANRONIX.Wizard.Steps;
using LANRONIX.Resources;
using LANRONIX.Tools;

namespace LANRONIX.UI.Panels
{
    /// <summary>
    /// Implementation of the panel for the <see cref="PowerControlStep"/>.
    /// </summary>
    internal partial class PowerControlPanel : WizardPanel
    {
        private readonly PowerControlStep _step;

        /// <summary>
        /// Kept only in this panel, not in the step, so these values survive between openings of
        /// the active power dialog but not beyond this panel.
        /// </summary>
        private bool _eeg6Limitation;

        /// <summary>
        /// Starts at 70 percent until the active power dialog returns a different percentage.
        /// </summary>
        private decimal _eeg6LimitationPercentage = .7m;

        private decimal _eeg6InstalledPower = 0;

        private readonly IContainer _container;

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerControlPanel"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="step">The <see cref="PowerControlStep"/>.</param>
        public PowerControlPanel(IContainer container, PowerControlStep step)
        {
            // Kept so both fixed reactive power dialogs can be created with the same container.
            _container = container;

            InitializeComponent();

            _step = step;
            // Refreshes the texts and button states each time the wizard enters this step.
            _step.Enter += StepEnter;
        }

        /// <summary>
        /// Handles the <see cref="WizardStep.Enter"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void StepEnter(object sender, EventArgs e)
        {
            
                // Set on every entry, so any other text these labels may carry is overwritten
                // before the values are refreshed.
                labelActivePower.Text = Localization.PowerControlPanelActivePowerLimitation;
                labelApparentPower.Text = Localization.PowerControlPanelApparentPowerMax;
                buttonFixedActivePower.Visible = true;
            
            UpdateControls();
        }

        /// <summary>
        /// Updates the controls.
        /// </summary>
        private void UpdateControls()
        {
            // The active power limit can always be edited, unlike the settings below that depend
            // on the step.
            buttonFixedActivePower.Enabled = true;
            buttonFixedReactivePower.Enabled = _step.AllowReactivePowerControl;
            buttonFixedReactivePowerFallback.Enabled = _step.AllowReactivePowerControlFallback;            
            buttonReactivePowerFallbackStrategyAndTimeout.Enabled = _step.AllowReactivePowerControlFallback;            
            buttonOnlineActiveAndReactivePower.Enabled = _step.AllowReactivePowerControl;
            buttonPf.Enabled = _step.AllowPf;
            buttonPu.Enabled = _step.AllowPu;
            // Enabled if either part of the dialog is supported; the dialog itself is told which
            // parts may be changed.
            buttonSettlingTimeExtReactivePowerControl.Enabled = _step.AllowSettlingTimeForExtReactivePowerControl || _step.IsExternalPowerReductionTimeSupported;
            buttonLvrtHvrt.Enabled = _step.AllowLvrtHvrt;
            btnRoCoF.Enabled = _step.AllowRoCoF;

            // A blank configuration means online control is off.
            labelOnlineActiveAndReactivePowerValue.Text = _step.MmiEvuConfiguration.IsBlank ? Localization.Disabled : Localization.Enabled;
            labelReactivePowerModeValue.Text = _step.FixedReactivePower.ToShortString();
            // When no fallback is allowed the values are shown as "-", so no value from the step
            // is shown for a disabled feature.
            if (_step.AllowReactivePowerControlFallback)
            {
                labelReactivePowerFallbackModeValue.Text = _step.FixedReactivePowerFallback.ToShortString();
                // Whole seconds only, for example a timeout of 45.7 s is shown as "46".
                labelReactivePowerFallbackTimeoutValue.Text = String.Format("{0:F0}", _step.ExternalControlFallbackTimeout.TotalSeconds);
            }
            else
            {
                labelReactivePowerFallbackModeValue.Text = "-";
                labelReactivePowerFallbackTimeoutValue.Text = "-";
            }
            labelApparentPowerValue.Text = "{0:F0}".FormatWith(_step.NominalMaxAcApparentPower);
            // NaN marks a dynamic limit, which is shown as text instead of a number.
            labelActivePowerValue.Text = !double.IsNaN(_step.ActivePowerLimit) ? "{0:F0}".FormatWith(_step.ActivePowerLimit) : Localization.Dynamic;
            labelStartUpRampTimeValue.Text = "{0:F0}".FormatWith(_step.StartUpRampConfiguration.RampTime);
        }

        /// <summary>
        /// Handles the click event of the button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void ButtonFixedActiveOrApparentPowerClick(object sender, EventArgs e)
        {
            // The values last confirmed in this panel are passed in, so the dialog reopens with
            // them. A dynamic limit (NaN) opens with the top of the range.
            double power = double.IsNaN(_step.ActivePowerLimit) ? _step.ActivePowerLimitRangeMax : _step.ActivePowerLimit;
            using (var dialog = new PowerControlActiveForm(_step, (decimal)power, false, false, 0m, true, _eeg6Limitation, _eeg6LimitationPercentage, _eeg6InstalledPower))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Only the power goes to the step; the other results stay in this panel.
                    _step.ActivePowerLimit = (double) dialog.Power;
                    _eeg6Limitation = dialog.Eeg6Limitation;
                    _eeg6LimitationPercentage = dialog.Eeg6LimitationPercentage;
                    _eeg6InstalledPower = dialog.Eeg6InstalledPower;
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// Handles the click event of the button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void ButtonFixedReactivePowerClick(object sender, EventArgs e)
        {
            // The apparent power serves as the reference for reactive power values.
            using (var dialog = new PowerControlFixedReferenceValueForm(_container)
            {
                MaxDeltaCosPhiForCosPhi = _step.MaxDeltaCosPhiForCosPhi, 
                MaxDeltaCosPhiForQ = _step.MaxDeltaCosPhiForQ, 
                ReferencePowerForReactivePower = (decimal)_step.NominalMaxAcApparentPower,
                VoltageMinForQuCei021 = _step.VoltageMinForQuCei021,
                VoltageMaxForQuCei021 = _step.VoltageMaxForQuCei021,
                ReactivePower = _step.FixedReactivePower,
                ReactivePowerDefault = _step.FixedReactivePowerDefault
            })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // As in every handler here, the step changes only on OK, and the page is
                    // refreshed afterwards.
                    _step.FixedReactivePower = dialog.ReactivePower;
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// Handles the click event of the button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void ButtonOnlineActiveAndReactivePowerClick(object sender, EventArgs e)
        {
            // Whether a reactive power Q setpoint is offered is fixed when the dialog is created.
            using (
                var dialog = new PowerControlOnlineReferenceValueForm(_step.AllowReactivePowerQ)
                {
                    MaxDeltaCosPhiForCosPhi =  (decimal) _step.MaxDeltaCosPhiForCosPhi,
                    EvuConfiguration = _step.MmiEvuConfiguration
                })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _step.MmiEvuConfiguration = dialog.EvuConfiguration;
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// Handles the click event of the button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void ButtonLvrtHvrtClick(object sender, EventArgs e)
        {
            using (var dialog = new PowerControlLvrtHvrtForm { LsrVersion = _step.LsrVersion, LvrtHvrtConfiguration = _step.LvrtHvrtConfiguration})
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _step.LvrtHvrtConfiguration = dialog.LvrtHvrtConfiguration;
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// Handles the click event of the button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void ButtonPfClick(object sender, EventArgs e)
        {
            using (var dialog = new PowerControlOverFrequencyForm { PowerOverFrequencyConfiguration = _step.PowerOverFrequencyConfiguration, PowerOverFrequencyEnabled = _step.PowerOverFrequencyReductionEnabled, PowerOverFrequencyIncreaseEnabled =  _step.PowerOverFrequencyIncreaseEnabled})
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _step.PowerOverFrequencyConfiguration = dialog.PowerOverFrequencyConfiguration;
                    _step.PowerOverFrequencyReductionEnabled = dialog.PowerOverFrequencyEnabled;
                    _step.PowerOverFrequencyIncreaseEnabled = dialog.PowerOverFrequencyIncreaseEnabled;
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// Handles the click event of the button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void ButtonPuClick(object sender, EventArgs e)
        {
            using (var dialog = new PowerControlOverVoltageForm { PowerOverVoltageConfiguration = _step.PowerOverVoltageConfiguration, PowerOverVoltageEnabled = _step.PowerOverVoltageEnabled})
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _step.PowerOverVoltageConfiguration = dialog.PowerOverVoltageConfiguration;
                    _step.PowerOverVoltageEnabled = dialog.PowerOverVoltageEnabled;
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// Handles the click event of the button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void ButtonStartUpRampClick(object sender, EventArgs e)
        {
            // The ramp configuration is changed in place below instead of being replaced.
            using (var dialog = new StartUpRampForm { RampTime = (decimal)_step.StartUpRampConfiguration.RampTime, RampOnEveryStart=_step.StartUpRampConfiguration.OnEveryStart, RampOnlyAfterGridError=_step.StartUpRampConfiguration.OnlyAfterGridError })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The ramp time goes from float to decimal and back; the page shows it rounded
                    // to whole units, for example 12.4 as "12".
                    _step.StartUpRampConfiguration.RampTime = (float)dialog.RampTime;
                    _step.StartUpRampConfiguration.OnEveryStart = dialog.RampOnEveryStart;
                    _step.StartUpRampConfiguration.OnlyAfterGridError = dialog.RampOnlyAfterGridError;
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// Handles the click event of the button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void ButtonSettlingTimeForExtReactivePowerControlFormClick(object sender, EventArgs e)
        {
            using (var dialog = new SettlingTimeForExtReactivePowerControlForm
            {
                SettlingTime = (decimal)_step.SettlingTimeForExtReactivePowerControl,
                ExternalPowerReductionTimeConfiguration = _step.ExternalPowerReductionTime,
                ZeroFeedInEnabled = _step.ZeroFeedInEnabled
            })
            {
                // Set before the dialog is shown; zero feed-in can be changed only when it is
                // supported and a change is allowed.
                dialog.AllowZeroFeedIn = _step.IsExternalPowerReductionTimeSupported && _step.IsExternalPowerReductionTimeSupportedChangeAllowed;
                dialog.AllowSettlingTime = _step.AllowSettlingTimeForExtReactivePowerControl;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Only the settling time and the zero feed-in flag are written back to the
                    // step.
                    _step.SettlingTimeForExtReactivePowerControl = (float)dialog.SettlingTime;
                    _step.ZeroFeedInEnabled = dialog.ZeroFeedInEnabled;
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// Opens the same dialog as the fixed reactive power button, but reads and writes the
        /// fallback value and its default.
        /// </summary>
        private void buttonFixedReactivePowerFallback_Click(object sender, EventArgs e)
        {
            using (var dialog = new PowerControlFixedReferenceValueForm(_container)
            {
                MaxDeltaCosPhiForCosPhi = _step.MaxDeltaCosPhiForCosPhi, 
                MaxDeltaCosPhiForQ = _step.MaxDeltaCosPhiForQ, 
                ReferencePowerForReactivePower = (decimal)_step.NominalMaxAcApparentPower,
                VoltageMinForQuCei021 = _step.VoltageMinForQuCei021,
                VoltageMaxForQuCei021 = _step.VoltageMaxForQuCei021,                
                ReactivePower = _step.FixedReactivePowerFallback,
                ReactivePowerDefault = _step.FixedReactivePowerFallbackDefault
            })            
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _step.FixedReactivePowerFallback = dialog.ReactivePower;
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// Lets the user edit the fallback timeout and strategy; the dialog works in decimal
        /// seconds while the step holds a TimeSpan.
        /// </summary>
        private void buttonReactivePowerFallbackStrategyAndTimeout_Click(object sender, EventArgs e)
        {
            using	(
						var dialog = new PowerControlFallbackTimeoutStrategyForm() 
							{
								Timeout = (decimal) _step.ExternalControlFallbackTimeout.TotalSeconds, 
								Strategy = _step.ExternalControlFallbackStrategySelection		
							}
					)
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // For example 30.5 in the dialog becomes a TimeSpan of 30.5 seconds.
                    _step.ExternalControlFallbackTimeout = TimeSpan.FromSeconds((double)dialog.Timeout);
                    _step.ExternalControlFallbackStrategySelection = dialog.Strategy;
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// Opens the dialog for the frequency-change protection settings and stores its result in
        /// the step on OK.
        /// </summary>
        private void btnRoCoF_Click(object sender, EventArgs e)
        {
            using (var dialog = new PowerControlRoCoFForm { RoCoFConfiguration = _step.RoCoFConfiguration })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _step.RoCoFConfiguration = dialog.RoCoFConfiguration;
                    UpdateControls();
                }
            }
        }
    }
}

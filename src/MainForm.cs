/*
 * Hosts a step-by-step wizard in a fixed dialog. The WizardLogic resolved from the container
 * supplies the current step, and that step's panel is placed inside panelRight. The step's Allow*
 * events drive the Cancel, Next and Back buttons. Next validates asynchronously with the form
 * disabled, and its callback is marshalled back to the UI thread to advance or stay. Back and
 * Cancel move to the previous or last step. Every step change follows the same order: leave the
 * old step, remove its panel, subscribe to the new step, add and size its panel, then call
 * OnEnter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LANRONIX.Resources;
using LANRONIX.Tools;
using LANRONIX.Wizard;
using LANRONIX.Wizard.Steps;
using LightCore;

namespace LANRONIX
{
    internal sealed partial class MainForm : Form
    {
        /// <summary>
        /// Panel of the current step; it is the one child added to panelRight by this class.
        /// </summary>
        private WizardPanel _currentPanel;
        /// <summary>
        /// Step whose events and Allow* flags currently control the buttons.
        /// </summary>
        private WizardLogicStep _currentStep;
        /// <summary>
        /// Source of the WizardLogic, which is resolved again in each handler instead of being
        /// stored.
        /// </summary>
        private readonly LightCore.IContainer _container;

        public MainForm(LightCore.IContainer container)
        {
            _container = container;

            InitializeComponent();

            // Names the thread that constructs the form, so it appears as the UI thread in
            // debuggers and logs.
            Thread.CurrentThread.Name = "UI-Thread";

            var wizard = _container.Resolve<WizardLogic>();

            _currentStep = wizard.CurrentStep;
            _currentStep.AllowCancelChanged += CurrentStepAllowCancelChanged;
            _currentStep.AllowNextChanged += CurrentStepAllowNextChanged;
            _currentStep.AllowPreviousChanged += CurrentStepAllowPreviousChanged;
            _currentStep.Enter += CurrentStepEnter;
            _currentStep.TitleNextChanged += CurrentStepTitleNextChanged;

            _currentPanel = _currentStep.Panel;
            _currentPanel.Location = new Point(0, 0);
            _currentPanel.Size = panelRight.Size;
            panelRight.Controls.Add(_currentPanel);

            // OnEnter is called only after the panel is added and sized, so the step sees its
            // final layout.
            _currentStep.OnEnter();

            _currentPanel.Select();
            Text = Application.ProductName;
            Icon = Properties.Resources.IconEvravanSolarElectricPikoFuture;
            pictureBox1.Image = Properties.Resources.LogoEvravanSolarElectric;
            pictureBox2.Image = Properties.Resources.LogoEvravanSolarElectricSmartConnections;
            pictureBoxCompany.Image = Properties.Resources.LogoEvravan;
            Text = Text + String.Format(CultureInfo.InvariantCulture, " v{0} *** DEMO ***", typeof(Program).Assembly.GetName().Version.ToString(4));
        }

        /// <summary>
        /// Runs on the UI thread after successful validation. When GotoNext returns false there is
        /// no further step, and the form closes.
        /// </summary>
        private void WizardLogicStepValidated()
        {
            var wizard = _container.Resolve<WizardLogic>();

            if (wizard.GotoNext())
            {
                panelRight.SuspendLayout();

                _currentStep.OnLeave();
                panelRight.Controls.Remove(_currentPanel);

                _currentStep = wizard.CurrentStep;
                _currentStep.AllowCancelChanged += CurrentStepAllowCancelChanged;
                _currentStep.AllowNextChanged += CurrentStepAllowNextChanged;
                _currentStep.AllowPreviousChanged += CurrentStepAllowPreviousChanged;
                _currentStep.Enter += CurrentStepEnter;
                _currentStep.TitleNextChanged += CurrentStepTitleNextChanged;

                _currentPanel = _currentStep.Panel;
                _currentPanel.Location = new Point(0, 0);
                _currentPanel.Size = panelRight.Size;
                panelRight.Controls.Add(_currentPanel);

                _currentStep.OnEnter();
                panelRight.ResumeLayout();

                // Restores the form that ButtonNextClick disabled before validation started.
                Enabled = true;
                Activate();

                _currentPanel.Select();
            }
            else
            {
                Enabled = true;
                Close();
            }
        }

        /// <summary>
        /// When validation fails the wizard stays on the same step; the form is re-enabled and
        /// focus returns to the panel so the input can be corrected.
        /// </summary>
        private void WizardLogicStepNotValidated()
        {
            Activate();
            Enabled = true;
            _currentPanel.Select();
        }

        private void ButtonNextClick(object sender, EventArgs e)
        {
            // A false result means a child's Validating handler cancelled, so nothing happens.
            if (!ValidateChildren()) return;

            // Blocks further clicks while validation runs; both callbacks re-enable the form.
            Enabled = false;

            _currentStep.ValidateAsync(delegate(bool result)
                                       {
                                           // The callback may run off the UI thread. BeginInvoke
                                           // posts the continuation to panelRight's thread without
                                           // blocking the validator.
                                           panelRight.BeginInvoke((result
                                                           ? new MethodInvoker(WizardLogicStepValidated)
                                                           : new MethodInvoker(WizardLogicStepNotValidated)));
                                       });
        }

        private void CurrentStepAllowCancelChanged(object sender, EventArgs e)
        {
            // Events from any step other than the current one are ignored, so a step that was left
            // cannot change the buttons.
            if (sender != _currentStep) return;
            buttonCancel.Enabled = _currentStep.AllowCancel;
        }

        private void CurrentStepAllowNextChanged(object sender, EventArgs e)
        {
            if (sender != _currentStep) return;
            buttonNext.Enabled = _currentStep.AllowNext;
        }

        private void CurrentStepAllowPreviousChanged(object sender, EventArgs e)
        {
            if (sender != _currentStep) return;
            buttonBack.Enabled = _currentStep.AllowPrevious;
        }

        /// <summary>
        /// Refreshes all three buttons at once when a step is entered.
        /// </summary>
        private void CurrentStepEnter(object sender, EventArgs e)
        {
            if (sender != _currentStep) return;

            buttonCancel.Enabled = _currentStep.AllowCancel;
            buttonNext.Enabled = _currentStep.AllowNext;
            buttonBack.Enabled = _currentStep.AllowPrevious;
        }

        private void ButtonCancelClick(object sender, EventArgs e)
        {

            var wizard = _container.Resolve<WizardLogic>();

            // On the disclaimer step, Cancel closes the form directly; MainFormClosing still
            // decides whether the close happens.
            if (_currentStep is DisclaimerStep)
            {
                Enabled = true;
                Close();
                return;
            }

            if (wizard.Recovery)
            {
                if (MessageBoxEx.Show(Program.MainForm, Localization.MainFormRestoreAbort, Localization.MainFormRestore,
                                      MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    return;
                }
                // Clearing Recovery after confirmation means MainFormClosing will not ask a second
                // time.
                wizard.Recovery = false;
            }

            panelRight.SuspendLayout();

            Activate();
            _currentStep.OnLeave();
            panelRight.Controls.Remove(_currentPanel);

            // Outside the disclaimer step, Cancel jumps to the wizard's last step instead of
            // closing.
            wizard.GotoLast();

            _currentStep = wizard.CurrentStep;
            _currentStep.AllowCancelChanged += CurrentStepAllowCancelChanged;
            _currentStep.AllowNextChanged += CurrentStepAllowNextChanged;
            _currentStep.AllowPreviousChanged += CurrentStepAllowPreviousChanged;
            _currentStep.Enter += CurrentStepEnter;
            _currentStep.TitleNextChanged += CurrentStepTitleNextChanged;

            _currentPanel = _currentStep.Panel;
            _currentPanel.Location = new Point(0, 0);
            _currentPanel.Size = panelRight.Size;
            panelRight.Controls.Add(_currentPanel);
            _currentStep.OnEnter();
            panelRight.ResumeLayout();
            Enabled = true;
            _currentPanel.Select();
        }

        private void ButtonBackClick(object sender, EventArgs e)
        {
            // Going back also requires the current page to pass control validation.
            if (!ValidateChildren()) return;
            var wizard = _container.Resolve<WizardLogic>();

            panelRight.SuspendLayout();

            _currentStep.OnLeave();
            panelRight.Controls.Remove(_currentPanel);

            wizard.GotoPrevious();

            _currentStep = wizard.CurrentStep;
            _currentStep.AllowCancelChanged += CurrentStepAllowCancelChanged;
            _currentStep.AllowNextChanged += CurrentStepAllowNextChanged;
            _currentStep.AllowPreviousChanged += CurrentStepAllowPreviousChanged;
            _currentStep.Enter += CurrentStepEnter;
            _currentStep.TitleNextChanged += CurrentStepTitleNextChanged;

            _currentPanel = _currentStep.Panel;
            _currentPanel.Location = new Point(0, 0);
            _currentPanel.Size = panelRight.Size;
            panelRight.Controls.Add(_currentPanel);
            _currentStep.OnEnter();
            panelRight.ResumeLayout();
            Enabled = true;
            Activate();

            _currentPanel.Select();
        }

        private void MainFormClosing(object sender, CancelEventArgs e)
        {
            var wizard = _container.Resolve<WizardLogic>();

            // The close starts out cancelled and is allowed only by the checks below. For example,
            // with no recovery, Cancel disabled, Next enabled and the current step being LastStep,
            // Cancel ends up false and the form closes.
            e.Cancel = true;

            if (wizard.Recovery)
            {
                if (MessageBoxEx.Show(Program.MainForm, Localization.MainFormRestoreExit, Localization.MainFormRestore,
                                      MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    e.Cancel = false;
                }
                else
                {
                    // Declining the recovery prompt keeps the form open whatever state the buttons
                    // are in.
                    return;
                }
            }

            // An enabled Cancel button permits closing. Otherwise the close goes through only on
            // LastStep with Next enabled.
            if (buttonCancel.Enabled) e.Cancel = false;
            if (!buttonNext.Enabled) return;
            if (_currentStep is LastStep)
            {
                e.Cancel = false;
            }
        }

        private void CurrentStepTitleNextChanged(object sender, EventArgs e)
        {
            // There is no sender check here; the text is always read from the current step.
            buttonNext.Text = _currentStep.TitleNext;
        }
    }
}

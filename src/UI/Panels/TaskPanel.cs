/*
 * Lets the user pick the job kept in the step's Mode. Each Enter shows or hides the self-test
 * button and checks the button that matches Mode.
 */
using System;
using LANRONIX.Wizard;
using LANRONIX.Wizard.Steps;

namespace LANRONIX.UI.Panels
{
   internal partial class TaskPanel : WizardPanel
   {
      private readonly TaskStep _step;

      public TaskPanel(TaskStep step)
      {
         InitializeComponent();

         _step = step;
         _step.Enter += StepEnter;
      }

      private void StepEnter(object sender, EventArgs e)
      {
         // The self-test is a read-only job, and the device is known only once connected.
         radioButtonGipSelfTest.Visible = _step.ReadOnlyMode && _step.AllowGipSelfTest;

         // These lines are safe with the shared handler. A button cleared while none is checked
         // leaves Mode unchanged, and the matching button writes back the same Mode.
         radioButtonGip.Checked = _step.Mode == WizardLogic.Modes.Gip;
         radioButtonGipSelfTest.Checked = _step.Mode == WizardLogic.Modes.GipSelfTest;
         radioButtonPowerControl.Checked = _step.Mode == WizardLogic.Modes.PowerControl;
      }

      private void RadioButtonCheckedChanged(object sender, EventArgs e)
      {
         if (radioButtonGip.Checked) _step.Mode = WizardLogic.Modes.Gip;
         if (radioButtonGipSelfTest.Checked) _step.Mode = WizardLogic.Modes.GipSelfTest;
         if (radioButtonPowerControl.Checked) _step.Mode = WizardLogic.Modes.PowerControl;
      }
   }
}

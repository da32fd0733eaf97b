/*
 * Lets the user pick a read-only job and keeps the choice in the step's Mode. Each Enter sets
 * whether the self-test can be chosen, its phase note and the button that matches Mode.
 */
using System;
using LANRONIX.Wizard;
using LANRONIX.Wizard.Steps;

namespace LANRONIX.UI.Panels
{
   internal partial class ReadTaskPanel : WizardPanel
   {
      private readonly ReadTaskStep _step;

      public ReadTaskPanel(ReadTaskStep step)
      {
         InitializeComponent();

         _step = step;
         _step.Enter += StepEnter;
      }

      private void StepEnter(object sender, EventArgs e)
      {
         // Both depend on the device read in the connection step.
         radioButtonGipSelfTest.Enabled = _step.AllowGipSelfTest;
         labelGipSelfTest.Text = _step.Is3Phase ? "Voltage and frequency are measured on L1, L2 and L3." : "Voltage and frequency are measured on L1.";

         radioButtonGip.Checked = _step.Mode == WizardLogic.Modes.Gip;
         radioButtonGipSelfTest.Checked = _step.Mode == WizardLogic.Modes.GipSelfTest;
         radioButtonPowerControl.Checked = _step.Mode == WizardLogic.Modes.PowerControl;
      }

      /// <summary>
      /// All three buttons share this handler. It reads which button is checked, not the sender, so
      /// if it runs while no button is checked, Mode stays as it was.
      /// </summary>
      private void RadioButtonCheckedChanged(object sender, EventArgs e)
      {
         if (radioButtonGip.Checked) _step.Mode = WizardLogic.Modes.Gip;
         if (radioButtonGipSelfTest.Checked) _step.Mode = WizardLogic.Modes.GipSelfTest;
         if (radioButtonPowerControl.Checked) _step.Mode = WizardLogic.Modes.PowerControl;
      }
   }
}

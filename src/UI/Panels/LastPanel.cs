/*
 * Ties the last step's Restart flag to the restart check box: the box is loaded from the step on
 * each Enter, and every change is written straight back.
 */
using System;
using LANRONIX.Wizard;
using LANRONIX.Wizard.Steps;

namespace LANRONIX.UI.Panels
{
   internal partial class LastPanel : WizardPanel
   {
      private readonly LastStep _step;

      public LastPanel(LastStep step)
      {
         InitializeComponent();

         _step = step;
         _step.Enter += StepEnter;
      }

      private void StepEnter(object sender, EventArgs e)
      {
         checkBoxRestart.Checked = _step.Restart;
      }

      private void CheckBoxRestartCheckedChanged(object sender, EventArgs e)
      {
         // The step switches the Next button between Done and Next.
         _step.Restart = checkBoxRestart.Checked;
      }
   }
}

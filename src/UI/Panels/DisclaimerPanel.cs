/*
 * Ties the disclaimer step's Accepted flag to the accept check box: the box is loaded from the
 * step on each Enter, and every change is written straight back.
 */
using System;
using LANRONIX.Wizard;
using LANRONIX.Wizard.Steps;

namespace LANRONIX.UI.Panels
{
   internal partial class DisclaimerPanel : WizardPanel
   {
      private readonly DisclaimerStep _step;

      public DisclaimerPanel(DisclaimerStep step)
      {
         InitializeComponent();

         _step = step;
         _step.Enter += StepEnter;
      }

      private void StepEnter(object sender, EventArgs e)
      {
         checkBoxAccept.Checked = _step.Accepted;
      }

      private void CheckBoxAcceptCheckedChanged(object sender, EventArgs e)
      {
         // The step enables Next while the box is ticked.
         _step.Accepted = checkBoxAccept.Checked;
      }
   }
}

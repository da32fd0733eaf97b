using System;
using LANRONIX.Wizard;
using LANRONIX.Wizard.Steps;

namespace LANRONIX.UI.Panels
{
   internal partial class ReadWritePanel : WizardPanel
   {
      private readonly ReadWriteStep _step;

      public ReadWritePanel(ReadWriteStep step)
      {
         InitializeComponent();

         // Write is checked in the designer, matching the step's start value ReadMode = false.
         _step = step;
      }

      private void RadioButtonReadCheckedChanged(object sender, EventArgs e)
      {
         _step.ReadMode = radioButtonRead.Checked;
      }
   }
}

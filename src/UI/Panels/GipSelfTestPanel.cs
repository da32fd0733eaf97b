using LANRONIX.Wizard;
using LANRONIX.Wizard.Steps;

namespace LANRONIX.UI.Panels
{
   /// <summary>
   /// Hosts the WPF view with the step as its view model. The Mono build carries no view.
   /// </summary>
   internal partial class GipSelfTestPanel : WizardPanel
   {
      public GipSelfTestPanel(GipSelfTestStep step)
      {
         InitializeComponent();
#if WPF
         elementHost.Child = new LANRONIX.UI.Controls.GipSelfTestControl { DataContext = step };
#endif
      }
   }
}

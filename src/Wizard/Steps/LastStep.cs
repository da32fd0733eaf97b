/*
 * Closing step whose only button is Next, labelled Done. Choosing Restart relabels the button and
 * makes Validate call WizardLogic.Restart instead of just finishing. Entering the step clears
 * WizardLogic.Recovery.
 */
using LightCore;
using LANRONIX.Resources;
using LANRONIX.UI.Panels;

namespace LANRONIX.Wizard.Steps
{
    internal class LastStep : WizardLogicStep
    {
        private bool _restart;

        public LastStep(IContainer container, WizardLogic logic)
            : base(container, logic)
        {
            Panel = new LastPanel(this);

            AllowPrevious = false;
            AllowNext = true;
            AllowCancel = false;

            TitleNext = Localization.LastStepButtonDone;
        }

        public override bool Validate()
        {
            if (Restart)
            {
                WizardLogic.Restart();
            }

            return true;
        }

        public override void OnEnter()
        {
            // Recovery is cleared before the base OnEnter runs.
            WizardLogic.Recovery = false;
            base.OnEnter();
        }

        public bool Restart
        {
            get { return _restart; }
            set
            {
                _restart = value;
                // The button label follows the Restart choice, switching between Next and Done.
                TitleNext = _restart ? Localization.LastStepButtonNext : Localization.LastStepButtonDone;
            }
        }
    }
}

/*
 * A disclaimer step whose Next button and Validate result both follow whether the user has
 * accepted.
 */
using LightCore;
using LANRONIX.UI.Panels;

namespace LANRONIX.Wizard.Steps
{
    internal class DisclaimerStep : WizardLogicStep
    {
        private bool _accepted;

        public DisclaimerStep(IContainer container, WizardLogic logic)
            : base(container, logic)
        {
            Panel = new DisclaimerPanel(this);

            AllowPrevious = false;
            AllowNext = false;
            AllowCancel = true;
        }

        /// <summary>
        /// The setter keeps AllowNext equal to the accepted state, so unticking disables Next
        /// again.
        /// </summary>
        public bool Accepted
        {
            get { return _accepted; }
            set
            {
                _accepted = value;
                AllowNext = _accepted;
            }
        }

        public override bool Validate()
        {
            return Accepted;
        }
    }
}

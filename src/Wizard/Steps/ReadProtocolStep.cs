/*
 * A wizard step that shows the read-protocol panel and allows going back, forward or cancelling.
 */
using System.Resources;
using System.Windows.Forms;
using LightCore;
using LANRONIX.Device;
using LANRONIX.Resources;
using LANRONIX.Tools;
using LANRONIX.UI.Dialogs;
using LANRONIX.UI.Panels;
using CAsoft.IO.Spf;
using LANRONIX.Device.Contracts;
using LANRONIX.Device.Swr2;

namespace LANRONIX.Wizard.Steps
{
    class ReadProtocolStep : ProtocolStep 
    {

        public ReadProtocolStep(IContainer container, WizardLogic logic) :
            base(container, logic)
        {
            Panel = new ReadProtocolPanel(container, this);
            AllowPrevious = true;
            AllowNext = true;
            AllowCancel = true;
        }

        /// <summary>
        /// Leaving the step is never blocked, since no check is made.
        /// </summary>
        public override bool Validate()
        {
            return true;
        }

    }
}

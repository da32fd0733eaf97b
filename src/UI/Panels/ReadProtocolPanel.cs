using LANRONIX.Wizard.Steps;

namespace LANRONIX.UI.Panels
{
    /// <summary>
    /// The protocol panel of a read job. It is built through the public constructor of
    /// ProtocolPanel, so show, print and save work as there; StepEnter hides label2 in read-only
    /// mode.
    /// </summary>
    internal class ReadProtocolPanel : ProtocolPanel
    {
        public ReadProtocolPanel(LightCore.IContainer container, ReadProtocolStep step)
            : base(container, step)
        {
        }
    }
}

/*
 * Base user control holding a titled group box for derived controls to fill; Title reads its
 * caption.
 */
namespace LANRONIX.UI.Controls
{
#pragma warning disable

public partial class PowerControlFixedReferenceValueControlBase : System.Windows.Forms.UserControl
{
    protected PowerControlFixedReferenceValueControlBase()
    {
      InitializeComponent();
    }

    public string Title { get { return groupBoxTitle.Text; } }
  }
}

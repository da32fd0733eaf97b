/*
 * Code-behind for a user control that loads its XAML, then styles its parameter list box from the
 * control's own resources.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
namespace LANRONIX.UI.Controls
{
   public partial class GipParameterizationControl : UserControl
   {
      public GipParameterizationControl()
      {
         InitializeComponent();
         ListBoxParameters.Style = (System.Windows.Style)this.Resources["CustomListBoxStyleRENVILIA"];
      }
   }
}

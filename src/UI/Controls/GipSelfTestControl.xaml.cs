/*
 * Code-behind for a user control that loads its XAML, then gives both its measurement and
 * parameter list boxes one shared style from the control's own resources.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
namespace LANRONIX.UI.Controls
{
   public partial class GipSelfTestControl : UserControl    
   {
      public GipSelfTestControl() 
      { 
         InitializeComponent();
         ListBoxMeasures.Style = (System.Windows.Style)this.Resources["CustomListBoxStyleRENVILIA"];
         ListBoxParameters.Style = (System.Windows.Style)this.Resources["CustomListBoxStyleRENVILIA"];
      }
   }
}

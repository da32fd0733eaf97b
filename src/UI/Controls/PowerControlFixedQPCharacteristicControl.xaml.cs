/*
 * Code-behind for a view of a fixed Q(P) characteristic. It styles the point grid from the
 * control's own resources, re-lays out the graph host whenever the data context changes, and
 * exposes a localized read-only title.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using LANRONIX.Device.Contracts;

namespace LANRONIX.UI.Controls
{
   public partial class PowerControlFixedQPCharacteristicControl
   {
      public PowerControlFixedQPCharacteristicControl()
      {
         InitializeComponent();
         DataGridPoints.Style = (System.Windows.Style)this.Resources["CustomDataGridStyleRENVILIA"];
         DataContextChanged += (o, e) => GraphContentControl.UpdateLayout();
      }

	  public String Title
	  {
		  get
		  {
			  return LANRONIX.Resources.PowerControlFixedQPCharacteristicControlLocalization.Title;
		  }
	  }

   }
}

/*
 * Code-behind for a view of a fixed cos φ(P) characteristic. It styles the point grid, exposes a
 * localized title and two bool dependency properties for the XAML, and reacts when a predefined
 * curve is chosen. The selection handler works on the characteristic in DataContext. It either
 * unlocks the point grid for free editing or locks it and overwrites the existing points in place
 * with fixed power, cos φ and excitation values. Presets need the characteristic to hold exactly
 * two or four points, because the handler never adds or removes points.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using LANRONIX.Device.Contracts;

namespace LANRONIX.UI.Controls
{
   public partial class PowerControlFixedCosPhiPCharacteristicControl
   {
      public PowerControlFixedCosPhiPCharacteristicControl()
      {
         InitializeComponent();
         DataGridPoints.Style = (System.Windows.Style)this.Resources["CustomDataGridStyleRENVILIA"];
         // Forces a layout pass on the graph host each time a different characteristic is bound,
         // so the graph is laid out against the new data.
         DataContextChanged += (o, e) => GraphContentControl.UpdateLayout();
      }

      /// <summary>
      /// Read-only; the text comes from the generated localization resource class, not from bound
      /// data.
      /// </summary>
      public String Title
      {
         get
         {
            return LANRONIX.Resources.PowerControlFixedCosPhiPCharacteristicControlLocalization.Title;
         }
      }

      /// <summary>
      /// Defaults to false and has no change callback, so setting it has no side effect in this
      /// code-behind.
      /// </summary>
      public static readonly DependencyProperty IsSettlingTimeSupportedProperty = DependencyProperty.Register("IsSettlingTimeSupported", typeof (bool), typeof (PowerControlFixedCosPhiPCharacteristicControl), new PropertyMetadata(default(bool)));

      public bool IsSettlingTimeSupported
      {
         get { return (bool)GetValue(IsSettlingTimeSupportedProperty); }
         set { SetValue(IsSettlingTimeSupportedProperty, value); }
      }


      public static readonly DependencyProperty IsLockInOutSupportedProperty = DependencyProperty.Register("IsLockInOutSupported", typeof(bool), typeof(PowerControlFixedCosPhiPCharacteristicControl), new PropertyMetadata(default(bool)));

      public bool IsLockInOutSupported
      {
         get { return (bool)GetValue(IsLockInOutSupportedProperty); }
         set { SetValue(IsLockInOutSupportedProperty, value); }
      }

      /// <summary>
      /// Index 0 is the free curve and indexes 1 and 2 are presets. Any other index, including -1
      /// when nothing is selected, leaves the grid and points unchanged.
      /// </summary>
      private void PredefinedCurveSelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         // If the data context is null or of another type, the selection is ignored.
         var characteristic = DataContext as FixedReactivePowerCosPhiPCharacteristic;

         if (characteristic == null)
            return;

         // Freie Kennlinie
         if (PredefinedCurve.SelectedIndex == 0)
         {
            // The free curve only re-enables editing. The current points are kept, including
            // values written by an earlier preset.
            DataGridPoints.IsEnabled = true;
         }
         // EN50549-1
         else if (PredefinedCurve.SelectedIndex == 1)
         {
            // Presets lock the grid so their fixed values can't be edited by hand, and switch off
            // the lock-in/out voltage.
            DataGridPoints.IsEnabled = false;
            characteristic.IsLockInOutVoltageEnabled = false;

            // Two points: point 0 is at power 0.5 with cos φ 1, and point 1 is at power 1 with cos
            // φ 0.95, both under-excited. Any point count other than two or four throws
            // NotSupportedException out of this handler.
            if (characteristic.Points.Count == 2)
            {
               characteristic.Points[1].Power = 1;
               characteristic.Points[0].Power = 0.5;

               characteristic.Points[1].CosPhi = 0.95;
               characteristic.Points[1].Excitement = Excitement.UnderExcited;

               characteristic.Points[0].CosPhi = 1;
               characteristic.Points[0].Excitement = Excitement.UnderExcited;
            }
            else if (characteristic.Points.Count == 4)
            {
               // Four points: points 0 to 2 sit at power 0.5 with cos φ 1, and only point 3, at
               // power 1, carries cos φ 0.95.
               characteristic.Points[3].Power = 1;
               characteristic.Points[2].Power = 0.5;
               characteristic.Points[1].Power = 0.5;
               characteristic.Points[0].Power = 0.5;

               characteristic.Points[3].CosPhi = 0.95;
               characteristic.Points[3].Excitement = Excitement.UnderExcited;

               characteristic.Points[2].CosPhi = 1;
               characteristic.Points[2].Excitement = Excitement.UnderExcited;

               characteristic.Points[1].CosPhi = 1;
               characteristic.Points[1].Excitement = Excitement.UnderExcited;

               characteristic.Points[0].CosPhi = 1;
               characteristic.Points[0].Excitement = Excitement.UnderExcited;
            }
            else throw new NotSupportedException();
         }
         // VDE-AR-N 4105
         else if (PredefinedCurve.SelectedIndex == 2)
         {
            // Same layout as the previous preset, except that the full-power point gets cos φ 0.9
            // instead of 0.95.
            DataGridPoints.IsEnabled = false;
            characteristic.IsLockInOutVoltageEnabled = false;

            if (characteristic.Points.Count == 2)
            {
               characteristic.Points[1].Power = 1;
               characteristic.Points[0].Power = 0.5;

               characteristic.Points[1].CosPhi = 0.9;
               characteristic.Points[1].Excitement = Excitement.UnderExcited;

               characteristic.Points[0].CosPhi = 1;
               characteristic.Points[0].Excitement = Excitement.UnderExcited;
            }
            else if (characteristic.Points.Count == 4)
            {
               // For four points, points 0 to 2 again stay at power 0.5 with cos φ 1, and point 3
               // at power 1 carries 0.9.
               characteristic.Points[3].Power = 1;
               characteristic.Points[2].Power = 0.5;
               characteristic.Points[1].Power = 0.5;
               characteristic.Points[0].Power = 0.5;

               characteristic.Points[3].CosPhi = 0.9;
               characteristic.Points[3].Excitement = Excitement.UnderExcited;

               characteristic.Points[2].CosPhi = 1;
               characteristic.Points[2].Excitement = Excitement.UnderExcited;

               characteristic.Points[1].CosPhi = 1;
               characteristic.Points[1].Excitement = Excitement.UnderExcited;

               characteristic.Points[0].CosPhi = 1;
               characteristic.Points[0].Excitement = Excitement.UnderExcited;
            }
            else throw new NotSupportedException();
         }
      }
   }
}

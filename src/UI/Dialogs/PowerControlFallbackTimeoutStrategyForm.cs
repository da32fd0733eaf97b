#region Using Directives

using System;
using System.Windows.Forms;

using LANRONIX.Device.Contracts;
using LANRONIX.Resources;

#endregion

namespace LANRONIX.UI.Dialogs
{
	/// <summary>
	/// Edits the timeout after which external reactive-power control is considered lost, and the
	/// values used then. Combo index 0..2 maps to UseDefault, UseFallback and HoldLast.
	/// </summary>
	internal partial class PowerControlFallbackTimeoutStrategyForm : Form
	{
		private static readonly ReactivePowerStrategySelection[] Strategies =
		{
			ReactivePowerStrategySelection.UseDefault,
			ReactivePowerStrategySelection.UseFallback,
			ReactivePowerStrategySelection.HoldLast
		};

		public PowerControlFallbackTimeoutStrategyForm()
		{
			InitializeComponent();

			comboBoxStrategy.Items.AddRange(new object[]
			{
				Localization.FallbackStrategyDefault,
				Localization.FallbackStrategyFallback,
				Localization.FallbackStrategyHold
			});
			comboBoxStrategy.SelectedIndex = 0;
		}

		/// <summary>
		/// Seconds.
		/// </summary>
		public decimal Timeout
		{
			get { return numericUpDownTimeout.Value; }
			set { numericUpDownTimeout.Value = value; }
		}

		/// <summary>
		/// A value outside the three members selects UseDefault.
		/// </summary>
		public ReactivePowerStrategySelection Strategy
		{
			get { return Strategies[comboBoxStrategy.SelectedIndex]; }
			set { comboBoxStrategy.SelectedIndex = Math.Max(0, Array.IndexOf(Strategies, value)); }
		}
	}
}

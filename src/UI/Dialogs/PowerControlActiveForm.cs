#region Using Directives

using System;
using System.Windows.Forms;

using LANRONIX.Resources;
using LANRONIX.Tools;
using LANRONIX.Wizard.Steps;

#endregion

namespace LANRONIX.UI.Dialogs
{
	/// <summary>
	/// Edits the active-power limit in watts. With the EEG limitation ticked, the limit is the
	/// percentage of the installed power and cannot be typed. OK stays off while the limit is
	/// outside the step's range.
	/// </summary>
	internal partial class PowerControlActiveForm : Form
	{
		/// <summary>
		/// dynamicPower, limitApparentPower and apparentPower are not offered by this dialog;
		/// PowerControlPanel passes false, false and 0. eeg6LimitationPercentage is a fraction (0.7
		/// is 70 %).
		/// </summary>
		public PowerControlActiveForm(PowerControlStep step, decimal power, bool dynamicPower, bool limitApparentPower, decimal apparentPower,
			bool allowEeg6Limitation, bool eeg6Limitation, decimal eeg6LimitationPercentage, decimal eeg6InstalledPower)
		{
			InitializeComponent();

			labelActivePower.Text = Localization.PowerControlPanelActivePowerLimitation;
			labelApparentPower.Text = Localization.PowerControlPanelApparentPowerMax;
			labelApparentPowerValue.Text = "{0:F0} VA".FormatWith(step.NominalMaxAcApparentPower);
			labelRange.Text = "({0:F0} - {1:F0} W)".FormatWith(step.ActivePowerLimitRangeMin, step.ActivePowerLimitRangeMax);

			numericUpDownPower.SoftMaximum = (decimal)step.ActivePowerLimitRangeMax;
			numericUpDownPower.SoftMinimum = (decimal)step.ActivePowerLimitRangeMin;
			numericUpDownPower.Value = power;

			groupBoxEeg6.Enabled = allowEeg6Limitation;
			numericUpDownEeg6Percentage.Value = eeg6LimitationPercentage * 100;
			numericUpDownEeg6InstalledPower.Value = eeg6InstalledPower;
			checkBoxEeg6.Checked = eeg6Limitation;
			UpdateControls();
		}

		public decimal Power
		{
			get { return numericUpDownPower.Value.Value; }
		}

		public bool Eeg6Limitation
		{
			get { return checkBoxEeg6.Checked; }
		}

		public decimal Eeg6LimitationPercentage
		{
			get { return numericUpDownEeg6Percentage.Value / 100; }
		}

		public decimal Eeg6InstalledPower
		{
			get { return numericUpDownEeg6InstalledPower.Value; }
		}

		private void UpdateControls()
		{
			numericUpDownPower.Enabled = !checkBoxEeg6.Checked;
			numericUpDownEeg6Percentage.Enabled = checkBoxEeg6.Checked;
			numericUpDownEeg6InstalledPower.Enabled = checkBoxEeg6.Checked;

			if (checkBoxEeg6.Checked)
			{
				// For example 70 % of 10000 W gives a limit of 7000 W.
				numericUpDownPower.Value = Math.Round(Eeg6LimitationPercentage * Eeg6InstalledPower, 0);
			}
		}

		private void Eeg6Changed(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void NumericUpDownPowerValidChanged(object sender, EventArgs e)
		{
			buttonOk.Enabled = numericUpDownPower.Valid;
		}
	}
}

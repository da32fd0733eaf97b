/*
 * Shows a PowerOverFrequencyConfiguration in a dialog and, when OK is pressed, writes the edited
 * values back into that same _config object. Each public setter ends in UpdateControls, which
 * reads _config without a null check, so the configuration property must be set before either
 * enable property. Paired handlers keep each droop field and its gradient field in step, and the
 * restart limits move the soft bounds of the two start frequencies. OK stays enabled only while
 * all four range-checked frequency fields report Valid.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using LANRONIX.Device.Contracts;

#endregion

namespace LANRONIX.UI.Dialogs
{
	internal partial class PowerControlOverFrequencyForm : Form
	{
		/// <summary>
		/// Null until the PowerOverFrequencyConfiguration setter runs.
		/// </summary>
		private PowerOverFrequencyConfiguration _config;
		
		public PowerControlOverFrequencyForm()
		{
			InitializeComponent();
		}

		public bool PowerOverFrequencyEnabled
		{
			get { return checkBoxEnable.Checked; }
			set
			{ 
				checkBoxEnable.Checked = value;
				// Reloads every field from _config, so any values typed in before this setter runs
				// are replaced.
				UpdateControls();
			}
		}

		public bool PowerOverFrequencyIncreaseEnabled
		{
			get { return checkBoxIncreaseEnable.Checked; }
			set
			{
				checkBoxIncreaseEnable.Checked = value;
				UpdateControls();
			}
		}

		public PowerOverFrequencyConfiguration PowerOverFrequencyConfiguration
		{
			get { return _config; }
			set 
			{ 
				_config = value;
				// These two boxes are filled only here; UpdateControls does not touch them.
				checkBoxHoldPowerOnFrequencyDecrease.Checked = _config.HoldPowerOnFrequencyDecrease;
				checkBoxUseRampOnFrequencyReturn.Checked = _config.UseRampOnFrequencyReturn;
				UpdateControls();
			}
		}

		private void UpdateControls()
		{
			numericUpDownFrequencyLower.Value = (Decimal)_config.FrequencyLowerLimit;
			numericUpDownFrequencyUpper.Value = (Decimal)_config.FrequencyUpperLimit;
			numericUpDownWaitTime.Value = (Decimal)_config.PfCheckTime;
			// The delay is stored in seconds and shown in milliseconds, e.g. 0.25 becomes 250;
			// ButtonOkClick divides by 1000 again.
			numericUpDownDelayTime.Value = (Decimal)(_config.PfDelayTime * 1000);
			// A stored ramp start below the field's SoftMinimum is raised to it.
			// numericUpDownFrequencyUpper_ValueChanged keeps that SoftMinimum at the upper restart
			// limit.
			numericUpDownStartFrequency.Value = (_config.FrequencyRampStart >= (Double)numericUpDownStartFrequency.SoftMinimum) ?
				(Decimal)_config.FrequencyRampStart : numericUpDownStartFrequency.SoftMinimum;
			// The droop is stored as a fraction and shown as a percent, e.g. 0.024 becomes 2.4.
			// Setting it also recalculates the gradient field through
			// numericUpDownStatics_ValueChanged.
			numericUpDownStatics.Value = (Decimal)(_config.Statics * 100);
			// The droop mode is always selected on load, so the gradient field only shows the
			// derived value.
			radioButtonStatics.Checked = true;

			if (_config.PfIncreaseSupported)
			{
				numericUpDownIncreaseStatics.Value = (Decimal)_config.IncreaseStatic * 100;
				numericUpDownIncreaseStartFrequency.Value = (Decimal)_config.IncreaseStartFrequency;
				radioButtonIncreaseStatics.Checked = true;
			}
			else
			{
				// In this branch the increase fields keep their current values, and ButtonOkClick
				// still writes them back.
				numericUpDownIncreaseStatics.Enabled = false;
				numericUpDownIncreaseGradient.Enabled = false;
				numericUpDownIncreaseStartFrequency.Enabled = false;
				radioButtonIncreaseStatics.Enabled = false;
				radioButtonIncreaseGradient.Enabled = false;
				checkBoxIncreaseEnable.Enabled = false;
			}

			groupBoxReduction.Enabled = checkBoxEnable.Checked;
			groupBoxIncrease.Enabled = checkBoxIncreaseEnable.Checked;

			if (checkBoxEnable.Checked || checkBoxIncreaseEnable.Checked)
			{
				groupBoxRestart.Enabled = true;
				groupBoxGeneral.Enabled = true;
			}
			else
			{
				groupBoxRestart.Enabled = false;
				groupBoxGeneral.Enabled = true;
			}

			if (_config.PfDelayTimeSupported)
			{
				numericUpDownDelayTime.Enabled = true;
			}
			else
			{
				numericUpDownDelayTime.Enabled = false;
				// Writes zero into _config straight away, so the change stays even if the dialog
				// is cancelled.
				_config.PfDelayTime = 0;
				numericUpDownDelayTime.Value = 0;
			}

			// Stored values are 1-based (1 or 2) and are clamped to that range, then shifted to a
			// combo index: 0 gives index 0 and 7 gives index 1.
			byte upperIndex = _config.ReferencePowerUpper;
			byte lowerIndex = _config.ReferencePowerLower;
			if (upperIndex < 1) upperIndex = 1;
			if (upperIndex > 2) upperIndex = 2;
			upperIndex--;
			if (lowerIndex < 1) lowerIndex = 1;
			if (lowerIndex > 2) lowerIndex = 2;
			lowerIndex--;
			cbPfReferencePowerO.SelectedIndex = upperIndex;
			cbPfReferencePowerU.SelectedIndex = lowerIndex;
		}

		private void ButtonOkClick(object sender, EventArgs e)
		{
			_config.FrequencyLowerLimit = (Double)numericUpDownFrequencyLower.Value;
			_config.FrequencyUpperLimit = (Double)numericUpDownFrequencyUpper.Value;
			_config.PfCheckTime = (UInt16)numericUpDownWaitTime.Value;
			_config.PfDelayTime = (Double)(numericUpDownDelayTime.Value / 1000);
			_config.FrequencyRampStart = (Double)numericUpDownStartFrequency.Value;

			// Only the selected mode's field is written. Both set the same ramp end, so the other follows it.
			if (radioButtonStatics.Checked)
			{
				_config.Statics = (Double)numericUpDownStatics.Value / 100;
			}
			else
			{
				_config.Gradient = (Double)numericUpDownGradient.Value / 100;
			}

			_config.IncreaseStartFrequency = (Single)numericUpDownIncreaseStartFrequency.Value;
			_config.IncreaseStatic = (Single)numericUpDownIncreaseStatics.Value / 100;
			_config.HoldPowerOnFrequencyDecrease = checkBoxHoldPowerOnFrequencyDecrease.Checked;
			_config.UseRampOnFrequencyReturn = checkBoxUseRampOnFrequencyReturn.Checked;

			// Reverses the mapping from UpdateControls: index 0 is stored as 1 and index 1 as 2.
			byte upper = (byte)cbPfReferencePowerO.SelectedIndex;
			byte lower = (byte)cbPfReferencePowerU.SelectedIndex;
			if (upper < 0) upper = 0;
			if (upper > 1) upper = 1;
			upper++;
			if (lower < 0) lower = 0;
			if (lower > 1) lower = 1;
			lower++;

			_config.ReferencePowerUpper = upper;
			_config.ReferencePowerLower = lower;
			DialogResult = DialogResult.OK;
		}

		private void ButtonCancelClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void CheckBoxEnableCheckedChanged(object sender, EventArgs e)
		{
			// Only the groups follow the tick boxes; the fields keep what has been entered.
			groupBoxReduction.Enabled = checkBoxEnable.Checked;
			groupBoxIncrease.Enabled = checkBoxIncreaseEnable.Checked;
			groupBoxRestart.Enabled = checkBoxEnable.Checked || checkBoxIncreaseEnable.Checked;
		}

		private void numericUpDownStatics_ValueChanged(object sender, EventArgs e)
		{
			// gradient = 100 / (droop/100 × 50). For example, 2.4 gives 100 / 1.2 = 83.33, which
			// rounds to 83.3. The inequality test stops the handlers from calling each other
			// forever. When the reverse handler gets 83.3, it rounds 100 / 41.65 back to 2.4,
			// which is equal, so it writes nothing.
			decimal gradient = Math.Round(100.0m / (numericUpDownStatics.Value / 100.0m * 50.0m), 1);
			if (numericUpDownGradient.Value != gradient)
			{
				numericUpDownGradient.Value = gradient;
			}
		}

		private void numericUpDownGradient_ValueChanged(object sender, EventArgs e)
		{
			// Uses the same formula in reverse. Both fields have positive minimums (2 and 16.6),
			// so the divisor is never zero.
			decimal droop = Math.Round(100.0m / (numericUpDownGradient.Value / 100.0m * 50.0m), 1);
			if (numericUpDownStatics.Value != droop)
			{
				numericUpDownStatics.Value = droop;
			}
		}

		private void RadioButtonStaticsOrGradientCheckedChanged(object sender, EventArgs e)
		{
			numericUpDownStatics.Enabled = radioButtonStatics.Checked;
			numericUpDownGradient.Enabled = radioButtonGradient.Checked;
		}

		private void RadioButtonIncreaseStaticsOrGradientCheckedChanged(object sender, EventArgs e)
		{
			numericUpDownIncreaseStatics.Enabled = radioButtonIncreaseStatics.Checked;
			numericUpDownIncreaseGradient.Enabled = radioButtonIncreaseGradient.Checked;
		}

		private void numericUpDownIncreaseStatics_ValueChanged(object sender, EventArgs e)
		{
			// The droop minimum here is 1, which gives 100 / 0.5 = 200, exactly the increase
			// gradient's Maximum.
			decimal gradient = Math.Round(100.0m / (numericUpDownIncreaseStatics.Value / 100.0m * 50.0m), 1);
			if (numericUpDownIncreaseGradient.Value != gradient)
			{
				numericUpDownIncreaseGradient.Value = gradient;
			}
		}

		private void numericUpDownIncreaseGradient_ValueChanged(object sender, EventArgs e)
		{
			decimal droop = Math.Round(100.0m / (numericUpDownIncreaseGradient.Value / 100.0m * 50.0m), 1);
			if (numericUpDownIncreaseStatics.Value != droop)
			{
				numericUpDownIncreaseStatics.Value = droop;
			}
		}

		private void numericUpDownFrequencyLower_ValueChanged(object sender, EventArgs e)
		{
			// The increase start frequency may not rise above the lower restart limit.
			numericUpDownIncreaseStartFrequency.SoftMaximum = numericUpDownFrequencyLower.Value.Value;
		}

		private void numericUpDownFrequencyUpper_ValueChanged(object sender, EventArgs e)
		{
			// The reduction start frequency may not fall below the upper restart limit.
			numericUpDownStartFrequency.SoftMinimum = numericUpDownFrequencyUpper.Value.Value;
		}

		private void NumericUpDownValidChanged(object sender, EventArgs e)
		{
			// The delay, wait and droop fields are not checked here.
			buttonOk.Enabled = numericUpDownFrequencyLower.Valid && numericUpDownFrequencyUpper.Valid &&
				numericUpDownStartFrequency.Valid && numericUpDownIncreaseStartFrequency.Valid;
		}
	}
}

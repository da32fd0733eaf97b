#region Using Directives

using System;
using System.Windows.Forms;

using LANRONIX.Device.Contracts;

#endregion

namespace LANRONIX.UI.Dialogs
{
	/// <summary>
	/// Edits P(U), the active-power reduction on over-voltage. Voltages are shown in percent of
	/// the nominal voltage (1.1 per unit shows as 110.0). The configuration is changed in place,
	/// and only on OK.
	/// </summary>
	internal partial class PowerControlOverVoltageForm : Form
	{
		private PowerOverVoltageConfiguration _config;

		public PowerControlOverVoltageForm()
		{
			InitializeComponent();
		}

		public bool PowerOverVoltageEnabled
		{
			get { return checkBoxEnable.Checked; }
			set { checkBoxEnable.Checked = value; }
		}

		public PowerOverVoltageConfiguration PowerOverVoltageConfiguration
		{
			get { return _config; }
			set
			{
				_config = value;
				// The start voltage comes first: its ValueChanged moves the soft limits of the
				// other two.
				numericUpDownStartVoltage.Value = (decimal)_config.ReductionStartVoltage * 100;
				numericUpDownEndVoltage.Value = (decimal)_config.ReductionEndVoltage * 100;
				numericUpDownOffVoltage.Value = (decimal)_config.ReductionOffVoltage * 100;
				numericUpDownWaitTime.Value = (decimal)_config.WaitTimeOnVoltageReturn;
				numericUpDownSettlingTime.Enabled = _config.SettlingTimeSupported;
				numericUpDownSettlingTime.Value = _config.SettlingTimeSupported ? (decimal)_config.SettlingTime : 0;
				checkBoxHoldPowerOnVoltageDecrease.Checked = _config.HoldPowerOnVoltageDecrease;
				checkBoxUseRampOnVoltageReturn.Checked = _config.UseRampOnVoltageReturn;
			}
		}

		private void ButtonOkClick(object sender, EventArgs e)
		{
			_config.ReductionStartVoltage = (float)(numericUpDownStartVoltage.Value.Value / 100);
			_config.ReductionEndVoltage = (float)(numericUpDownEndVoltage.Value.Value / 100);
			_config.ReductionOffVoltage = (float)(numericUpDownOffVoltage.Value.Value / 100);
			_config.WaitTimeOnVoltageReturn = (float)numericUpDownWaitTime.Value;
			if (_config.SettlingTimeSupported)
			{
				_config.SettlingTime = (float)numericUpDownSettlingTime.Value;
			}
			_config.HoldPowerOnVoltageDecrease = checkBoxHoldPowerOnVoltageDecrease.Checked;
			_config.UseRampOnVoltageReturn = checkBoxUseRampOnVoltageReturn.Checked;
			DialogResult = DialogResult.OK;
		}

		private void CheckBoxEnableCheckedChanged(object sender, EventArgs e)
		{
			groupBoxReduction.Enabled = checkBoxEnable.Checked;
			groupBoxReturn.Enabled = checkBoxEnable.Checked;
		}

		private void NumericUpDownStartVoltageValueChanged(object sender, EventArgs e)
		{
			// The reduction ends above its start and switches off below it.
			numericUpDownEndVoltage.SoftMinimum = numericUpDownStartVoltage.Value.Value;
			numericUpDownOffVoltage.SoftMaximum = numericUpDownStartVoltage.Value.Value;
		}

		private void NumericUpDownValidChanged(object sender, EventArgs e)
		{
			buttonOk.Enabled = numericUpDownStartVoltage.Valid && numericUpDownEndVoltage.Valid && numericUpDownOffVoltage.Valid;
		}
	}
}

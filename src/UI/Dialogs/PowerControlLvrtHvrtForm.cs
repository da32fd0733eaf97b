/*
 * Loads an LvrtHvrtConfiguration into the controls when the property is set, and writes the
 * controls back into that same object when OK is clicked. Setting LsrVersion enables or disables
 * the version-dependent controls. ButtonOkClick checks the same version flags, so a field that is
 * disabled on the device keeps its stored value. Set the configuration before the dialog is shown,
 * because both the setter and OK read its members.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using LANRONIX.Device.Contracts;
using LANRONIX.Device.Swr2;
using LANRONIX.Resources;

#endregion

namespace LANRONIX.UI.Dialogs
{
	/// <summary>
	/// Edits the low- and high-voltage ride-through. Thresholds are percent of the nominal voltage.
	/// The restricted FRT threshold comes with LSR version 12; its leave threshold, the current and
	/// dynamic limits, FRT detection 1 s and the Iq limit with version 13. Older versions show
	/// those fields disabled and keep their values. The configuration is changed in place, and
	/// only on OK.
	/// </summary>
	internal partial class PowerControlLvrtHvrtForm : Form
	{
		/// <summary>
		/// The object being edited. OK writes into it rather than building a new one.
		/// </summary>
		private LvrtHvrtConfiguration _config;
		private LsrVersion _lsrVersion;

		public PowerControlLvrtHvrtForm()
		{
			InitializeComponent();

			radioButtonVoltageRefIsNominalVoltage.Text = Localization.VoltageRefIsNominalVoltage;
			radioButtonVoltageRefIsFaultVoltage.Text = Localization.VoltageRefIsFaultVoltage;
		}

		public LsrVersion LsrVersion
		{
			get { return _lsrVersion; }
			set
			{
				_lsrVersion = value;
				numericUpDownRestrictedThresholdFrt.Enabled = IsVersion12;
				numericUpDownRestrictedThresholdFrtLeave.Enabled = IsVersion13;
				numericUpDownMaxCurrentLvrt.Enabled = IsVersion13;
				numericUpDownMaxCurrentHvrt.Enabled = IsVersion13;
				numericUpDownMaxDynamicLimitLvrt.Enabled = IsVersion13;
				numericUpDownMaxDynamicLimitHvrt.Enabled = IsVersion13;
				checkBoxFrtDetection1s.Enabled = IsVersion13;
				checkBoxLimitIqBeforeFrt.Enabled = IsVersion13;
			}
		}

		/// <summary>
		/// Relies on LsrVersion values rising with the version, so a version-13 device also passes
		/// this check.
		/// </summary>
		private bool IsVersion12 => _lsrVersion >= LsrVersion.Version12;

		private bool IsVersion13 => _lsrVersion >= LsrVersion.Version13;

		public LvrtHvrtConfiguration LvrtHvrtConfiguration
		{
			get { return _config; }
			set
			{
				_config = value;
				checkBoxEnableLvrt.Checked = _config.EnableLvrt;
				// NumericUpDown.Value throws ArgumentOutOfRangeException if a stored value lies
				// outside the control's Minimum..Maximum.
				numericUpDownEntryThresholdLvrt.Value = (decimal)_config.EntryThresholdLvrt;
				numericUpDownExitThresholdLvrt.Value = (decimal)_config.ExitThresholdLvrt;
				numericUpDownKFactorLvrt.Value = (decimal)_config.KFactorLvrt;
				// Loaded on every version, so disabled controls still show the stored value.
				numericUpDownMaxCurrentLvrt.Value = (decimal)_config.MaxCurrentLvrt;
				numericUpDownMaxDynamicLimitLvrt.Value = (decimal)_config.MaxDynamicLimitLvrt;

				checkBoxEnableHvrt.Checked = _config.EnableHvrt;
				numericUpDownEntryThresholdHvrt.Value = (decimal)_config.EntryThresholdHvrt;
				numericUpDownExitThresholdHvrt.Value = (decimal)_config.ExitThresholdHvrt;
				numericUpDownKFactorHvrt.Value = (decimal)_config.KFactorHvrt;
				numericUpDownMaxCurrentHvrt.Value = (decimal)_config.MaxCurrentHvrt;
				numericUpDownMaxDynamicLimitHvrt.Value = (decimal)_config.MaxDynamicLimitHvrt;

				numericUpDownRampTime.Value = (decimal)_config.RampTime;
				numericUpDownRestrictedThresholdFrt.Value = (decimal)_config.RestrictedThresholdFrt;
				numericUpDownRestrictedThresholdFrtLeave.Value = (decimal)_config.RestrictedThresholdFrtLeave;
				checkBoxFillUpWithActiveCurrent.Checked = _config.FillUpWithActiveCurrent;
				checkBoxAddReactivePowerBeforeFault.Checked = _config.AddReactivePowerBeforeFaultToKfactorCharacteristic;
				checkBoxFrtDetection1s.Checked = _config.FrtDetection1s;
				checkBoxLimitIqBeforeFrt.Checked = _config.LimitIqBeforeFrt;
				// Both buttons are set explicitly, so the pair always matches the flag whatever
				// was checked before.
				radioButtonVoltageRefIsNominalVoltage.Checked = _config.VoltageRefIsNominalVoltage;
				radioButtonVoltageRefIsFaultVoltage.Checked = !_config.VoltageRefIsNominalVoltage;
			}
		}

		/// <summary>
		/// Writes the fields that every version has first, then the version-gated ones. Each
		/// decimal is cast to float, which can round it: 0.1m becomes the nearest float to 0.1.
		/// </summary>
		private void ButtonOkClick(object sender, EventArgs e)
		{
			_config.EnableLvrt = checkBoxEnableLvrt.Checked;
			_config.EntryThresholdLvrt = (float)numericUpDownEntryThresholdLvrt.Value;
			_config.ExitThresholdLvrt = (float)numericUpDownExitThresholdLvrt.Value;
			_config.KFactorLvrt = (float)numericUpDownKFactorLvrt.Value;

			_config.EnableHvrt = checkBoxEnableHvrt.Checked;
			_config.EntryThresholdHvrt = (float)numericUpDownEntryThresholdHvrt.Value;
			_config.ExitThresholdHvrt = (float)numericUpDownExitThresholdHvrt.Value;
			_config.KFactorHvrt = (float)numericUpDownKFactorHvrt.Value;

			_config.RampTime = (float)numericUpDownRampTime.Value;
			_config.FillUpWithActiveCurrent = checkBoxFillUpWithActiveCurrent.Checked;
			_config.AddReactivePowerBeforeFaultToKfactorCharacteristic = checkBoxAddReactivePowerBeforeFault.Checked;
			_config.VoltageRefIsNominalVoltage = radioButtonVoltageRefIsNominalVoltage.Checked;

			// When the check fails, the stored float stays unchanged instead of being passed
			// through a float→decimal→float round trip from the disabled control.
			if (IsVersion12)
			{
				_config.RestrictedThresholdFrt = (float)numericUpDownRestrictedThresholdFrt.Value;
			}

			if (IsVersion13)
			{
				_config.RestrictedThresholdFrtLeave = (float)numericUpDownRestrictedThresholdFrtLeave.Value;
				_config.MaxCurrentLvrt = (float)numericUpDownMaxCurrentLvrt.Value;
				_config.MaxCurrentHvrt = (float)numericUpDownMaxCurrentHvrt.Value;
				_config.MaxDynamicLimitLvrt = (float)numericUpDownMaxDynamicLimitLvrt.Value;
				_config.MaxDynamicLimitHvrt = (float)numericUpDownMaxDynamicLimitHvrt.Value;
				_config.FrtDetection1s = checkBoxFrtDetection1s.Checked;
				_config.LimitIqBeforeFrt = checkBoxLimitIqBeforeFrt.Checked;
			}

			// Setting DialogResult on a modal form closes it and returns OK to the ShowDialog
			// caller.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Recomputes all three groups from both check boxes, so the result doesn't depend on which
		/// box raised the event.
		/// </summary>
		private void CheckBoxEnableCheckedChanged(object sender, EventArgs e)
		{
			groupBoxLvrt.Enabled = checkBoxEnableLvrt.Checked;
			groupBoxHvrt.Enabled = checkBoxEnableHvrt.Checked;
			// The shared values apply while either ride-through is on.
			groupBoxGeneral.Enabled = checkBoxEnableLvrt.Checked || checkBoxEnableHvrt.Checked;
		}
	}
}

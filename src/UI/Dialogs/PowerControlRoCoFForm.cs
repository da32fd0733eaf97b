/*
 * Copies a RoCoF configuration into a checkbox and three numeric fields when the property is set,
 * and writes all four back into the same object only when OK is clicked, so Cancel leaves it
 * untouched. The enable checkbox decides whether the group of numeric fields can be edited.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using LANRONIX.Device.Contracts;

#endregion

namespace LANRONIX.UI.Dialogs
{
	/// <summary>
	/// Edits the rate-of-change-of-frequency protection. The configuration is changed in place,
	/// and only on OK.
	/// </summary>
	internal partial class PowerControlRoCoFForm : Form
	{
		private RoCoFConfiguration _config;

		public PowerControlRoCoFForm()
		{
			InitializeComponent();
		}

		public RoCoFConfiguration RoCoFConfiguration
		{
			get { return _config; }
			set
			{
				_config = value;
				// Assigning Checked raises CheckedChanged when the value changes, which enables or
				// disables the group box to match the stored flag.
				checkBoxEnable.Checked = _config.EnableRoCoF;
				numericUpDownLimit.Value = (decimal)_config.LimitValueDfDt_Hzs;
				numericUpDownMediationTime.Value = (decimal)_config.MediationTime_s;
				numericUpDownReleaseDelay.Value = (decimal)_config.ShutterReleaseDelay_s;
			}
		}

		private void ButtonOkClick(object sender, EventArgs e)
		{
			_config.EnableRoCoF = checkBoxEnable.Checked;
			_config.LimitValueDfDt_Hzs = (float)numericUpDownLimit.Value;
			_config.MediationTime_s = (float)numericUpDownMediationTime.Value;
			_config.ShutterReleaseDelay_s = (float)numericUpDownReleaseDelay.Value;
			DialogResult = DialogResult.OK;
		}

		private void CheckBoxEnableCheckedChanged(object sender, EventArgs e)
		{
			groupBoxRoCoF.Enabled = checkBoxEnable.Checked;
		}
	}
}

/*
 * Settling time and zero feed-in pass straight through to their controls, so the caller reads them
 * after the dialog closes and the form writes neither back. The reduction configuration is loaded
 * into three mode radio buttons and two editors, then written back in place on OK. One handler
 * shared by the radio buttons shows only the editor of the checked mode.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using LANRONIX.Device.Contracts;
using LANRONIX.Resources;

#endregion

namespace LANRONIX.UI.Dialogs
{
	/// <summary>
	/// Edits the settling time for external reactive-power control (seconds), zero feed-in and the
	/// mode of the external active-power reduction. The reduction configuration is changed in
	/// place, and only on OK; its PT1 and gradient part is offered only when the device supports
	/// it.
	/// </summary>
	internal partial class SettlingTimeForExtReactivePowerControlForm : Form
	{
		private ExternalPowerReductionTimeConfiguration _config;

		public SettlingTimeForExtReactivePowerControlForm()
		{
			InitializeComponent();

			radioButtonDefault.Text = Localization.Default;
			radioButtonPt1.Text = Localization.PT1;
			radioButtonGradient.Text = Localization.PowerGradient;
		}

		/// <summary>
		/// NumericUpDown rejects values outside its range of 0 to 300 with
		/// ArgumentOutOfRangeException.
		/// </summary>
		public decimal SettlingTime
		{
			get { return numericUpDownSettlingTime.Value; }
			set { numericUpDownSettlingTime.Value = value; }
		}

		public ExternalPowerReductionTimeConfiguration ExternalPowerReductionTimeConfiguration
		{
			get { return _config; }
			set
			{
				_config = value;
				// Each radio button is set from its own comparison, and each Checked change runs
				// the visibility handler. A Mode outside these three checks none of them, and OK
				// then stores Default.
				radioButtonDefault.Checked = _config.Mode == ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.Default;
				radioButtonPt1.Checked = _config.Mode == ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.Pt1;
				radioButtonGradient.Checked = _config.Mode == ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.LinearGradient;
				settlingTimePt1Control.Pt1Time = _config.Pt1Time;
				settlingTimePt1Control.Pt1LowPriorityTime = _config.Pt1LowPriorityTime;
				settlingTimeLinearGradientControl.Gradient = _config.Gradient;
				settlingTimeLinearGradientControl.GradientLowPriority = _config.GradientLowPriority;

				// When PT1 and gradient are unsupported, the loaded values stay visible but cannot
				// be edited, and ButtonOkClick leaves Mode and all four values unchanged.
				radioButtonDefault.Enabled = _config.IsPt1OrGradientSupported;
				radioButtonPt1.Enabled = _config.IsPt1OrGradientSupported;
				radioButtonGradient.Enabled = _config.IsPt1OrGradientSupported;
				settlingTimePt1Control.Enabled = _config.IsPt1OrGradientSupported;
				settlingTimeLinearGradientControl.Enabled = _config.IsPt1OrGradientSupported;
			}
		}

		public bool ZeroFeedInEnabled
		{
			get { return checkBoxZeroFeedIn.Checked; }
			set { checkBoxZeroFeedIn.Checked = value; }
		}

		public bool AllowZeroFeedIn
		{
			get { return checkBoxZeroFeedIn.Enabled; }
			set { checkBoxZeroFeedIn.Enabled = value; }
		}

		public bool AllowSettlingTime
		{
			get { return groupBoxSettlingTime.Enabled; }
			set { groupBoxSettlingTime.Enabled = value; }
		}

		private void ButtonOkClick(object sender, EventArgs e)
		{
			// With Pt1 checked, Mode becomes Pt1. With neither Pt1 nor Gradient checked, it falls
			// back to Default. Both editors' values are stored whatever the mode, including the
			// hidden one.
			if (_config.IsPt1OrGradientSupported)
			{
				_config.Mode = radioButtonPt1.Checked ? ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.Pt1
					: radioButtonGradient.Checked ? ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.LinearGradient
					: ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.Default;
				_config.Pt1Time = settlingTimePt1Control.Pt1Time;
				_config.Pt1LowPriorityTime = settlingTimePt1Control.Pt1LowPriorityTime;
				_config.Gradient = settlingTimeLinearGradientControl.Gradient;
				_config.GradientLowPriority = settlingTimeLinearGradientControl.GradientLowPriority;
			}
			DialogResult = DialogResult.OK;
		}

		private void RadioButtonModeCheckedChanged(object sender, EventArgs e)
		{
			// Only the editor of the selected mode is shown; Default has none.
			settlingTimePt1Control.Visible = radioButtonPt1.Checked;
			settlingTimeLinearGradientControl.Visible = radioButtonGradient.Checked;
		}
	}
}

#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace LANRONIX.UI.Dialogs
{
	/// <summary>
	/// Edits the start-up ramp: ramp time in seconds and when the ramp is used.
	/// </summary>
	internal partial class StartUpRampForm : Form
	{
		public StartUpRampForm()
		{
			InitializeComponent();
		}

		public decimal RampTime
		{
			get { return numericUpDownRampTime.Value; }
			set { numericUpDownRampTime.Value = value; }
		}

		public bool RampOnEveryStart
		{
			get { return checkBoxOnEveryStart.Checked; }
			set { checkBoxOnEveryStart.Checked = value; }
		}

		public bool RampOnlyAfterGridError
		{
			get { return checkBoxOnlyAfterGridError.Checked; }
			set { checkBoxOnlyAfterGridError.Checked = value; }
		}
	}
}

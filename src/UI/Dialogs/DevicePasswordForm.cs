using System;
using System.Windows.Forms;

namespace LANRONIX.UI.Dialogs
{
	/// <summary>
	/// Asks for the device password before settings are written.
	/// </summary>
	internal partial class DevicePasswordForm : Form
	{
		public DevicePasswordForm()
		{
			InitializeComponent();
		}

		public string Password
		{
			get { return textBoxPassword.Text; }
			set { textBoxPassword.Text = value; }
		}

		/// <summary>UserPasswordProtection reads the first eight characters of a password.</summary>
		private void TextBoxPasswordTextChanged(object sender, EventArgs e)
		{
			buttonOk.Enabled = textBoxPassword.TextLength >= 8;
		}
	}
}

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
	}
}

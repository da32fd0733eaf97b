/*
 * Shows a progress window owned by the main form and centred over it. The private constructor
 * forces creation through Create. Each UpdateProgress or UpdateInfo call reads the current value
 * back from the WorkingHelper and repaints at once.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LANRONIX.Wizard
{
#pragma warning disable 1591
	partial class WorkingForm : Form
	{
		private readonly WorkingHelper _helper;

		private WorkingForm(WorkingHelper helper)
		{
			InitializeComponent();
            pictureBox2.Image = Properties.Resources.DeviceEvravanSolarElectricPikoFuture;

			_helper = helper;

		    Location = new Point(Program.MainForm.Location.X + ((Program.MainForm.Size.Width - Size.Width) / 2),
		        Program.MainForm.Location.Y + ((Program.MainForm.Size.Height - Size.Height) / 2));
		}

		public static WorkingForm Create(WorkingHelper helper)
		{
            var workingForm = new WorkingForm(helper);
		    Program.MainForm.AddOwnedForm(workingForm);
		    workingForm.Show();
			workingForm.Refresh();
            return workingForm;
		}

		public void UpdateProgress()
		{
            // Truncated, then clamped to 0..100, so 42.9 shows as 42 and 130 shows as 100.
            var progress = (int)_helper.GetWorkingProgress();
            if (progress > 100)
            {
				progress = 100;
			}
            if (progress < 0)
			{
				progress = 0;
			}
			progressBarInfo.Value = progress;
			Refresh();
		}

		public void UpdateInfo()
		{
			Text = _helper.GetWorkingInfo();
			Refresh();
		}
	}
#pragma warning restore 1591
}

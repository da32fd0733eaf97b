// Stands in for the ReportViewer control of Microsoft ReportViewer (Microsoft.Reporting.WinForms):
// shows the pages of its LocalReport as images, one below the other.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
	public class ReportViewer : Panel
	{
		public ReportViewer()
		{
			AutoScroll = true;
			BackColor = SystemColors.AppWorkspace;
			LocalReport = new LocalReport();
		}

		public LocalReport LocalReport { get; private set; }

		public void RefreshReport()
		{
			Controls.Clear();
			var y = 8;
			foreach (var page in LocalReport.RenderPages(96f))
			{
				Controls.Add(new PictureBox { Image = page, Size = page.Size, Location = new Point(8, y) });
				y += page.Height + 8;
			}
		}
	}
}

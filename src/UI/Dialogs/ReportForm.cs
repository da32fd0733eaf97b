#region Using Directives

using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

#endregion

namespace LANRONIX.UI.Dialogs
{
	/// <summary>
	/// Shows the protocol that the caller has bound to LocalReport before ShowDialog.
	/// </summary>
	internal partial class ReportForm : Form
	{
		public ReportForm()
		{
			InitializeComponent();
		}

		public LocalReport LocalReport
		{
			get { return reportViewer.LocalReport; }
		}

		private void ReportFormLoad(object sender, EventArgs e)
		{
			reportViewer.RefreshReport();
		}
	}
}

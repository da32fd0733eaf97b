namespace LANRONIX.UI.Dialogs
{
	partial class ReportForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
			this.SuspendLayout();
			// 
			// reportViewer
			// 
			this.reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportViewer.Name = "reportViewer";
			this.reportViewer.TabIndex = 0;
			// 
			// ReportForm
			// 
			this.ClientSize = new System.Drawing.Size(840, 680);
			this.Controls.Add(this.reportViewer);
			this.Name = "ReportForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = global::LANRONIX.Resources.Localization.ProtocolStepTitle;
			this.Load += new System.EventHandler(this.ReportFormLoad);
			this.ResumeLayout(false);

		}

		#endregion

		private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
	}
}

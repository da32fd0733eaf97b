namespace LANRONIX.UI.Dialogs
{
	partial class StartUpRampForm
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
			this.labelRampTime = new System.Windows.Forms.Label();
			this.numericUpDownRampTime = new System.Windows.Forms.NumericUpDown();
			this.labelRampTimeUnit = new System.Windows.Forms.Label();
			this.checkBoxOnEveryStart = new System.Windows.Forms.CheckBox();
			this.checkBoxOnlyAfterGridError = new System.Windows.Forms.CheckBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRampTime)).BeginInit();
			this.SuspendLayout();
			// 
			// labelRampTime
			// 
			this.labelRampTime.AutoSize = true;
			this.labelRampTime.Location = new System.Drawing.Point(12, 16);
			this.labelRampTime.Name = "labelRampTime";
			this.labelRampTime.Text = "Ramp time:";
			// 
			// numericUpDownRampTime
			// 
			this.numericUpDownRampTime.Location = new System.Drawing.Point(150, 14);
			this.numericUpDownRampTime.Maximum = 1200m;
			this.numericUpDownRampTime.Name = "numericUpDownRampTime";
			this.numericUpDownRampTime.Size = new System.Drawing.Size(70, 20);
			// 
			// labelRampTimeUnit
			// 
			this.labelRampTimeUnit.AutoSize = true;
			this.labelRampTimeUnit.Location = new System.Drawing.Point(226, 16);
			this.labelRampTimeUnit.Name = "labelRampTimeUnit";
			this.labelRampTimeUnit.Text = "s";
			// 
			// checkBoxOnEveryStart
			// 
			this.checkBoxOnEveryStart.AutoSize = true;
			this.checkBoxOnEveryStart.Location = new System.Drawing.Point(15, 48);
			this.checkBoxOnEveryStart.Name = "checkBoxOnEveryStart";
			this.checkBoxOnEveryStart.Text = "Ramp on every start";
			this.checkBoxOnEveryStart.UseVisualStyleBackColor = true;
			// 
			// checkBoxOnlyAfterGridError
			// 
			this.checkBoxOnlyAfterGridError.AutoSize = true;
			this.checkBoxOnlyAfterGridError.Location = new System.Drawing.Point(15, 74);
			this.checkBoxOnlyAfterGridError.Name = "checkBoxOnlyAfterGridError";
			this.checkBoxOnlyAfterGridError.Text = "Ramp only after a grid error";
			this.checkBoxOnlyAfterGridError.UseVisualStyleBackColor = true;
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(116, 112);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(197, 112);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// StartUpRampForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(284, 147);
			this.Controls.Add(this.labelRampTime);
			this.Controls.Add(this.numericUpDownRampTime);
			this.Controls.Add(this.labelRampTimeUnit);
			this.Controls.Add(this.checkBoxOnEveryStart);
			this.Controls.Add(this.checkBoxOnlyAfterGridError);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StartUpRampForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Start-up ramp";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRampTime)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label labelRampTime;
		private System.Windows.Forms.NumericUpDown numericUpDownRampTime;
		private System.Windows.Forms.Label labelRampTimeUnit;
		private System.Windows.Forms.CheckBox checkBoxOnEveryStart;
		private System.Windows.Forms.CheckBox checkBoxOnlyAfterGridError;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
	}
}

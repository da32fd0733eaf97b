namespace LANRONIX.UI.Dialogs
{
	partial class PowerControlRoCoFForm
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
			this.checkBoxEnable = new System.Windows.Forms.CheckBox();
			this.groupBoxRoCoF = new System.Windows.Forms.GroupBox();
			this.labelLimit = new System.Windows.Forms.Label();
			this.numericUpDownLimit = new System.Windows.Forms.NumericUpDown();
			this.labelLimitUnit = new System.Windows.Forms.Label();
			this.labelMediationTime = new System.Windows.Forms.Label();
			this.numericUpDownMediationTime = new System.Windows.Forms.NumericUpDown();
			this.labelMediationTimeUnit = new System.Windows.Forms.Label();
			this.labelReleaseDelay = new System.Windows.Forms.Label();
			this.numericUpDownReleaseDelay = new System.Windows.Forms.NumericUpDown();
			this.labelReleaseDelayUnit = new System.Windows.Forms.Label();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxRoCoF.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLimit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMediationTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownReleaseDelay)).BeginInit();
			this.SuspendLayout();
			// 
			// checkBoxEnable
			// 
			this.checkBoxEnable.AutoSize = true;
			this.checkBoxEnable.Location = new System.Drawing.Point(12, 12);
			this.checkBoxEnable.Name = "checkBoxEnable";
			this.checkBoxEnable.Text = "Enable RoCoF protection (df/dt)";
			this.checkBoxEnable.UseVisualStyleBackColor = true;
			this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.CheckBoxEnableCheckedChanged);
			// 
			// groupBoxRoCoF
			// 
			this.groupBoxRoCoF.Controls.Add(this.labelLimit);
			this.groupBoxRoCoF.Controls.Add(this.numericUpDownLimit);
			this.groupBoxRoCoF.Controls.Add(this.labelLimitUnit);
			this.groupBoxRoCoF.Controls.Add(this.labelMediationTime);
			this.groupBoxRoCoF.Controls.Add(this.numericUpDownMediationTime);
			this.groupBoxRoCoF.Controls.Add(this.labelMediationTimeUnit);
			this.groupBoxRoCoF.Controls.Add(this.labelReleaseDelay);
			this.groupBoxRoCoF.Controls.Add(this.numericUpDownReleaseDelay);
			this.groupBoxRoCoF.Controls.Add(this.labelReleaseDelayUnit);
			this.groupBoxRoCoF.Enabled = false;
			this.groupBoxRoCoF.Location = new System.Drawing.Point(12, 38);
			this.groupBoxRoCoF.Name = "groupBoxRoCoF";
			this.groupBoxRoCoF.Size = new System.Drawing.Size(300, 110);
			this.groupBoxRoCoF.TabStop = false;
			this.groupBoxRoCoF.Text = "RoCoF";
			// 
			// labelLimit
			// 
			this.labelLimit.AutoSize = true;
			this.labelLimit.Location = new System.Drawing.Point(10, 24);
			this.labelLimit.Name = "labelLimit";
			this.labelLimit.Text = "Limit df/dt:";
			// 
			// numericUpDownLimit
			// 
			this.numericUpDownLimit.DecimalPlaces = 2;
			this.numericUpDownLimit.Increment = 0.1m;
			this.numericUpDownLimit.Location = new System.Drawing.Point(160, 22);
			this.numericUpDownLimit.Maximum = 10m;
			this.numericUpDownLimit.Name = "numericUpDownLimit";
			this.numericUpDownLimit.Size = new System.Drawing.Size(70, 20);
			// 
			// labelLimitUnit
			// 
			this.labelLimitUnit.AutoSize = true;
			this.labelLimitUnit.Location = new System.Drawing.Point(236, 24);
			this.labelLimitUnit.Name = "labelLimitUnit";
			this.labelLimitUnit.Text = "Hz/s";
			// 
			// labelMediationTime
			// 
			this.labelMediationTime.AutoSize = true;
			this.labelMediationTime.Location = new System.Drawing.Point(10, 50);
			this.labelMediationTime.Name = "labelMediationTime";
			this.labelMediationTime.Text = "Averaging time:";
			// 
			// numericUpDownMediationTime
			// 
			this.numericUpDownMediationTime.DecimalPlaces = 2;
			this.numericUpDownMediationTime.Increment = 0.1m;
			this.numericUpDownMediationTime.Location = new System.Drawing.Point(160, 48);
			this.numericUpDownMediationTime.Maximum = 10m;
			this.numericUpDownMediationTime.Name = "numericUpDownMediationTime";
			this.numericUpDownMediationTime.Size = new System.Drawing.Size(70, 20);
			// 
			// labelMediationTimeUnit
			// 
			this.labelMediationTimeUnit.AutoSize = true;
			this.labelMediationTimeUnit.Location = new System.Drawing.Point(236, 50);
			this.labelMediationTimeUnit.Name = "labelMediationTimeUnit";
			this.labelMediationTimeUnit.Text = "s";
			// 
			// labelReleaseDelay
			// 
			this.labelReleaseDelay.AutoSize = true;
			this.labelReleaseDelay.Location = new System.Drawing.Point(10, 76);
			this.labelReleaseDelay.Name = "labelReleaseDelay";
			this.labelReleaseDelay.Text = "Trip delay:";
			// 
			// numericUpDownReleaseDelay
			// 
			this.numericUpDownReleaseDelay.DecimalPlaces = 2;
			this.numericUpDownReleaseDelay.Increment = 0.1m;
			this.numericUpDownReleaseDelay.Location = new System.Drawing.Point(160, 74);
			this.numericUpDownReleaseDelay.Maximum = 10m;
			this.numericUpDownReleaseDelay.Name = "numericUpDownReleaseDelay";
			this.numericUpDownReleaseDelay.Size = new System.Drawing.Size(70, 20);
			// 
			// labelReleaseDelayUnit
			// 
			this.labelReleaseDelayUnit.AutoSize = true;
			this.labelReleaseDelayUnit.Location = new System.Drawing.Point(236, 76);
			this.labelReleaseDelayUnit.Name = "labelReleaseDelayUnit";
			this.labelReleaseDelayUnit.Text = "s";
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(156, 162);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.ButtonOkClick);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(237, 162);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// PowerControlRoCoFForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(324, 197);
			this.Controls.Add(this.checkBoxEnable);
			this.Controls.Add(this.groupBoxRoCoF);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PowerControlRoCoFForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "RoCoF";
			this.groupBoxRoCoF.ResumeLayout(false);
			this.groupBoxRoCoF.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMediationTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownReleaseDelay)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.CheckBox checkBoxEnable;
		private System.Windows.Forms.GroupBox groupBoxRoCoF;
		private System.Windows.Forms.Label labelLimit;
		private System.Windows.Forms.NumericUpDown numericUpDownLimit;
		private System.Windows.Forms.Label labelLimitUnit;
		private System.Windows.Forms.Label labelMediationTime;
		private System.Windows.Forms.NumericUpDown numericUpDownMediationTime;
		private System.Windows.Forms.Label labelMediationTimeUnit;
		private System.Windows.Forms.Label labelReleaseDelay;
		private System.Windows.Forms.NumericUpDown numericUpDownReleaseDelay;
		private System.Windows.Forms.Label labelReleaseDelayUnit;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
	}
}

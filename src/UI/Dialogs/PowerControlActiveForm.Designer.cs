namespace LANRONIX.UI.Dialogs
{
	partial class PowerControlActiveForm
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
			this.labelApparentPower = new System.Windows.Forms.Label();
			this.labelApparentPowerValue = new System.Windows.Forms.Label();
			this.labelActivePower = new System.Windows.Forms.Label();
			this.numericUpDownPower = new LANRONIX.UI.Controls.ImmediateNumericUpDown();
			this.labelPowerUnit = new System.Windows.Forms.Label();
			this.labelRange = new System.Windows.Forms.Label();
			this.groupBoxEeg6 = new System.Windows.Forms.GroupBox();
			this.checkBoxEeg6 = new System.Windows.Forms.CheckBox();
			this.labelEeg6Percentage = new System.Windows.Forms.Label();
			this.numericUpDownEeg6Percentage = new System.Windows.Forms.NumericUpDown();
			this.labelEeg6PercentageUnit = new System.Windows.Forms.Label();
			this.labelEeg6InstalledPower = new System.Windows.Forms.Label();
			this.numericUpDownEeg6InstalledPower = new System.Windows.Forms.NumericUpDown();
			this.labelEeg6InstalledPowerUnit = new System.Windows.Forms.Label();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPower)).BeginInit();
			this.groupBoxEeg6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEeg6Percentage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEeg6InstalledPower)).BeginInit();
			this.SuspendLayout();
			// 
			// labelApparentPower
			// 
			this.labelApparentPower.AutoSize = true;
			this.labelApparentPower.Location = new System.Drawing.Point(12, 15);
			this.labelApparentPower.Name = "labelApparentPower";
			// 
			// labelApparentPowerValue
			// 
			this.labelApparentPowerValue.AutoSize = true;
			this.labelApparentPowerValue.Location = new System.Drawing.Point(170, 15);
			this.labelApparentPowerValue.Name = "labelApparentPowerValue";
			// 
			// labelActivePower
			// 
			this.labelActivePower.AutoSize = true;
			this.labelActivePower.Location = new System.Drawing.Point(12, 43);
			this.labelActivePower.Name = "labelActivePower";
			// 
			// numericUpDownPower
			// 
			this.numericUpDownPower.Location = new System.Drawing.Point(170, 41);
			this.numericUpDownPower.Maximum = 10000000m;
			this.numericUpDownPower.Name = "numericUpDownPower";
			this.numericUpDownPower.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownPower.ValidChanged += new System.EventHandler(this.NumericUpDownPowerValidChanged);
			// 
			// labelPowerUnit
			// 
			this.labelPowerUnit.AutoSize = true;
			this.labelPowerUnit.Location = new System.Drawing.Point(256, 43);
			this.labelPowerUnit.Name = "labelPowerUnit";
			this.labelPowerUnit.Text = "W";
			// 
			// labelRange
			// 
			this.labelRange.AutoSize = true;
			this.labelRange.Location = new System.Drawing.Point(170, 66);
			this.labelRange.Name = "labelRange";
			// 
			// groupBoxEeg6
			// 
			this.groupBoxEeg6.Controls.Add(this.checkBoxEeg6);
			this.groupBoxEeg6.Controls.Add(this.labelEeg6Percentage);
			this.groupBoxEeg6.Controls.Add(this.numericUpDownEeg6Percentage);
			this.groupBoxEeg6.Controls.Add(this.labelEeg6PercentageUnit);
			this.groupBoxEeg6.Controls.Add(this.labelEeg6InstalledPower);
			this.groupBoxEeg6.Controls.Add(this.numericUpDownEeg6InstalledPower);
			this.groupBoxEeg6.Controls.Add(this.labelEeg6InstalledPowerUnit);
			this.groupBoxEeg6.Location = new System.Drawing.Point(12, 92);
			this.groupBoxEeg6.Name = "groupBoxEeg6";
			this.groupBoxEeg6.Size = new System.Drawing.Size(300, 106);
			this.groupBoxEeg6.TabStop = false;
			this.groupBoxEeg6.Text = "EEG limitation";
			// 
			// checkBoxEeg6
			// 
			this.checkBoxEeg6.AutoSize = true;
			this.checkBoxEeg6.Location = new System.Drawing.Point(10, 20);
			this.checkBoxEeg6.Name = "checkBoxEeg6";
			this.checkBoxEeg6.Text = "Limit to a share of the installed power";
			this.checkBoxEeg6.UseVisualStyleBackColor = true;
			this.checkBoxEeg6.CheckedChanged += new System.EventHandler(this.Eeg6Changed);
			// 
			// labelEeg6Percentage
			// 
			this.labelEeg6Percentage.AutoSize = true;
			this.labelEeg6Percentage.Location = new System.Drawing.Point(10, 50);
			this.labelEeg6Percentage.Name = "labelEeg6Percentage";
			this.labelEeg6Percentage.Text = "Share:";
			// 
			// numericUpDownEeg6Percentage
			// 
			this.numericUpDownEeg6Percentage.Location = new System.Drawing.Point(158, 48);
			this.numericUpDownEeg6Percentage.Name = "numericUpDownEeg6Percentage";
			this.numericUpDownEeg6Percentage.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownEeg6Percentage.ValueChanged += new System.EventHandler(this.Eeg6Changed);
			// 
			// labelEeg6PercentageUnit
			// 
			this.labelEeg6PercentageUnit.AutoSize = true;
			this.labelEeg6PercentageUnit.Location = new System.Drawing.Point(244, 50);
			this.labelEeg6PercentageUnit.Name = "labelEeg6PercentageUnit";
			this.labelEeg6PercentageUnit.Text = "%";
			// 
			// labelEeg6InstalledPower
			// 
			this.labelEeg6InstalledPower.AutoSize = true;
			this.labelEeg6InstalledPower.Location = new System.Drawing.Point(10, 76);
			this.labelEeg6InstalledPower.Name = "labelEeg6InstalledPower";
			this.labelEeg6InstalledPower.Text = "Installed power:";
			// 
			// numericUpDownEeg6InstalledPower
			// 
			this.numericUpDownEeg6InstalledPower.Location = new System.Drawing.Point(158, 74);
			this.numericUpDownEeg6InstalledPower.Maximum = 10000000m;
			this.numericUpDownEeg6InstalledPower.Name = "numericUpDownEeg6InstalledPower";
			this.numericUpDownEeg6InstalledPower.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownEeg6InstalledPower.ValueChanged += new System.EventHandler(this.Eeg6Changed);
			// 
			// labelEeg6InstalledPowerUnit
			// 
			this.labelEeg6InstalledPowerUnit.AutoSize = true;
			this.labelEeg6InstalledPowerUnit.Location = new System.Drawing.Point(244, 76);
			this.labelEeg6InstalledPowerUnit.Name = "labelEeg6InstalledPowerUnit";
			this.labelEeg6InstalledPowerUnit.Text = "Wp";
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(156, 212);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(237, 212);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// PowerControlActiveForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(324, 247);
			this.Controls.Add(this.labelApparentPower);
			this.Controls.Add(this.labelApparentPowerValue);
			this.Controls.Add(this.labelActivePower);
			this.Controls.Add(this.numericUpDownPower);
			this.Controls.Add(this.labelPowerUnit);
			this.Controls.Add(this.labelRange);
			this.Controls.Add(this.groupBoxEeg6);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PowerControlActiveForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Active power";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPower)).EndInit();
			this.groupBoxEeg6.ResumeLayout(false);
			this.groupBoxEeg6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEeg6Percentage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEeg6InstalledPower)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label labelApparentPower;
		private System.Windows.Forms.Label labelApparentPowerValue;
		private System.Windows.Forms.Label labelActivePower;
		private LANRONIX.UI.Controls.ImmediateNumericUpDown numericUpDownPower;
		private System.Windows.Forms.Label labelPowerUnit;
		private System.Windows.Forms.Label labelRange;
		private System.Windows.Forms.GroupBox groupBoxEeg6;
		private System.Windows.Forms.CheckBox checkBoxEeg6;
		private System.Windows.Forms.Label labelEeg6Percentage;
		private System.Windows.Forms.NumericUpDown numericUpDownEeg6Percentage;
		private System.Windows.Forms.Label labelEeg6PercentageUnit;
		private System.Windows.Forms.Label labelEeg6InstalledPower;
		private System.Windows.Forms.NumericUpDown numericUpDownEeg6InstalledPower;
		private System.Windows.Forms.Label labelEeg6InstalledPowerUnit;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
	}
}

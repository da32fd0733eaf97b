namespace LANRONIX.UI.Dialogs
{
	partial class PowerControlOverVoltageForm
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
			this.groupBoxReduction = new System.Windows.Forms.GroupBox();
			this.labelStartVoltage = new System.Windows.Forms.Label();
			this.numericUpDownStartVoltage = new LANRONIX.UI.Controls.ImmediateNumericUpDown();
			this.labelStartVoltageUnit = new System.Windows.Forms.Label();
			this.labelEndVoltage = new System.Windows.Forms.Label();
			this.numericUpDownEndVoltage = new LANRONIX.UI.Controls.ImmediateNumericUpDown();
			this.labelEndVoltageUnit = new System.Windows.Forms.Label();
			this.labelOffVoltage = new System.Windows.Forms.Label();
			this.numericUpDownOffVoltage = new LANRONIX.UI.Controls.ImmediateNumericUpDown();
			this.labelOffVoltageUnit = new System.Windows.Forms.Label();
			this.groupBoxReturn = new System.Windows.Forms.GroupBox();
			this.labelWaitTime = new System.Windows.Forms.Label();
			this.numericUpDownWaitTime = new System.Windows.Forms.NumericUpDown();
			this.labelWaitTimeUnit = new System.Windows.Forms.Label();
			this.labelSettlingTime = new System.Windows.Forms.Label();
			this.numericUpDownSettlingTime = new System.Windows.Forms.NumericUpDown();
			this.labelSettlingTimeUnit = new System.Windows.Forms.Label();
			this.checkBoxHoldPowerOnVoltageDecrease = new System.Windows.Forms.CheckBox();
			this.checkBoxUseRampOnVoltageReturn = new System.Windows.Forms.CheckBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxReduction.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartVoltage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEndVoltage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffVoltage)).BeginInit();
			this.groupBoxReturn.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWaitTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSettlingTime)).BeginInit();
			this.SuspendLayout();
			// 
			// checkBoxEnable
			// 
			this.checkBoxEnable.AutoSize = true;
			this.checkBoxEnable.Location = new System.Drawing.Point(12, 12);
			this.checkBoxEnable.Name = "checkBoxEnable";
			this.checkBoxEnable.Text = "Enable P(U)";
			this.checkBoxEnable.UseVisualStyleBackColor = true;
			this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.CheckBoxEnableCheckedChanged);
			// 
			// groupBoxReduction
			// 
			this.groupBoxReduction.Controls.Add(this.labelStartVoltage);
			this.groupBoxReduction.Controls.Add(this.numericUpDownStartVoltage);
			this.groupBoxReduction.Controls.Add(this.labelStartVoltageUnit);
			this.groupBoxReduction.Controls.Add(this.labelEndVoltage);
			this.groupBoxReduction.Controls.Add(this.numericUpDownEndVoltage);
			this.groupBoxReduction.Controls.Add(this.labelEndVoltageUnit);
			this.groupBoxReduction.Controls.Add(this.labelOffVoltage);
			this.groupBoxReduction.Controls.Add(this.numericUpDownOffVoltage);
			this.groupBoxReduction.Controls.Add(this.labelOffVoltageUnit);
			this.groupBoxReduction.Enabled = false;
			this.groupBoxReduction.Location = new System.Drawing.Point(12, 38);
			this.groupBoxReduction.Name = "groupBoxReduction";
			this.groupBoxReduction.Size = new System.Drawing.Size(300, 104);
			this.groupBoxReduction.TabStop = false;
			this.groupBoxReduction.Text = "Reduction";
			// 
			// labelStartVoltage
			// 
			this.labelStartVoltage.AutoSize = true;
			this.labelStartVoltage.Location = new System.Drawing.Point(10, 24);
			this.labelStartVoltage.Name = "labelStartVoltage";
			this.labelStartVoltage.Text = "Start voltage:";
			// 
			// numericUpDownStartVoltage
			// 
			this.numericUpDownStartVoltage.DecimalPlaces = 1;
			this.numericUpDownStartVoltage.Increment = 0.1m;
			this.numericUpDownStartVoltage.Location = new System.Drawing.Point(190, 22);
			this.numericUpDownStartVoltage.Maximum = 150m;
			this.numericUpDownStartVoltage.Minimum = 100m;
			this.numericUpDownStartVoltage.Name = "numericUpDownStartVoltage";
			this.numericUpDownStartVoltage.Size = new System.Drawing.Size(70, 20);
			this.numericUpDownStartVoltage.SoftMaximum = 150m;
			this.numericUpDownStartVoltage.SoftMinimum = 100m;
			this.numericUpDownStartVoltage.Value = 100m;
			this.numericUpDownStartVoltage.ValidChanged += new System.EventHandler(this.NumericUpDownValidChanged);
			this.numericUpDownStartVoltage.ValueChanged += new System.EventHandler(this.NumericUpDownStartVoltageValueChanged);
			// 
			// labelStartVoltageUnit
			// 
			this.labelStartVoltageUnit.AutoSize = true;
			this.labelStartVoltageUnit.Location = new System.Drawing.Point(266, 24);
			this.labelStartVoltageUnit.Name = "labelStartVoltageUnit";
			this.labelStartVoltageUnit.Text = "%";
			// 
			// labelEndVoltage
			// 
			this.labelEndVoltage.AutoSize = true;
			this.labelEndVoltage.Location = new System.Drawing.Point(10, 50);
			this.labelEndVoltage.Name = "labelEndVoltage";
			this.labelEndVoltage.Text = "End voltage:";
			// 
			// numericUpDownEndVoltage
			// 
			this.numericUpDownEndVoltage.DecimalPlaces = 1;
			this.numericUpDownEndVoltage.Increment = 0.1m;
			this.numericUpDownEndVoltage.Location = new System.Drawing.Point(190, 48);
			this.numericUpDownEndVoltage.Maximum = 150m;
			this.numericUpDownEndVoltage.Minimum = 100m;
			this.numericUpDownEndVoltage.Name = "numericUpDownEndVoltage";
			this.numericUpDownEndVoltage.Size = new System.Drawing.Size(70, 20);
			this.numericUpDownEndVoltage.SoftMaximum = 150m;
			this.numericUpDownEndVoltage.SoftMinimum = 100m;
			this.numericUpDownEndVoltage.Value = 100m;
			this.numericUpDownEndVoltage.ValidChanged += new System.EventHandler(this.NumericUpDownValidChanged);
			// 
			// labelEndVoltageUnit
			// 
			this.labelEndVoltageUnit.AutoSize = true;
			this.labelEndVoltageUnit.Location = new System.Drawing.Point(266, 50);
			this.labelEndVoltageUnit.Name = "labelEndVoltageUnit";
			this.labelEndVoltageUnit.Text = "%";
			// 
			// labelOffVoltage
			// 
			this.labelOffVoltage.AutoSize = true;
			this.labelOffVoltage.Location = new System.Drawing.Point(10, 76);
			this.labelOffVoltage.Name = "labelOffVoltage";
			this.labelOffVoltage.Text = "Off voltage:";
			// 
			// numericUpDownOffVoltage
			// 
			this.numericUpDownOffVoltage.DecimalPlaces = 1;
			this.numericUpDownOffVoltage.Increment = 0.1m;
			this.numericUpDownOffVoltage.Location = new System.Drawing.Point(190, 74);
			this.numericUpDownOffVoltage.Maximum = 150m;
			this.numericUpDownOffVoltage.Minimum = 100m;
			this.numericUpDownOffVoltage.Name = "numericUpDownOffVoltage";
			this.numericUpDownOffVoltage.Size = new System.Drawing.Size(70, 20);
			this.numericUpDownOffVoltage.SoftMaximum = 150m;
			this.numericUpDownOffVoltage.SoftMinimum = 100m;
			this.numericUpDownOffVoltage.Value = 100m;
			this.numericUpDownOffVoltage.ValidChanged += new System.EventHandler(this.NumericUpDownValidChanged);
			// 
			// labelOffVoltageUnit
			// 
			this.labelOffVoltageUnit.AutoSize = true;
			this.labelOffVoltageUnit.Location = new System.Drawing.Point(266, 76);
			this.labelOffVoltageUnit.Name = "labelOffVoltageUnit";
			this.labelOffVoltageUnit.Text = "%";
			// 
			// groupBoxReturn
			// 
			this.groupBoxReturn.Controls.Add(this.labelWaitTime);
			this.groupBoxReturn.Controls.Add(this.numericUpDownWaitTime);
			this.groupBoxReturn.Controls.Add(this.labelWaitTimeUnit);
			this.groupBoxReturn.Controls.Add(this.labelSettlingTime);
			this.groupBoxReturn.Controls.Add(this.numericUpDownSettlingTime);
			this.groupBoxReturn.Controls.Add(this.labelSettlingTimeUnit);
			this.groupBoxReturn.Controls.Add(this.checkBoxHoldPowerOnVoltageDecrease);
			this.groupBoxReturn.Controls.Add(this.checkBoxUseRampOnVoltageReturn);
			this.groupBoxReturn.Enabled = false;
			this.groupBoxReturn.Location = new System.Drawing.Point(12, 148);
			this.groupBoxReturn.Name = "groupBoxReturn";
			this.groupBoxReturn.Size = new System.Drawing.Size(300, 128);
			this.groupBoxReturn.TabStop = false;
			this.groupBoxReturn.Text = "Voltage return";
			// 
			// labelWaitTime
			// 
			this.labelWaitTime.AutoSize = true;
			this.labelWaitTime.Location = new System.Drawing.Point(10, 24);
			this.labelWaitTime.Name = "labelWaitTime";
			this.labelWaitTime.Text = "Wait time:";
			// 
			// numericUpDownWaitTime
			// 
			this.numericUpDownWaitTime.Location = new System.Drawing.Point(190, 22);
			this.numericUpDownWaitTime.Maximum = 3600m;
			this.numericUpDownWaitTime.Name = "numericUpDownWaitTime";
			this.numericUpDownWaitTime.Size = new System.Drawing.Size(70, 20);
			// 
			// labelWaitTimeUnit
			// 
			this.labelWaitTimeUnit.AutoSize = true;
			this.labelWaitTimeUnit.Location = new System.Drawing.Point(266, 24);
			this.labelWaitTimeUnit.Name = "labelWaitTimeUnit";
			this.labelWaitTimeUnit.Text = "s";
			// 
			// labelSettlingTime
			// 
			this.labelSettlingTime.AutoSize = true;
			this.labelSettlingTime.Location = new System.Drawing.Point(10, 50);
			this.labelSettlingTime.Name = "labelSettlingTime";
			this.labelSettlingTime.Text = "Settling time:";
			// 
			// numericUpDownSettlingTime
			// 
			this.numericUpDownSettlingTime.Location = new System.Drawing.Point(190, 48);
			this.numericUpDownSettlingTime.Maximum = 300m;
			this.numericUpDownSettlingTime.Name = "numericUpDownSettlingTime";
			this.numericUpDownSettlingTime.Size = new System.Drawing.Size(70, 20);
			// 
			// labelSettlingTimeUnit
			// 
			this.labelSettlingTimeUnit.AutoSize = true;
			this.labelSettlingTimeUnit.Location = new System.Drawing.Point(266, 50);
			this.labelSettlingTimeUnit.Name = "labelSettlingTimeUnit";
			this.labelSettlingTimeUnit.Text = "s";
			// 
			// checkBoxHoldPowerOnVoltageDecrease
			// 
			this.checkBoxHoldPowerOnVoltageDecrease.AutoSize = true;
			this.checkBoxHoldPowerOnVoltageDecrease.Location = new System.Drawing.Point(10, 74);
			this.checkBoxHoldPowerOnVoltageDecrease.Name = "checkBoxHoldPowerOnVoltageDecrease";
			this.checkBoxHoldPowerOnVoltageDecrease.Text = "Hold power on voltage decrease";
			this.checkBoxHoldPowerOnVoltageDecrease.UseVisualStyleBackColor = true;
			// 
			// checkBoxUseRampOnVoltageReturn
			// 
			this.checkBoxUseRampOnVoltageReturn.AutoSize = true;
			this.checkBoxUseRampOnVoltageReturn.Location = new System.Drawing.Point(10, 98);
			this.checkBoxUseRampOnVoltageReturn.Name = "checkBoxUseRampOnVoltageReturn";
			this.checkBoxUseRampOnVoltageReturn.Text = "Use a ramp on voltage return";
			this.checkBoxUseRampOnVoltageReturn.UseVisualStyleBackColor = true;
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(156, 288);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.ButtonOkClick);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(237, 288);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// PowerControlOverVoltageForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(324, 323);
			this.Controls.Add(this.checkBoxEnable);
			this.Controls.Add(this.groupBoxReduction);
			this.Controls.Add(this.groupBoxReturn);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PowerControlOverVoltageForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Active power over voltage P(U)";
			this.groupBoxReduction.ResumeLayout(false);
			this.groupBoxReduction.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartVoltage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEndVoltage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffVoltage)).EndInit();
			this.groupBoxReturn.ResumeLayout(false);
			this.groupBoxReturn.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWaitTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSettlingTime)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.CheckBox checkBoxEnable;
		private System.Windows.Forms.GroupBox groupBoxReduction;
		private System.Windows.Forms.Label labelStartVoltage;
		private LANRONIX.UI.Controls.ImmediateNumericUpDown numericUpDownStartVoltage;
		private System.Windows.Forms.Label labelStartVoltageUnit;
		private System.Windows.Forms.Label labelEndVoltage;
		private LANRONIX.UI.Controls.ImmediateNumericUpDown numericUpDownEndVoltage;
		private System.Windows.Forms.Label labelEndVoltageUnit;
		private System.Windows.Forms.Label labelOffVoltage;
		private LANRONIX.UI.Controls.ImmediateNumericUpDown numericUpDownOffVoltage;
		private System.Windows.Forms.Label labelOffVoltageUnit;
		private System.Windows.Forms.GroupBox groupBoxReturn;
		private System.Windows.Forms.Label labelWaitTime;
		private System.Windows.Forms.NumericUpDown numericUpDownWaitTime;
		private System.Windows.Forms.Label labelWaitTimeUnit;
		private System.Windows.Forms.Label labelSettlingTime;
		private System.Windows.Forms.NumericUpDown numericUpDownSettlingTime;
		private System.Windows.Forms.Label labelSettlingTimeUnit;
		private System.Windows.Forms.CheckBox checkBoxHoldPowerOnVoltageDecrease;
		private System.Windows.Forms.CheckBox checkBoxUseRampOnVoltageReturn;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
	}
}

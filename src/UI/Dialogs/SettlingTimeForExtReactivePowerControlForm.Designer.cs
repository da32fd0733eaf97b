namespace LANRONIX.UI.Dialogs
{
	partial class SettlingTimeForExtReactivePowerControlForm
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
			this.groupBoxSettlingTime = new System.Windows.Forms.GroupBox();
			this.labelSettlingTime = new System.Windows.Forms.Label();
			this.numericUpDownSettlingTime = new System.Windows.Forms.NumericUpDown();
			this.labelSettlingTimeUnit = new System.Windows.Forms.Label();
			this.groupBoxPowerReduction = new System.Windows.Forms.GroupBox();
			this.checkBoxZeroFeedIn = new System.Windows.Forms.CheckBox();
			this.radioButtonDefault = new System.Windows.Forms.RadioButton();
			this.radioButtonPt1 = new System.Windows.Forms.RadioButton();
			this.radioButtonGradient = new System.Windows.Forms.RadioButton();
			this.settlingTimePt1Control = new LANRONIX.UI.Controls.SettlingTimePt1Control();
			this.settlingTimeLinearGradientControl = new LANRONIX.UI.Controls.SettlingTimeLinearGradientControl();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxSettlingTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSettlingTime)).BeginInit();
			this.groupBoxPowerReduction.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxSettlingTime
			// 
			this.groupBoxSettlingTime.Controls.Add(this.labelSettlingTime);
			this.groupBoxSettlingTime.Controls.Add(this.numericUpDownSettlingTime);
			this.groupBoxSettlingTime.Controls.Add(this.labelSettlingTimeUnit);
			this.groupBoxSettlingTime.Location = new System.Drawing.Point(12, 12);
			this.groupBoxSettlingTime.Name = "groupBoxSettlingTime";
			this.groupBoxSettlingTime.Size = new System.Drawing.Size(490, 52);
			this.groupBoxSettlingTime.TabStop = false;
			this.groupBoxSettlingTime.Text = "External reactive-power control";
			// 
			// labelSettlingTime
			// 
			this.labelSettlingTime.AutoSize = true;
			this.labelSettlingTime.Location = new System.Drawing.Point(10, 22);
			this.labelSettlingTime.Name = "labelSettlingTime";
			this.labelSettlingTime.Text = "Settling time:";
			// 
			// numericUpDownSettlingTime
			// 
			this.numericUpDownSettlingTime.DecimalPlaces = 1;
			this.numericUpDownSettlingTime.Increment = 0.1m;
			this.numericUpDownSettlingTime.Location = new System.Drawing.Point(190, 20);
			this.numericUpDownSettlingTime.Maximum = 300m;
			this.numericUpDownSettlingTime.Name = "numericUpDownSettlingTime";
			this.numericUpDownSettlingTime.Size = new System.Drawing.Size(70, 20);
			// 
			// labelSettlingTimeUnit
			// 
			this.labelSettlingTimeUnit.AutoSize = true;
			this.labelSettlingTimeUnit.Location = new System.Drawing.Point(266, 22);
			this.labelSettlingTimeUnit.Name = "labelSettlingTimeUnit";
			this.labelSettlingTimeUnit.Text = "s";
			// 
			// groupBoxPowerReduction
			// 
			this.groupBoxPowerReduction.Controls.Add(this.checkBoxZeroFeedIn);
			this.groupBoxPowerReduction.Controls.Add(this.radioButtonDefault);
			this.groupBoxPowerReduction.Controls.Add(this.radioButtonPt1);
			this.groupBoxPowerReduction.Controls.Add(this.radioButtonGradient);
			this.groupBoxPowerReduction.Controls.Add(this.settlingTimePt1Control);
			this.groupBoxPowerReduction.Controls.Add(this.settlingTimeLinearGradientControl);
			this.groupBoxPowerReduction.Location = new System.Drawing.Point(12, 70);
			this.groupBoxPowerReduction.Name = "groupBoxPowerReduction";
			this.groupBoxPowerReduction.Size = new System.Drawing.Size(490, 353);
			this.groupBoxPowerReduction.TabStop = false;
			this.groupBoxPowerReduction.Text = "External active-power reduction";
			// 
			// checkBoxZeroFeedIn
			// 
			this.checkBoxZeroFeedIn.AutoSize = true;
			this.checkBoxZeroFeedIn.Location = new System.Drawing.Point(10, 20);
			this.checkBoxZeroFeedIn.Name = "checkBoxZeroFeedIn";
			this.checkBoxZeroFeedIn.Text = "Zero feed-in";
			this.checkBoxZeroFeedIn.UseVisualStyleBackColor = true;
			// 
			// radioButtonDefault
			// 
			this.radioButtonDefault.AutoSize = true;
			this.radioButtonDefault.Location = new System.Drawing.Point(10, 46);
			this.radioButtonDefault.Name = "radioButtonDefault";
			this.radioButtonDefault.UseVisualStyleBackColor = true;
			this.radioButtonDefault.CheckedChanged += new System.EventHandler(this.RadioButtonModeCheckedChanged);
			// 
			// radioButtonPt1
			// 
			this.radioButtonPt1.AutoSize = true;
			this.radioButtonPt1.Location = new System.Drawing.Point(150, 46);
			this.radioButtonPt1.Name = "radioButtonPt1";
			this.radioButtonPt1.UseVisualStyleBackColor = true;
			this.radioButtonPt1.CheckedChanged += new System.EventHandler(this.RadioButtonModeCheckedChanged);
			// 
			// radioButtonGradient
			// 
			this.radioButtonGradient.AutoSize = true;
			this.radioButtonGradient.Location = new System.Drawing.Point(290, 46);
			this.radioButtonGradient.Name = "radioButtonGradient";
			this.radioButtonGradient.UseVisualStyleBackColor = true;
			this.radioButtonGradient.CheckedChanged += new System.EventHandler(this.RadioButtonModeCheckedChanged);
			// 
			// settlingTimePt1Control
			// 
			this.settlingTimePt1Control.Location = new System.Drawing.Point(10, 72);
			this.settlingTimePt1Control.Name = "settlingTimePt1Control";
			this.settlingTimePt1Control.Visible = false;
			// 
			// settlingTimeLinearGradientControl
			// 
			this.settlingTimeLinearGradientControl.Location = new System.Drawing.Point(10, 72);
			this.settlingTimeLinearGradientControl.Name = "settlingTimeLinearGradientControl";
			this.settlingTimeLinearGradientControl.Visible = false;
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(346, 435);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.ButtonOkClick);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(427, 435);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// SettlingTimeForExtReactivePowerControlForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(514, 470);
			this.Controls.Add(this.groupBoxSettlingTime);
			this.Controls.Add(this.groupBoxPowerReduction);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettlingTimeForExtReactivePowerControlForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settling time and external power reduction";
			this.groupBoxSettlingTime.ResumeLayout(false);
			this.groupBoxSettlingTime.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSettlingTime)).EndInit();
			this.groupBoxPowerReduction.ResumeLayout(false);
			this.groupBoxPowerReduction.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.GroupBox groupBoxSettlingTime;
		private System.Windows.Forms.Label labelSettlingTime;
		private System.Windows.Forms.NumericUpDown numericUpDownSettlingTime;
		private System.Windows.Forms.Label labelSettlingTimeUnit;
		private System.Windows.Forms.GroupBox groupBoxPowerReduction;
		private System.Windows.Forms.CheckBox checkBoxZeroFeedIn;
		private System.Windows.Forms.RadioButton radioButtonDefault;
		private System.Windows.Forms.RadioButton radioButtonPt1;
		private System.Windows.Forms.RadioButton radioButtonGradient;
		private LANRONIX.UI.Controls.SettlingTimePt1Control settlingTimePt1Control;
		private LANRONIX.UI.Controls.SettlingTimeLinearGradientControl settlingTimeLinearGradientControl;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
	}
}

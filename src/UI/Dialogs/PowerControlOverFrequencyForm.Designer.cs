namespace LANRONIX.UI.Dialogs
{
	partial class PowerControlOverFrequencyForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerControlOverFrequencyForm));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBoxReduction = new System.Windows.Forms.GroupBox();
			this.cbPfReferencePowerO = new System.Windows.Forms.ComboBox();
			this.lblReferencePower = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.numericUpDownStartFrequency = new LANRONIX.UI.Controls.ImmediateNumericUpDown();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.radioButtonGradient = new System.Windows.Forms.RadioButton();
			this.numericUpDownGradient = new System.Windows.Forms.NumericUpDown();
			this.radioButtonStatics = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDownStatics = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownDelayTime = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.groupBoxRestart = new System.Windows.Forms.GroupBox();
			this.numericUpDownWaitTime = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.numericUpDownFrequencyUpper = new LANRONIX.UI.Controls.ImmediateNumericUpDown();
			this.numericUpDownFrequencyLower = new LANRONIX.UI.Controls.ImmediateNumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.checkBoxEnable = new System.Windows.Forms.CheckBox();
			this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
			this.checkBoxUseRampOnFrequencyReturn = new System.Windows.Forms.CheckBox();
			this.checkBoxHoldPowerOnFrequencyDecrease = new System.Windows.Forms.CheckBox();
			this.checkBoxIncreaseEnable = new System.Windows.Forms.CheckBox();
			this.groupBoxIncrease = new System.Windows.Forms.GroupBox();
			this.cbPfReferencePowerU = new System.Windows.Forms.ComboBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.numericUpDownIncreaseStartFrequency = new LANRONIX.UI.Controls.ImmediateNumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.radioButtonIncreaseGradient = new System.Windows.Forms.RadioButton();
			this.numericUpDownIncreaseGradient = new System.Windows.Forms.NumericUpDown();
			this.radioButtonIncreaseStatics = new System.Windows.Forms.RadioButton();
			this.label17 = new System.Windows.Forms.Label();
			this.numericUpDownIncreaseStatics = new System.Windows.Forms.NumericUpDown();
			this.label18 = new System.Windows.Forms.Label();
			this.groupBoxReduction.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartFrequency)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGradient)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStatics)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDelayTime)).BeginInit();
			this.groupBoxRestart.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWaitTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrequencyUpper)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrequencyLower)).BeginInit();
			this.groupBoxGeneral.SuspendLayout();
			this.groupBoxIncrease.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIncreaseStartFrequency)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIncreaseGradient)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIncreaseStatics)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.ButtonCancelClick);
			// 
			// buttonOk
			// 
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.ButtonOkClick);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBoxReduction
			// 
			this.groupBoxReduction.Controls.Add(this.cbPfReferencePowerO);
			this.groupBoxReduction.Controls.Add(this.lblReferencePower);
			this.groupBoxReduction.Controls.Add(this.label15);
			this.groupBoxReduction.Controls.Add(this.numericUpDownStartFrequency);
			this.groupBoxReduction.Controls.Add(this.label13);
			this.groupBoxReduction.Controls.Add(this.label14);
			this.groupBoxReduction.Controls.Add(this.radioButtonGradient);
			this.groupBoxReduction.Controls.Add(this.numericUpDownGradient);
			this.groupBoxReduction.Controls.Add(this.radioButtonStatics);
			this.groupBoxReduction.Controls.Add(this.label2);
			this.groupBoxReduction.Controls.Add(this.numericUpDownStatics);
			this.groupBoxReduction.Controls.Add(this.label1);
			resources.ApplyResources(this.groupBoxReduction, "groupBoxReduction");
			this.groupBoxReduction.Name = "groupBoxReduction";
			this.groupBoxReduction.TabStop = false;
			// 
			// cbPfReferencePowerO
			// 
			this.cbPfReferencePowerO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPfReferencePowerO.FormattingEnabled = true;
			this.cbPfReferencePowerO.Items.AddRange(new object[] {
			resources.GetString("cbPfReferencePowerO.Items"),
			resources.GetString("cbPfReferencePowerO.Items1")});
			resources.ApplyResources(this.cbPfReferencePowerO, "cbPfReferencePowerO");
			this.cbPfReferencePowerO.Name = "cbPfReferencePowerO";
			// 
			// lblReferencePower
			// 
			resources.ApplyResources(this.lblReferencePower, "lblReferencePower");
			this.lblReferencePower.Name = "lblReferencePower";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// numericUpDownStartFrequency
			// 
			this.numericUpDownStartFrequency.DecimalPlaces = 1;
			this.numericUpDownStartFrequency.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			resources.ApplyResources(this.numericUpDownStartFrequency, "numericUpDownStartFrequency");
			this.numericUpDownStartFrequency.Maximum = new decimal(new int[] {
			52,
			0,
			0,
			0});
			this.numericUpDownStartFrequency.Minimum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.numericUpDownStartFrequency.Name = "numericUpDownStartFrequency";
			this.numericUpDownStartFrequency.ValidChanged += new System.EventHandler(this.NumericUpDownValidChanged);
			this.numericUpDownStartFrequency.SoftMaximum = new decimal(new int[] {
			52,
			0,
			0,
			0});
			this.numericUpDownStartFrequency.SoftMinimum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.numericUpDownStartFrequency.UseOutOfRangeColor = false;
			this.numericUpDownStartFrequency.Value = new decimal(new int[] {
			503,
			0,
			0,
			65536});
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// radioButtonGradient
			// 
			resources.ApplyResources(this.radioButtonGradient, "radioButtonGradient");
			this.radioButtonGradient.Name = "radioButtonGradient";
			this.radioButtonGradient.UseVisualStyleBackColor = true;
			this.radioButtonGradient.CheckedChanged += new System.EventHandler(this.RadioButtonStaticsOrGradientCheckedChanged);
			// 
			// numericUpDownGradient
			// 
			this.numericUpDownGradient.DecimalPlaces = 1;
			resources.ApplyResources(this.numericUpDownGradient, "numericUpDownGradient");
			this.numericUpDownGradient.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.numericUpDownGradient.Minimum = new decimal(new int[] {
			166,
			0,
			0,
			65536});
			this.numericUpDownGradient.Name = "numericUpDownGradient";
			this.numericUpDownGradient.Value = new decimal(new int[] {
			833,
			0,
			0,
			65536});
			this.numericUpDownGradient.ValueChanged += new System.EventHandler(this.numericUpDownGradient_ValueChanged);
			// 
			// radioButtonStatics
			// 
			resources.ApplyResources(this.radioButtonStatics, "radioButtonStatics");
			this.radioButtonStatics.Checked = true;
			this.radioButtonStatics.Name = "radioButtonStatics";
			this.radioButtonStatics.TabStop = true;
			this.radioButtonStatics.UseVisualStyleBackColor = true;
			this.radioButtonStatics.CheckedChanged += new System.EventHandler(this.RadioButtonStaticsOrGradientCheckedChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// numericUpDownStatics
			// 
			this.numericUpDownStatics.DecimalPlaces = 1;
			this.numericUpDownStatics.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			resources.ApplyResources(this.numericUpDownStatics, "numericUpDownStatics");
			this.numericUpDownStatics.Maximum = new decimal(new int[] {
			12,
			0,
			0,
			0});
			this.numericUpDownStatics.Minimum = new decimal(new int[] {
			2,
			0,
			0,
			0});
			this.numericUpDownStatics.Name = "numericUpDownStatics";
			this.numericUpDownStatics.Value = new decimal(new int[] {
			24,
			0,
			0,
			65536});
			this.numericUpDownStatics.ValueChanged += new System.EventHandler(this.numericUpDownStatics_ValueChanged);
			// 
			// numericUpDownDelayTime
			// 
			resources.ApplyResources(this.numericUpDownDelayTime, "numericUpDownDelayTime");
			this.numericUpDownDelayTime.Increment = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.numericUpDownDelayTime.Maximum = new decimal(new int[] {
			60000,
			0,
			0,
			0});
			this.numericUpDownDelayTime.Name = "numericUpDownDelayTime";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// groupBoxRestart
			// 
			this.groupBoxRestart.Controls.Add(this.numericUpDownWaitTime);
			this.groupBoxRestart.Controls.Add(this.label6);
			this.groupBoxRestart.Controls.Add(this.label7);
			this.groupBoxRestart.Controls.Add(this.label5);
			this.groupBoxRestart.Controls.Add(this.label4);
			this.groupBoxRestart.Controls.Add(this.numericUpDownFrequencyUpper);
			this.groupBoxRestart.Controls.Add(this.numericUpDownFrequencyLower);
			this.groupBoxRestart.Controls.Add(this.label3);
			resources.ApplyResources(this.groupBoxRestart, "groupBoxRestart");
			this.groupBoxRestart.Name = "groupBoxRestart";
			this.groupBoxRestart.TabStop = false;
			// 
			// numericUpDownWaitTime
			// 
			this.numericUpDownWaitTime.Increment = new decimal(new int[] {
			5,
			0,
			0,
			0});
			resources.ApplyResources(this.numericUpDownWaitTime, "numericUpDownWaitTime");
			this.numericUpDownWaitTime.Maximum = new decimal(new int[] {
			900,
			0,
			0,
			0});
			this.numericUpDownWaitTime.Name = "numericUpDownWaitTime";
			this.numericUpDownWaitTime.Value = new decimal(new int[] {
			300,
			0,
			0,
			0});
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// numericUpDownFrequencyUpper
			// 
			this.numericUpDownFrequencyUpper.DecimalPlaces = 2;
			this.numericUpDownFrequencyUpper.Increment = new decimal(new int[] {
			1,
			0,
			0,
			131072});
			resources.ApplyResources(this.numericUpDownFrequencyUpper, "numericUpDownFrequencyUpper");
			this.numericUpDownFrequencyUpper.Maximum = new decimal(new int[] {
			52,
			0,
			0,
			0});
			this.numericUpDownFrequencyUpper.Minimum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.numericUpDownFrequencyUpper.Name = "numericUpDownFrequencyUpper";
			this.numericUpDownFrequencyUpper.ValidChanged += new System.EventHandler(this.NumericUpDownValidChanged);
			this.numericUpDownFrequencyUpper.SoftMaximum = new decimal(new int[] {
			52,
			0,
			0,
			0});
			this.numericUpDownFrequencyUpper.SoftMinimum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.numericUpDownFrequencyUpper.UseOutOfRangeColor = false;
			this.numericUpDownFrequencyUpper.Value = new decimal(new int[] {
			5010,
			0,
			0,
			131072});
			this.numericUpDownFrequencyUpper.ValueChanged += new System.EventHandler(this.numericUpDownFrequencyUpper_ValueChanged);
			// 
			// numericUpDownFrequencyLower
			// 
			this.numericUpDownFrequencyLower.DecimalPlaces = 2;
			this.numericUpDownFrequencyLower.Increment = new decimal(new int[] {
			1,
			0,
			0,
			131072});
			resources.ApplyResources(this.numericUpDownFrequencyLower, "numericUpDownFrequencyLower");
			this.numericUpDownFrequencyLower.Maximum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.numericUpDownFrequencyLower.Minimum = new decimal(new int[] {
			460,
			0,
			0,
			65536});
			this.numericUpDownFrequencyLower.Name = "numericUpDownFrequencyLower";
			this.numericUpDownFrequencyLower.ValidChanged += new System.EventHandler(this.NumericUpDownValidChanged);
			this.numericUpDownFrequencyLower.SoftMaximum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.numericUpDownFrequencyLower.SoftMinimum = new decimal(new int[] {
			460,
			0,
			0,
			65536});
			this.numericUpDownFrequencyLower.UseOutOfRangeColor = false;
			this.numericUpDownFrequencyLower.Value = new decimal(new int[] {
			4990,
			0,
			0,
			131072});
			this.numericUpDownFrequencyLower.ValueChanged += new System.EventHandler(this.numericUpDownFrequencyLower_ValueChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// checkBoxEnable
			// 
			resources.ApplyResources(this.checkBoxEnable, "checkBoxEnable");
			this.checkBoxEnable.Checked = true;
			this.checkBoxEnable.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxEnable.Name = "checkBoxEnable";
			this.checkBoxEnable.UseVisualStyleBackColor = true;
			this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.CheckBoxEnableCheckedChanged);
			// 
			// groupBoxGeneral
			// 
			this.groupBoxGeneral.Controls.Add(this.label8);
			this.groupBoxGeneral.Controls.Add(this.checkBoxUseRampOnFrequencyReturn);
			this.groupBoxGeneral.Controls.Add(this.checkBoxHoldPowerOnFrequencyDecrease);
			this.groupBoxGeneral.Controls.Add(this.label11);
			this.groupBoxGeneral.Controls.Add(this.label12);
			this.groupBoxGeneral.Controls.Add(this.numericUpDownDelayTime);
			resources.ApplyResources(this.groupBoxGeneral, "groupBoxGeneral");
			this.groupBoxGeneral.Name = "groupBoxGeneral";
			this.groupBoxGeneral.TabStop = false;
			// 
			// checkBoxUseRampOnFrequencyReturn
			// 
			resources.ApplyResources(this.checkBoxUseRampOnFrequencyReturn, "checkBoxUseRampOnFrequencyReturn");
			this.checkBoxUseRampOnFrequencyReturn.Checked = true;
			this.checkBoxUseRampOnFrequencyReturn.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxUseRampOnFrequencyReturn.Name = "checkBoxUseRampOnFrequencyReturn";
			this.checkBoxUseRampOnFrequencyReturn.UseVisualStyleBackColor = true;
			// 
			// checkBoxHoldPowerOnFrequencyDecrease
			// 
			resources.ApplyResources(this.checkBoxHoldPowerOnFrequencyDecrease, "checkBoxHoldPowerOnFrequencyDecrease");
			this.checkBoxHoldPowerOnFrequencyDecrease.Checked = true;
			this.checkBoxHoldPowerOnFrequencyDecrease.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxHoldPowerOnFrequencyDecrease.Name = "checkBoxHoldPowerOnFrequencyDecrease";
			this.checkBoxHoldPowerOnFrequencyDecrease.UseVisualStyleBackColor = true;
			// 
			// checkBoxIncreaseEnable
			// 
			resources.ApplyResources(this.checkBoxIncreaseEnable, "checkBoxIncreaseEnable");
			this.checkBoxIncreaseEnable.Checked = true;
			this.checkBoxIncreaseEnable.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxIncreaseEnable.Name = "checkBoxIncreaseEnable";
			this.checkBoxIncreaseEnable.UseVisualStyleBackColor = true;
			this.checkBoxIncreaseEnable.CheckedChanged += new System.EventHandler(this.CheckBoxEnableCheckedChanged);
			// 
			// groupBoxIncrease
			// 
			this.groupBoxIncrease.Controls.Add(this.cbPfReferencePowerU);
			this.groupBoxIncrease.Controls.Add(this.label19);
			this.groupBoxIncrease.Controls.Add(this.label9);
			this.groupBoxIncrease.Controls.Add(this.numericUpDownIncreaseStartFrequency);
			this.groupBoxIncrease.Controls.Add(this.label10);
			this.groupBoxIncrease.Controls.Add(this.label16);
			this.groupBoxIncrease.Controls.Add(this.radioButtonIncreaseGradient);
			this.groupBoxIncrease.Controls.Add(this.numericUpDownIncreaseGradient);
			this.groupBoxIncrease.Controls.Add(this.radioButtonIncreaseStatics);
			this.groupBoxIncrease.Controls.Add(this.label17);
			this.groupBoxIncrease.Controls.Add(this.numericUpDownIncreaseStatics);
			this.groupBoxIncrease.Controls.Add(this.label18);
			resources.ApplyResources(this.groupBoxIncrease, "groupBoxIncrease");
			this.groupBoxIncrease.Name = "groupBoxIncrease";
			this.groupBoxIncrease.TabStop = false;
			// 
			// cbPfReferencePowerU
			// 
			this.cbPfReferencePowerU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPfReferencePowerU.FormattingEnabled = true;
			this.cbPfReferencePowerU.Items.AddRange(new object[] {
			resources.GetString("cbPfReferencePowerU.Items"),
			resources.GetString("cbPfReferencePowerU.Items1")});
			resources.ApplyResources(this.cbPfReferencePowerU, "cbPfReferencePowerU");
			this.cbPfReferencePowerU.Name = "cbPfReferencePowerU";
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// numericUpDownIncreaseStartFrequency
			// 
			this.numericUpDownIncreaseStartFrequency.DecimalPlaces = 1;
			this.numericUpDownIncreaseStartFrequency.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			resources.ApplyResources(this.numericUpDownIncreaseStartFrequency, "numericUpDownIncreaseStartFrequency");
			this.numericUpDownIncreaseStartFrequency.Maximum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.numericUpDownIncreaseStartFrequency.Minimum = new decimal(new int[] {
			460,
			0,
			0,
			65536});
			this.numericUpDownIncreaseStartFrequency.Name = "numericUpDownIncreaseStartFrequency";
			this.numericUpDownIncreaseStartFrequency.ValidChanged += new System.EventHandler(this.NumericUpDownValidChanged);
			this.numericUpDownIncreaseStartFrequency.SoftMaximum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.numericUpDownIncreaseStartFrequency.SoftMinimum = new decimal(new int[] {
			460,
			0,
			0,
			65536});
			this.numericUpDownIncreaseStartFrequency.UseOutOfRangeColor = false;
			this.numericUpDownIncreaseStartFrequency.Value = new decimal(new int[] {
			495,
			0,
			0,
			65536});
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// radioButtonIncreaseGradient
			// 
			resources.ApplyResources(this.radioButtonIncreaseGradient, "radioButtonIncreaseGradient");
			this.radioButtonIncreaseGradient.Name = "radioButtonIncreaseGradient";
			this.radioButtonIncreaseGradient.UseVisualStyleBackColor = true;
			this.radioButtonIncreaseGradient.CheckedChanged += new System.EventHandler(this.RadioButtonIncreaseStaticsOrGradientCheckedChanged);
			// 
			// numericUpDownIncreaseGradient
			// 
			this.numericUpDownIncreaseGradient.DecimalPlaces = 1;
			resources.ApplyResources(this.numericUpDownIncreaseGradient, "numericUpDownIncreaseGradient");
			this.numericUpDownIncreaseGradient.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.numericUpDownIncreaseGradient.Maximum = new decimal(new int[] {
			200,
			0,
			0,
			0});
			this.numericUpDownIncreaseGradient.Minimum = new decimal(new int[] {
			166,
			0,
			0,
			65536});
			this.numericUpDownIncreaseGradient.Name = "numericUpDownIncreaseGradient";
			this.numericUpDownIncreaseGradient.Value = new decimal(new int[] {
			833,
			0,
			0,
			65536});
			this.numericUpDownIncreaseGradient.ValueChanged += new System.EventHandler(this.numericUpDownIncreaseGradient_ValueChanged);
			// 
			// radioButtonIncreaseStatics
			// 
			resources.ApplyResources(this.radioButtonIncreaseStatics, "radioButtonIncreaseStatics");
			this.radioButtonIncreaseStatics.Checked = true;
			this.radioButtonIncreaseStatics.Name = "radioButtonIncreaseStatics";
			this.radioButtonIncreaseStatics.TabStop = true;
			this.radioButtonIncreaseStatics.UseVisualStyleBackColor = true;
			this.radioButtonIncreaseStatics.CheckedChanged += new System.EventHandler(this.RadioButtonIncreaseStaticsOrGradientCheckedChanged);
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// numericUpDownIncreaseStatics
			// 
			this.numericUpDownIncreaseStatics.DecimalPlaces = 1;
			this.numericUpDownIncreaseStatics.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			resources.ApplyResources(this.numericUpDownIncreaseStatics, "numericUpDownIncreaseStatics");
			this.numericUpDownIncreaseStatics.Maximum = new decimal(new int[] {
			12,
			0,
			0,
			0});
			this.numericUpDownIncreaseStatics.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numericUpDownIncreaseStatics.Name = "numericUpDownIncreaseStatics";
			this.numericUpDownIncreaseStatics.Value = new decimal(new int[] {
			24,
			0,
			0,
			65536});
			this.numericUpDownIncreaseStatics.ValueChanged += new System.EventHandler(this.numericUpDownIncreaseStatics_ValueChanged);
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// PowerControlOverFrequencyForm
			// 
			this.AcceptButton = this.buttonOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.checkBoxIncreaseEnable);
			this.Controls.Add(this.groupBoxIncrease);
			this.Controls.Add(this.groupBoxGeneral);
			this.Controls.Add(this.checkBoxEnable);
			this.Controls.Add(this.groupBoxRestart);
			this.Controls.Add(this.groupBoxReduction);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PowerControlOverFrequencyForm";
			this.ShowInTaskbar = false;
			this.groupBoxReduction.ResumeLayout(false);
			this.groupBoxReduction.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartFrequency)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGradient)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStatics)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDelayTime)).EndInit();
			this.groupBoxRestart.ResumeLayout(false);
			this.groupBoxRestart.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWaitTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrequencyUpper)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrequencyLower)).EndInit();
			this.groupBoxGeneral.ResumeLayout(false);
			this.groupBoxGeneral.PerformLayout();
			this.groupBoxIncrease.ResumeLayout(false);
			this.groupBoxIncrease.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIncreaseStartFrequency)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIncreaseGradient)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIncreaseStatics)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBoxReduction;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDownStatics;
		private System.Windows.Forms.GroupBox groupBoxRestart;
		private System.Windows.Forms.NumericUpDown numericUpDownWaitTime;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private LANRONIX.UI.Controls.ImmediateNumericUpDown numericUpDownFrequencyUpper;
		private LANRONIX.UI.Controls.ImmediateNumericUpDown numericUpDownFrequencyLower;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox checkBoxEnable;
		private System.Windows.Forms.NumericUpDown numericUpDownDelayTime;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.RadioButton radioButtonGradient;
		private System.Windows.Forms.NumericUpDown numericUpDownGradient;
		private System.Windows.Forms.RadioButton radioButtonStatics;
		private LANRONIX.UI.Controls.ImmediateNumericUpDown numericUpDownStartFrequency;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBoxGeneral;
		private System.Windows.Forms.CheckBox checkBoxIncreaseEnable;
		private System.Windows.Forms.GroupBox groupBoxIncrease;
		private System.Windows.Forms.Label label9;
		private LANRONIX.UI.Controls.ImmediateNumericUpDown numericUpDownIncreaseStartFrequency;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.RadioButton radioButtonIncreaseGradient;
		private System.Windows.Forms.NumericUpDown numericUpDownIncreaseGradient;
		private System.Windows.Forms.RadioButton radioButtonIncreaseStatics;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.NumericUpDown numericUpDownIncreaseStatics;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.CheckBox checkBoxUseRampOnFrequencyReturn;
		private System.Windows.Forms.CheckBox checkBoxHoldPowerOnFrequencyDecrease;
		private System.Windows.Forms.Label lblReferencePower;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.ComboBox cbPfReferencePowerO;
		private System.Windows.Forms.ComboBox cbPfReferencePowerU;
	}
}

namespace LANRONIX.UI.Dialogs
{
	partial class PowerControlLvrtHvrtForm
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
			this.checkBoxEnableLvrt = new System.Windows.Forms.CheckBox();
			this.groupBoxLvrt = new System.Windows.Forms.GroupBox();
			this.labelEntryThresholdLvrt = new System.Windows.Forms.Label();
			this.numericUpDownEntryThresholdLvrt = new System.Windows.Forms.NumericUpDown();
			this.labelEntryThresholdLvrtUnit = new System.Windows.Forms.Label();
			this.labelExitThresholdLvrt = new System.Windows.Forms.Label();
			this.numericUpDownExitThresholdLvrt = new System.Windows.Forms.NumericUpDown();
			this.labelExitThresholdLvrtUnit = new System.Windows.Forms.Label();
			this.labelKFactorLvrt = new System.Windows.Forms.Label();
			this.numericUpDownKFactorLvrt = new System.Windows.Forms.NumericUpDown();
			this.labelMaxCurrentLvrt = new System.Windows.Forms.Label();
			this.numericUpDownMaxCurrentLvrt = new System.Windows.Forms.NumericUpDown();
			this.labelMaxDynamicLimitLvrt = new System.Windows.Forms.Label();
			this.numericUpDownMaxDynamicLimitLvrt = new System.Windows.Forms.NumericUpDown();
			this.checkBoxEnableHvrt = new System.Windows.Forms.CheckBox();
			this.groupBoxHvrt = new System.Windows.Forms.GroupBox();
			this.labelEntryThresholdHvrt = new System.Windows.Forms.Label();
			this.numericUpDownEntryThresholdHvrt = new System.Windows.Forms.NumericUpDown();
			this.labelEntryThresholdHvrtUnit = new System.Windows.Forms.Label();
			this.labelExitThresholdHvrt = new System.Windows.Forms.Label();
			this.numericUpDownExitThresholdHvrt = new System.Windows.Forms.NumericUpDown();
			this.labelExitThresholdHvrtUnit = new System.Windows.Forms.Label();
			this.labelKFactorHvrt = new System.Windows.Forms.Label();
			this.numericUpDownKFactorHvrt = new System.Windows.Forms.NumericUpDown();
			this.labelMaxCurrentHvrt = new System.Windows.Forms.Label();
			this.numericUpDownMaxCurrentHvrt = new System.Windows.Forms.NumericUpDown();
			this.labelMaxDynamicLimitHvrt = new System.Windows.Forms.Label();
			this.numericUpDownMaxDynamicLimitHvrt = new System.Windows.Forms.NumericUpDown();
			this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
			this.labelRampTime = new System.Windows.Forms.Label();
			this.numericUpDownRampTime = new System.Windows.Forms.NumericUpDown();
			this.labelRampTimeUnit = new System.Windows.Forms.Label();
			this.labelRestrictedThresholdFrt = new System.Windows.Forms.Label();
			this.numericUpDownRestrictedThresholdFrt = new System.Windows.Forms.NumericUpDown();
			this.labelRestrictedThresholdFrtUnit = new System.Windows.Forms.Label();
			this.labelRestrictedThresholdFrtLeave = new System.Windows.Forms.Label();
			this.numericUpDownRestrictedThresholdFrtLeave = new System.Windows.Forms.NumericUpDown();
			this.labelRestrictedThresholdFrtLeaveUnit = new System.Windows.Forms.Label();
			this.checkBoxFillUpWithActiveCurrent = new System.Windows.Forms.CheckBox();
			this.checkBoxAddReactivePowerBeforeFault = new System.Windows.Forms.CheckBox();
			this.checkBoxFrtDetection1s = new System.Windows.Forms.CheckBox();
			this.checkBoxLimitIqBeforeFrt = new System.Windows.Forms.CheckBox();
			this.radioButtonVoltageRefIsNominalVoltage = new System.Windows.Forms.RadioButton();
			this.radioButtonVoltageRefIsFaultVoltage = new System.Windows.Forms.RadioButton();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxLvrt.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryThresholdLvrt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitThresholdLvrt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorLvrt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxCurrentLvrt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxDynamicLimitLvrt)).BeginInit();
			this.groupBoxHvrt.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryThresholdHvrt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitThresholdHvrt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorHvrt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxCurrentHvrt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxDynamicLimitHvrt)).BeginInit();
			this.groupBoxGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRampTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRestrictedThresholdFrt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRestrictedThresholdFrtLeave)).BeginInit();
			this.SuspendLayout();
			// 
			// checkBoxEnableLvrt
			// 
			this.checkBoxEnableLvrt.AutoSize = true;
			this.checkBoxEnableLvrt.Location = new System.Drawing.Point(12, 12);
			this.checkBoxEnableLvrt.Name = "checkBoxEnableLvrt";
			this.checkBoxEnableLvrt.Text = "Enable LVRT";
			this.checkBoxEnableLvrt.UseVisualStyleBackColor = true;
			this.checkBoxEnableLvrt.CheckedChanged += new System.EventHandler(this.CheckBoxEnableCheckedChanged);
			// 
			// groupBoxLvrt
			// 
			this.groupBoxLvrt.Controls.Add(this.labelEntryThresholdLvrt);
			this.groupBoxLvrt.Controls.Add(this.numericUpDownEntryThresholdLvrt);
			this.groupBoxLvrt.Controls.Add(this.labelEntryThresholdLvrtUnit);
			this.groupBoxLvrt.Controls.Add(this.labelExitThresholdLvrt);
			this.groupBoxLvrt.Controls.Add(this.numericUpDownExitThresholdLvrt);
			this.groupBoxLvrt.Controls.Add(this.labelExitThresholdLvrtUnit);
			this.groupBoxLvrt.Controls.Add(this.labelKFactorLvrt);
			this.groupBoxLvrt.Controls.Add(this.numericUpDownKFactorLvrt);
			this.groupBoxLvrt.Controls.Add(this.labelMaxCurrentLvrt);
			this.groupBoxLvrt.Controls.Add(this.numericUpDownMaxCurrentLvrt);
			this.groupBoxLvrt.Controls.Add(this.labelMaxDynamicLimitLvrt);
			this.groupBoxLvrt.Controls.Add(this.numericUpDownMaxDynamicLimitLvrt);
			this.groupBoxLvrt.Enabled = false;
			this.groupBoxLvrt.Location = new System.Drawing.Point(12, 36);
			this.groupBoxLvrt.Name = "groupBoxLvrt";
			this.groupBoxLvrt.Size = new System.Drawing.Size(300, 156);
			this.groupBoxLvrt.TabStop = false;
			this.groupBoxLvrt.Text = "LVRT";
			// 
			// labelEntryThresholdLvrt
			// 
			this.labelEntryThresholdLvrt.AutoSize = true;
			this.labelEntryThresholdLvrt.Location = new System.Drawing.Point(10, 24);
			this.labelEntryThresholdLvrt.Name = "labelEntryThresholdLvrt";
			this.labelEntryThresholdLvrt.Text = "Entry threshold:";
			// 
			// numericUpDownEntryThresholdLvrt
			// 
			this.numericUpDownEntryThresholdLvrt.Location = new System.Drawing.Point(190, 22);
			this.numericUpDownEntryThresholdLvrt.Maximum = 100m;
			this.numericUpDownEntryThresholdLvrt.Name = "numericUpDownEntryThresholdLvrt";
			this.numericUpDownEntryThresholdLvrt.Size = new System.Drawing.Size(70, 20);
			// 
			// labelEntryThresholdLvrtUnit
			// 
			this.labelEntryThresholdLvrtUnit.AutoSize = true;
			this.labelEntryThresholdLvrtUnit.Location = new System.Drawing.Point(266, 24);
			this.labelEntryThresholdLvrtUnit.Name = "labelEntryThresholdLvrtUnit";
			this.labelEntryThresholdLvrtUnit.Text = "%";
			// 
			// labelExitThresholdLvrt
			// 
			this.labelExitThresholdLvrt.AutoSize = true;
			this.labelExitThresholdLvrt.Location = new System.Drawing.Point(10, 50);
			this.labelExitThresholdLvrt.Name = "labelExitThresholdLvrt";
			this.labelExitThresholdLvrt.Text = "Exit threshold:";
			// 
			// numericUpDownExitThresholdLvrt
			// 
			this.numericUpDownExitThresholdLvrt.Location = new System.Drawing.Point(190, 48);
			this.numericUpDownExitThresholdLvrt.Maximum = 100m;
			this.numericUpDownExitThresholdLvrt.Name = "numericUpDownExitThresholdLvrt";
			this.numericUpDownExitThresholdLvrt.Size = new System.Drawing.Size(70, 20);
			// 
			// labelExitThresholdLvrtUnit
			// 
			this.labelExitThresholdLvrtUnit.AutoSize = true;
			this.labelExitThresholdLvrtUnit.Location = new System.Drawing.Point(266, 50);
			this.labelExitThresholdLvrtUnit.Name = "labelExitThresholdLvrtUnit";
			this.labelExitThresholdLvrtUnit.Text = "%";
			// 
			// labelKFactorLvrt
			// 
			this.labelKFactorLvrt.AutoSize = true;
			this.labelKFactorLvrt.Location = new System.Drawing.Point(10, 76);
			this.labelKFactorLvrt.Name = "labelKFactorLvrt";
			this.labelKFactorLvrt.Text = "K factor:";
			// 
			// numericUpDownKFactorLvrt
			// 
			this.numericUpDownKFactorLvrt.DecimalPlaces = 1;
			this.numericUpDownKFactorLvrt.Increment = 0.1m;
			this.numericUpDownKFactorLvrt.Location = new System.Drawing.Point(190, 74);
			this.numericUpDownKFactorLvrt.Maximum = 10m;
			this.numericUpDownKFactorLvrt.Name = "numericUpDownKFactorLvrt";
			this.numericUpDownKFactorLvrt.Size = new System.Drawing.Size(70, 20);
			// 
			// labelMaxCurrentLvrt
			// 
			this.labelMaxCurrentLvrt.AutoSize = true;
			this.labelMaxCurrentLvrt.Location = new System.Drawing.Point(10, 102);
			this.labelMaxCurrentLvrt.Name = "labelMaxCurrentLvrt";
			this.labelMaxCurrentLvrt.Text = "Max. current:";
			// 
			// numericUpDownMaxCurrentLvrt
			// 
			this.numericUpDownMaxCurrentLvrt.DecimalPlaces = 2;
			this.numericUpDownMaxCurrentLvrt.Increment = 0.1m;
			this.numericUpDownMaxCurrentLvrt.Location = new System.Drawing.Point(190, 100);
			this.numericUpDownMaxCurrentLvrt.Maximum = 1000m;
			this.numericUpDownMaxCurrentLvrt.Name = "numericUpDownMaxCurrentLvrt";
			this.numericUpDownMaxCurrentLvrt.Size = new System.Drawing.Size(70, 20);
			// 
			// labelMaxDynamicLimitLvrt
			// 
			this.labelMaxDynamicLimitLvrt.AutoSize = true;
			this.labelMaxDynamicLimitLvrt.Location = new System.Drawing.Point(10, 128);
			this.labelMaxDynamicLimitLvrt.Name = "labelMaxDynamicLimitLvrt";
			this.labelMaxDynamicLimitLvrt.Text = "Max. dynamic limit:";
			// 
			// numericUpDownMaxDynamicLimitLvrt
			// 
			this.numericUpDownMaxDynamicLimitLvrt.DecimalPlaces = 2;
			this.numericUpDownMaxDynamicLimitLvrt.Increment = 0.1m;
			this.numericUpDownMaxDynamicLimitLvrt.Location = new System.Drawing.Point(190, 126);
			this.numericUpDownMaxDynamicLimitLvrt.Maximum = 1000m;
			this.numericUpDownMaxDynamicLimitLvrt.Name = "numericUpDownMaxDynamicLimitLvrt";
			this.numericUpDownMaxDynamicLimitLvrt.Size = new System.Drawing.Size(70, 20);
			// 
			// checkBoxEnableHvrt
			// 
			this.checkBoxEnableHvrt.AutoSize = true;
			this.checkBoxEnableHvrt.Location = new System.Drawing.Point(318, 12);
			this.checkBoxEnableHvrt.Name = "checkBoxEnableHvrt";
			this.checkBoxEnableHvrt.Text = "Enable HVRT";
			this.checkBoxEnableHvrt.UseVisualStyleBackColor = true;
			this.checkBoxEnableHvrt.CheckedChanged += new System.EventHandler(this.CheckBoxEnableCheckedChanged);
			// 
			// groupBoxHvrt
			// 
			this.groupBoxHvrt.Controls.Add(this.labelEntryThresholdHvrt);
			this.groupBoxHvrt.Controls.Add(this.numericUpDownEntryThresholdHvrt);
			this.groupBoxHvrt.Controls.Add(this.labelEntryThresholdHvrtUnit);
			this.groupBoxHvrt.Controls.Add(this.labelExitThresholdHvrt);
			this.groupBoxHvrt.Controls.Add(this.numericUpDownExitThresholdHvrt);
			this.groupBoxHvrt.Controls.Add(this.labelExitThresholdHvrtUnit);
			this.groupBoxHvrt.Controls.Add(this.labelKFactorHvrt);
			this.groupBoxHvrt.Controls.Add(this.numericUpDownKFactorHvrt);
			this.groupBoxHvrt.Controls.Add(this.labelMaxCurrentHvrt);
			this.groupBoxHvrt.Controls.Add(this.numericUpDownMaxCurrentHvrt);
			this.groupBoxHvrt.Controls.Add(this.labelMaxDynamicLimitHvrt);
			this.groupBoxHvrt.Controls.Add(this.numericUpDownMaxDynamicLimitHvrt);
			this.groupBoxHvrt.Enabled = false;
			this.groupBoxHvrt.Location = new System.Drawing.Point(318, 36);
			this.groupBoxHvrt.Name = "groupBoxHvrt";
			this.groupBoxHvrt.Size = new System.Drawing.Size(300, 156);
			this.groupBoxHvrt.TabStop = false;
			this.groupBoxHvrt.Text = "HVRT";
			// 
			// labelEntryThresholdHvrt
			// 
			this.labelEntryThresholdHvrt.AutoSize = true;
			this.labelEntryThresholdHvrt.Location = new System.Drawing.Point(10, 24);
			this.labelEntryThresholdHvrt.Name = "labelEntryThresholdHvrt";
			this.labelEntryThresholdHvrt.Text = "Entry threshold:";
			// 
			// numericUpDownEntryThresholdHvrt
			// 
			this.numericUpDownEntryThresholdHvrt.Location = new System.Drawing.Point(190, 22);
			this.numericUpDownEntryThresholdHvrt.Maximum = 200m;
			this.numericUpDownEntryThresholdHvrt.Name = "numericUpDownEntryThresholdHvrt";
			this.numericUpDownEntryThresholdHvrt.Size = new System.Drawing.Size(70, 20);
			// 
			// labelEntryThresholdHvrtUnit
			// 
			this.labelEntryThresholdHvrtUnit.AutoSize = true;
			this.labelEntryThresholdHvrtUnit.Location = new System.Drawing.Point(266, 24);
			this.labelEntryThresholdHvrtUnit.Name = "labelEntryThresholdHvrtUnit";
			this.labelEntryThresholdHvrtUnit.Text = "%";
			// 
			// labelExitThresholdHvrt
			// 
			this.labelExitThresholdHvrt.AutoSize = true;
			this.labelExitThresholdHvrt.Location = new System.Drawing.Point(10, 50);
			this.labelExitThresholdHvrt.Name = "labelExitThresholdHvrt";
			this.labelExitThresholdHvrt.Text = "Exit threshold:";
			// 
			// numericUpDownExitThresholdHvrt
			// 
			this.numericUpDownExitThresholdHvrt.Location = new System.Drawing.Point(190, 48);
			this.numericUpDownExitThresholdHvrt.Maximum = 200m;
			this.numericUpDownExitThresholdHvrt.Name = "numericUpDownExitThresholdHvrt";
			this.numericUpDownExitThresholdHvrt.Size = new System.Drawing.Size(70, 20);
			// 
			// labelExitThresholdHvrtUnit
			// 
			this.labelExitThresholdHvrtUnit.AutoSize = true;
			this.labelExitThresholdHvrtUnit.Location = new System.Drawing.Point(266, 50);
			this.labelExitThresholdHvrtUnit.Name = "labelExitThresholdHvrtUnit";
			this.labelExitThresholdHvrtUnit.Text = "%";
			// 
			// labelKFactorHvrt
			// 
			this.labelKFactorHvrt.AutoSize = true;
			this.labelKFactorHvrt.Location = new System.Drawing.Point(10, 76);
			this.labelKFactorHvrt.Name = "labelKFactorHvrt";
			this.labelKFactorHvrt.Text = "K factor:";
			// 
			// numericUpDownKFactorHvrt
			// 
			this.numericUpDownKFactorHvrt.DecimalPlaces = 1;
			this.numericUpDownKFactorHvrt.Increment = 0.1m;
			this.numericUpDownKFactorHvrt.Location = new System.Drawing.Point(190, 74);
			this.numericUpDownKFactorHvrt.Maximum = 10m;
			this.numericUpDownKFactorHvrt.Name = "numericUpDownKFactorHvrt";
			this.numericUpDownKFactorHvrt.Size = new System.Drawing.Size(70, 20);
			// 
			// labelMaxCurrentHvrt
			// 
			this.labelMaxCurrentHvrt.AutoSize = true;
			this.labelMaxCurrentHvrt.Location = new System.Drawing.Point(10, 102);
			this.labelMaxCurrentHvrt.Name = "labelMaxCurrentHvrt";
			this.labelMaxCurrentHvrt.Text = "Max. current:";
			// 
			// numericUpDownMaxCurrentHvrt
			// 
			this.numericUpDownMaxCurrentHvrt.DecimalPlaces = 2;
			this.numericUpDownMaxCurrentHvrt.Increment = 0.1m;
			this.numericUpDownMaxCurrentHvrt.Location = new System.Drawing.Point(190, 100);
			this.numericUpDownMaxCurrentHvrt.Maximum = 1000m;
			this.numericUpDownMaxCurrentHvrt.Name = "numericUpDownMaxCurrentHvrt";
			this.numericUpDownMaxCurrentHvrt.Size = new System.Drawing.Size(70, 20);
			// 
			// labelMaxDynamicLimitHvrt
			// 
			this.labelMaxDynamicLimitHvrt.AutoSize = true;
			this.labelMaxDynamicLimitHvrt.Location = new System.Drawing.Point(10, 128);
			this.labelMaxDynamicLimitHvrt.Name = "labelMaxDynamicLimitHvrt";
			this.labelMaxDynamicLimitHvrt.Text = "Max. dynamic limit:";
			// 
			// numericUpDownMaxDynamicLimitHvrt
			// 
			this.numericUpDownMaxDynamicLimitHvrt.DecimalPlaces = 2;
			this.numericUpDownMaxDynamicLimitHvrt.Increment = 0.1m;
			this.numericUpDownMaxDynamicLimitHvrt.Location = new System.Drawing.Point(190, 126);
			this.numericUpDownMaxDynamicLimitHvrt.Maximum = 1000m;
			this.numericUpDownMaxDynamicLimitHvrt.Name = "numericUpDownMaxDynamicLimitHvrt";
			this.numericUpDownMaxDynamicLimitHvrt.Size = new System.Drawing.Size(70, 20);
			// 
			// groupBoxGeneral
			// 
			this.groupBoxGeneral.Controls.Add(this.labelRampTime);
			this.groupBoxGeneral.Controls.Add(this.numericUpDownRampTime);
			this.groupBoxGeneral.Controls.Add(this.labelRampTimeUnit);
			this.groupBoxGeneral.Controls.Add(this.labelRestrictedThresholdFrt);
			this.groupBoxGeneral.Controls.Add(this.numericUpDownRestrictedThresholdFrt);
			this.groupBoxGeneral.Controls.Add(this.labelRestrictedThresholdFrtUnit);
			this.groupBoxGeneral.Controls.Add(this.labelRestrictedThresholdFrtLeave);
			this.groupBoxGeneral.Controls.Add(this.numericUpDownRestrictedThresholdFrtLeave);
			this.groupBoxGeneral.Controls.Add(this.labelRestrictedThresholdFrtLeaveUnit);
			this.groupBoxGeneral.Controls.Add(this.checkBoxFillUpWithActiveCurrent);
			this.groupBoxGeneral.Controls.Add(this.checkBoxAddReactivePowerBeforeFault);
			this.groupBoxGeneral.Controls.Add(this.checkBoxFrtDetection1s);
			this.groupBoxGeneral.Controls.Add(this.checkBoxLimitIqBeforeFrt);
			this.groupBoxGeneral.Controls.Add(this.radioButtonVoltageRefIsNominalVoltage);
			this.groupBoxGeneral.Controls.Add(this.radioButtonVoltageRefIsFaultVoltage);
			this.groupBoxGeneral.Enabled = false;
			this.groupBoxGeneral.Location = new System.Drawing.Point(12, 198);
			this.groupBoxGeneral.Name = "groupBoxGeneral";
			this.groupBoxGeneral.Size = new System.Drawing.Size(606, 250);
			this.groupBoxGeneral.TabStop = false;
			this.groupBoxGeneral.Text = "LVRT and HVRT";
			// 
			// labelRampTime
			// 
			this.labelRampTime.AutoSize = true;
			this.labelRampTime.Location = new System.Drawing.Point(10, 24);
			this.labelRampTime.Name = "labelRampTime";
			this.labelRampTime.Text = "Ramp time:";
			// 
			// numericUpDownRampTime
			// 
			this.numericUpDownRampTime.DecimalPlaces = 1;
			this.numericUpDownRampTime.Increment = 0.1m;
			this.numericUpDownRampTime.Location = new System.Drawing.Point(190, 22);
			this.numericUpDownRampTime.Maximum = 100m;
			this.numericUpDownRampTime.Name = "numericUpDownRampTime";
			this.numericUpDownRampTime.Size = new System.Drawing.Size(70, 20);
			// 
			// labelRampTimeUnit
			// 
			this.labelRampTimeUnit.AutoSize = true;
			this.labelRampTimeUnit.Location = new System.Drawing.Point(266, 24);
			this.labelRampTimeUnit.Name = "labelRampTimeUnit";
			this.labelRampTimeUnit.Text = "s";
			// 
			// labelRestrictedThresholdFrt
			// 
			this.labelRestrictedThresholdFrt.AutoSize = true;
			this.labelRestrictedThresholdFrt.Location = new System.Drawing.Point(10, 50);
			this.labelRestrictedThresholdFrt.Name = "labelRestrictedThresholdFrt";
			this.labelRestrictedThresholdFrt.Text = "Restricted FRT threshold:";
			// 
			// numericUpDownRestrictedThresholdFrt
			// 
			this.numericUpDownRestrictedThresholdFrt.DecimalPlaces = 1;
			this.numericUpDownRestrictedThresholdFrt.Increment = 0.1m;
			this.numericUpDownRestrictedThresholdFrt.Location = new System.Drawing.Point(190, 48);
			this.numericUpDownRestrictedThresholdFrt.Maximum = 200m;
			this.numericUpDownRestrictedThresholdFrt.Name = "numericUpDownRestrictedThresholdFrt";
			this.numericUpDownRestrictedThresholdFrt.Size = new System.Drawing.Size(70, 20);
			// 
			// labelRestrictedThresholdFrtUnit
			// 
			this.labelRestrictedThresholdFrtUnit.AutoSize = true;
			this.labelRestrictedThresholdFrtUnit.Location = new System.Drawing.Point(266, 50);
			this.labelRestrictedThresholdFrtUnit.Name = "labelRestrictedThresholdFrtUnit";
			this.labelRestrictedThresholdFrtUnit.Text = "%";
			// 
			// labelRestrictedThresholdFrtLeave
			// 
			this.labelRestrictedThresholdFrtLeave.AutoSize = true;
			this.labelRestrictedThresholdFrtLeave.Location = new System.Drawing.Point(10, 76);
			this.labelRestrictedThresholdFrtLeave.Name = "labelRestrictedThresholdFrtLeave";
			this.labelRestrictedThresholdFrtLeave.Text = "Restricted FRT threshold, leave:";
			// 
			// numericUpDownRestrictedThresholdFrtLeave
			// 
			this.numericUpDownRestrictedThresholdFrtLeave.DecimalPlaces = 1;
			this.numericUpDownRestrictedThresholdFrtLeave.Increment = 0.1m;
			this.numericUpDownRestrictedThresholdFrtLeave.Location = new System.Drawing.Point(190, 74);
			this.numericUpDownRestrictedThresholdFrtLeave.Maximum = 200m;
			this.numericUpDownRestrictedThresholdFrtLeave.Name = "numericUpDownRestrictedThresholdFrtLeave";
			this.numericUpDownRestrictedThresholdFrtLeave.Size = new System.Drawing.Size(70, 20);
			// 
			// labelRestrictedThresholdFrtLeaveUnit
			// 
			this.labelRestrictedThresholdFrtLeaveUnit.AutoSize = true;
			this.labelRestrictedThresholdFrtLeaveUnit.Location = new System.Drawing.Point(266, 76);
			this.labelRestrictedThresholdFrtLeaveUnit.Name = "labelRestrictedThresholdFrtLeaveUnit";
			this.labelRestrictedThresholdFrtLeaveUnit.Text = "%";
			// 
			// checkBoxFillUpWithActiveCurrent
			// 
			this.checkBoxFillUpWithActiveCurrent.AutoSize = true;
			this.checkBoxFillUpWithActiveCurrent.Location = new System.Drawing.Point(10, 102);
			this.checkBoxFillUpWithActiveCurrent.Name = "checkBoxFillUpWithActiveCurrent";
			this.checkBoxFillUpWithActiveCurrent.Text = "Fill up with active current";
			this.checkBoxFillUpWithActiveCurrent.UseVisualStyleBackColor = true;
			// 
			// checkBoxAddReactivePowerBeforeFault
			// 
			this.checkBoxAddReactivePowerBeforeFault.AutoSize = true;
			this.checkBoxAddReactivePowerBeforeFault.Location = new System.Drawing.Point(10, 126);
			this.checkBoxAddReactivePowerBeforeFault.Name = "checkBoxAddReactivePowerBeforeFault";
			this.checkBoxAddReactivePowerBeforeFault.Text = "Add the reactive power before the fault to the K-factor characteristic";
			this.checkBoxAddReactivePowerBeforeFault.UseVisualStyleBackColor = true;
			// 
			// checkBoxFrtDetection1s
			// 
			this.checkBoxFrtDetection1s.AutoSize = true;
			this.checkBoxFrtDetection1s.Location = new System.Drawing.Point(10, 150);
			this.checkBoxFrtDetection1s.Name = "checkBoxFrtDetection1s";
			this.checkBoxFrtDetection1s.Text = "FRT detection 1 s";
			this.checkBoxFrtDetection1s.UseVisualStyleBackColor = true;
			// 
			// checkBoxLimitIqBeforeFrt
			// 
			this.checkBoxLimitIqBeforeFrt.AutoSize = true;
			this.checkBoxLimitIqBeforeFrt.Location = new System.Drawing.Point(10, 174);
			this.checkBoxLimitIqBeforeFrt.Name = "checkBoxLimitIqBeforeFrt";
			this.checkBoxLimitIqBeforeFrt.Text = "Limit Iq before FRT";
			this.checkBoxLimitIqBeforeFrt.UseVisualStyleBackColor = true;
			// 
			// radioButtonVoltageRefIsNominalVoltage
			// 
			this.radioButtonVoltageRefIsNominalVoltage.AutoSize = true;
			this.radioButtonVoltageRefIsNominalVoltage.Location = new System.Drawing.Point(10, 200);
			this.radioButtonVoltageRefIsNominalVoltage.Name = "radioButtonVoltageRefIsNominalVoltage";
			this.radioButtonVoltageRefIsNominalVoltage.UseVisualStyleBackColor = true;
			// 
			// radioButtonVoltageRefIsFaultVoltage
			// 
			this.radioButtonVoltageRefIsFaultVoltage.AutoSize = true;
			this.radioButtonVoltageRefIsFaultVoltage.Location = new System.Drawing.Point(10, 224);
			this.radioButtonVoltageRefIsFaultVoltage.Name = "radioButtonVoltageRefIsFaultVoltage";
			this.radioButtonVoltageRefIsFaultVoltage.UseVisualStyleBackColor = true;
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(462, 460);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.ButtonOkClick);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(543, 460);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// PowerControlLvrtHvrtForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(630, 495);
			this.Controls.Add(this.checkBoxEnableLvrt);
			this.Controls.Add(this.groupBoxLvrt);
			this.Controls.Add(this.checkBoxEnableHvrt);
			this.Controls.Add(this.groupBoxHvrt);
			this.Controls.Add(this.groupBoxGeneral);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PowerControlLvrtHvrtForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "LVRT / HVRT";
			this.groupBoxLvrt.ResumeLayout(false);
			this.groupBoxLvrt.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryThresholdLvrt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitThresholdLvrt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorLvrt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxCurrentLvrt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxDynamicLimitLvrt)).EndInit();
			this.groupBoxHvrt.ResumeLayout(false);
			this.groupBoxHvrt.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryThresholdHvrt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExitThresholdHvrt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownKFactorHvrt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxCurrentHvrt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxDynamicLimitHvrt)).EndInit();
			this.groupBoxGeneral.ResumeLayout(false);
			this.groupBoxGeneral.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRampTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRestrictedThresholdFrt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRestrictedThresholdFrtLeave)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.CheckBox checkBoxEnableLvrt;
		private System.Windows.Forms.GroupBox groupBoxLvrt;
		private System.Windows.Forms.Label labelEntryThresholdLvrt;
		private System.Windows.Forms.NumericUpDown numericUpDownEntryThresholdLvrt;
		private System.Windows.Forms.Label labelEntryThresholdLvrtUnit;
		private System.Windows.Forms.Label labelExitThresholdLvrt;
		private System.Windows.Forms.NumericUpDown numericUpDownExitThresholdLvrt;
		private System.Windows.Forms.Label labelExitThresholdLvrtUnit;
		private System.Windows.Forms.Label labelKFactorLvrt;
		private System.Windows.Forms.NumericUpDown numericUpDownKFactorLvrt;
		private System.Windows.Forms.Label labelMaxCurrentLvrt;
		private System.Windows.Forms.NumericUpDown numericUpDownMaxCurrentLvrt;
		private System.Windows.Forms.Label labelMaxDynamicLimitLvrt;
		private System.Windows.Forms.NumericUpDown numericUpDownMaxDynamicLimitLvrt;
		private System.Windows.Forms.CheckBox checkBoxEnableHvrt;
		private System.Windows.Forms.GroupBox groupBoxHvrt;
		private System.Windows.Forms.Label labelEntryThresholdHvrt;
		private System.Windows.Forms.NumericUpDown numericUpDownEntryThresholdHvrt;
		private System.Windows.Forms.Label labelEntryThresholdHvrtUnit;
		private System.Windows.Forms.Label labelExitThresholdHvrt;
		private System.Windows.Forms.NumericUpDown numericUpDownExitThresholdHvrt;
		private System.Windows.Forms.Label labelExitThresholdHvrtUnit;
		private System.Windows.Forms.Label labelKFactorHvrt;
		private System.Windows.Forms.NumericUpDown numericUpDownKFactorHvrt;
		private System.Windows.Forms.Label labelMaxCurrentHvrt;
		private System.Windows.Forms.NumericUpDown numericUpDownMaxCurrentHvrt;
		private System.Windows.Forms.Label labelMaxDynamicLimitHvrt;
		private System.Windows.Forms.NumericUpDown numericUpDownMaxDynamicLimitHvrt;
		private System.Windows.Forms.GroupBox groupBoxGeneral;
		private System.Windows.Forms.Label labelRampTime;
		private System.Windows.Forms.NumericUpDown numericUpDownRampTime;
		private System.Windows.Forms.Label labelRampTimeUnit;
		private System.Windows.Forms.Label labelRestrictedThresholdFrt;
		private System.Windows.Forms.NumericUpDown numericUpDownRestrictedThresholdFrt;
		private System.Windows.Forms.Label labelRestrictedThresholdFrtUnit;
		private System.Windows.Forms.Label labelRestrictedThresholdFrtLeave;
		private System.Windows.Forms.NumericUpDown numericUpDownRestrictedThresholdFrtLeave;
		private System.Windows.Forms.Label labelRestrictedThresholdFrtLeaveUnit;
		private System.Windows.Forms.CheckBox checkBoxFillUpWithActiveCurrent;
		private System.Windows.Forms.CheckBox checkBoxAddReactivePowerBeforeFault;
		private System.Windows.Forms.CheckBox checkBoxFrtDetection1s;
		private System.Windows.Forms.CheckBox checkBoxLimitIqBeforeFrt;
		private System.Windows.Forms.RadioButton radioButtonVoltageRefIsNominalVoltage;
		private System.Windows.Forms.RadioButton radioButtonVoltageRefIsFaultVoltage;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
	}
}

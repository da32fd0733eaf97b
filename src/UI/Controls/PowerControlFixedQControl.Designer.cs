using LANRONIX.Tools;

namespace LANRONIX.UI.Controls
{
#pragma warning disable

partial class PowerControlFixedQControl
{
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.RadioButton radioButtonUnderExcited;
    private System.Windows.Forms.RadioButton radioButtonOverExcited;
    private ImmediateNumericUpDown numericUpDownReactivePower;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label3;

    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerControlFixedQControl));
      this.label2 = new System.Windows.Forms.Label();
      this.radioButtonUnderExcited = new System.Windows.Forms.RadioButton();
      this.radioButtonOverExcited = new System.Windows.Forms.RadioButton();
      this.numericUpDownReactivePower = new LANRONIX.UI.Controls.ImmediateNumericUpDown();
      this.label1 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.groupBoxTitle.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReactivePower)).BeginInit();
      this.SuspendLayout();
      // 
      // groupBoxTitle
      // 
      this.groupBoxTitle.Controls.Add(this.label3);
      this.groupBoxTitle.Controls.Add(this.label2);
      this.groupBoxTitle.Controls.Add(this.radioButtonUnderExcited);
      this.groupBoxTitle.Controls.Add(this.radioButtonOverExcited);
      this.groupBoxTitle.Controls.Add(this.numericUpDownReactivePower);
      this.groupBoxTitle.Controls.Add(this.label1);
      resources.ApplyResources(this.groupBoxTitle, "groupBoxTitle");
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // radioButtonUnderExcited
      // 
      resources.ApplyResources(this.radioButtonUnderExcited, "radioButtonUnderExcited");
      this.radioButtonUnderExcited.Name = "radioButtonUnderExcited";
      this.radioButtonUnderExcited.UseVisualStyleBackColor = true;
      this.radioButtonUnderExcited.CheckedChanged += new System.EventHandler(this.RadioButtonUnderExcitedCheckedChanged);
      // 
      // radioButtonOverExcited
      // 
      resources.ApplyResources(this.radioButtonOverExcited, "radioButtonOverExcited");
      this.radioButtonOverExcited.Checked = true;
      this.radioButtonOverExcited.Name = "radioButtonOverExcited";
      this.radioButtonOverExcited.TabStop = true;
      this.radioButtonOverExcited.UseVisualStyleBackColor = true;
      this.radioButtonOverExcited.CheckedChanged += new System.EventHandler(this.RadioButtonOverExcitedCheckedChanged);
      // 
      // numericUpDownReactivePower
      // 
      this.numericUpDownReactivePower.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
      resources.ApplyResources(this.numericUpDownReactivePower, "numericUpDownReactivePower");
      this.numericUpDownReactivePower.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
      this.numericUpDownReactivePower.Name = "numericUpDownReactivePower";
      this.numericUpDownReactivePower.SoftMaximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
      this.numericUpDownReactivePower.SoftMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.numericUpDownReactivePower.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.numericUpDownReactivePower.ValueChanged += new System.EventHandler(this.NumericUpDownReactivePowerValueChanged);
      this.numericUpDownReactivePower.ValidChanged += new System.EventHandler(this.numericUpDownReactivePower_ValidChanged);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // PowerControlFixedQControl
      // 
      this.Name = "PowerControlFixedQControl";
      this.groupBoxTitle.ResumeLayout(false);
      this.groupBoxTitle.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReactivePower)).EndInit();
      this.ResumeLayout(false);

    }
  }
}

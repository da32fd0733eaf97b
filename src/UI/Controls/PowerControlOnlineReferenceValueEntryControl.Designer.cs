using LANRONIX.Tools;

namespace LANRONIX.UI.Controls
{
#pragma warning disable

partial class PowerControlOnlineReferenceValueEntryControl
{
    private System.Windows.Forms.NumericUpDown numericUpDownActivePower;
    private ReactivePowerPicker reactivePowerConfigurationPicker;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.PictureBox pictureBox2;
    private System.Windows.Forms.PictureBox pictureBox3;
    private System.Windows.Forms.PictureBox pictureBox4;
    private System.Windows.Forms.CheckBox checkBoxReactivePower;

    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerControlOnlineReferenceValueEntryControl));
      this.numericUpDownActivePower = new System.Windows.Forms.NumericUpDown();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.pictureBox3 = new System.Windows.Forms.PictureBox();
      this.pictureBox4 = new System.Windows.Forms.PictureBox();
      this.checkBoxReactivePower = new System.Windows.Forms.CheckBox();
      this.reactivePowerConfigurationPicker = new LANRONIX.Tools.ReactivePowerPicker();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownActivePower)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
      this.SuspendLayout();
      // 
      // numericUpDownActivePower
      // 
      resources.ApplyResources(this.numericUpDownActivePower, "numericUpDownActivePower");
      this.numericUpDownActivePower.Name = "numericUpDownActivePower";
      this.numericUpDownActivePower.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
      this.numericUpDownActivePower.ValueChanged += new System.EventHandler(this.NumericUpDownActivePowerValueChanged);
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = global::LANRONIX.Properties.Resources.BulletGreen;
      resources.ApplyResources(this.pictureBox1, "pictureBox1");
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.TabStop = false;
      // 
      // pictureBox2
      // 
      this.pictureBox2.Image = global::LANRONIX.Properties.Resources.BulletBlack;
      resources.ApplyResources(this.pictureBox2, "pictureBox2");
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.TabStop = false;
      // 
      // pictureBox3
      // 
      this.pictureBox3.Image = global::LANRONIX.Properties.Resources.BulletBlack;
      resources.ApplyResources(this.pictureBox3, "pictureBox3");
      this.pictureBox3.Name = "pictureBox3";
      this.pictureBox3.TabStop = false;
      // 
      // pictureBox4
      // 
      this.pictureBox4.Image = global::LANRONIX.Properties.Resources.BulletBlack;
      resources.ApplyResources(this.pictureBox4, "pictureBox4");
      this.pictureBox4.Name = "pictureBox4";
      this.pictureBox4.TabStop = false;
      // 
      // checkBoxReactivePower
      // 
      resources.ApplyResources(this.checkBoxReactivePower, "checkBoxReactivePower");
      this.checkBoxReactivePower.Name = "checkBoxReactivePower";
      this.checkBoxReactivePower.UseVisualStyleBackColor = true;
      this.checkBoxReactivePower.CheckedChanged += new System.EventHandler(this.CheckBoxReactivePowerCheckedChanged);
      // 
      // reactivePowerConfigurationPicker
      // 
      this.reactivePowerConfigurationPicker.EnableReactivePower = false;
      this.reactivePowerConfigurationPicker.ForeColor = System.Drawing.SystemColors.WindowText;
      resources.ApplyResources(this.reactivePowerConfigurationPicker, "reactivePowerConfigurationPicker");
      this.reactivePowerConfigurationPicker.MaxDeltaCosPhi = 0.1D;
      this.reactivePowerConfigurationPicker.Name = "reactivePowerConfigurationPicker";
      this.reactivePowerConfigurationPicker.ValueChanged += new System.EventHandler(this.ReactivePowerConfigurationPickerValueChanged);
      // 
      // PowerControlOnlineReferenceValueEntryControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.checkBoxReactivePower);
      this.Controls.Add(this.pictureBox4);
      this.Controls.Add(this.pictureBox3);
      this.Controls.Add(this.pictureBox2);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.reactivePowerConfigurationPicker);
      this.Controls.Add(this.numericUpDownActivePower);
      this.Name = "PowerControlOnlineReferenceValueEntryControl";
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownActivePower)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}

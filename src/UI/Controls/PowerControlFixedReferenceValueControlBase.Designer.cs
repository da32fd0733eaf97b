namespace LANRONIX.UI.Controls
{
#pragma warning disable

partial class PowerControlFixedReferenceValueControlBase
{
    protected System.Windows.Forms.GroupBox groupBoxTitle;

    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerControlFixedReferenceValueControlBase));
      this.groupBoxTitle = new System.Windows.Forms.GroupBox();
      this.SuspendLayout();
      // 
      // groupBoxTitle
      // 
      resources.ApplyResources(this.groupBoxTitle, "groupBoxTitle");
      this.groupBoxTitle.Name = "groupBoxTitle";
      this.groupBoxTitle.TabStop = false;
      this.Controls.Add(this.groupBoxTitle);
      this.MaximumSize = new System.Drawing.Size(700, 480);
      this.MinimumSize = new System.Drawing.Size(700, 480);
      this.Name = "PowerControlFixedReferenceValueControlBase";
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);
    }

  }
}

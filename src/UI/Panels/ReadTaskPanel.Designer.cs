namespace LANRONIX.UI.Panels
{
   internal partial class ReadTaskPanel
   {
      private System.ComponentModel.Container components = null;

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #region Vom Komponenten-Designer generierter Code

      private void InitializeComponent()
      {
         this.labelTitle = new System.Windows.Forms.Label();
         this.labelInfo = new System.Windows.Forms.Label();
         this.radioButtonGip = new System.Windows.Forms.RadioButton();
         this.radioButtonPowerControl = new System.Windows.Forms.RadioButton();
         this.radioButtonGipSelfTest = new System.Windows.Forms.RadioButton();
         this.labelGipSelfTest = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // labelTitle
         // 
         this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
         this.labelTitle.Location = new System.Drawing.Point(16, 16);
         this.labelTitle.Name = "labelTitle";
         this.labelTitle.Size = new System.Drawing.Size(584, 20);
         this.labelTitle.Text = "Task";
         // 
         // labelInfo
         // 
         this.labelInfo.Location = new System.Drawing.Point(16, 48);
         this.labelInfo.Name = "labelInfo";
         this.labelInfo.Size = new System.Drawing.Size(584, 32);
         this.labelInfo.Text = "What do you want to do? Nothing is written to the inverter.";
         // 
         // radioButtonGip
         // 
         this.radioButtonGip.Location = new System.Drawing.Point(16, 96);
         this.radioButtonGip.Name = "radioButtonGip";
         this.radioButtonGip.Size = new System.Drawing.Size(584, 24);
         this.radioButtonGip.TabIndex = 0;
         this.radioButtonGip.Text = "Grid protection: protocol of the limits and trip times";
         this.radioButtonGip.CheckedChanged += new System.EventHandler(this.RadioButtonCheckedChanged);
         // 
         // radioButtonPowerControl
         // 
         this.radioButtonPowerControl.Location = new System.Drawing.Point(16, 128);
         this.radioButtonPowerControl.Name = "radioButtonPowerControl";
         this.radioButtonPowerControl.Size = new System.Drawing.Size(584, 24);
         this.radioButtonPowerControl.TabIndex = 1;
         this.radioButtonPowerControl.Text = "Power control: protocol of the active and reactive power settings";
         this.radioButtonPowerControl.CheckedChanged += new System.EventHandler(this.RadioButtonCheckedChanged);
         // 
         // radioButtonGipSelfTest
         // 
         this.radioButtonGipSelfTest.Location = new System.Drawing.Point(16, 160);
         this.radioButtonGipSelfTest.Name = "radioButtonGipSelfTest";
         this.radioButtonGipSelfTest.Size = new System.Drawing.Size(584, 24);
         this.radioButtonGipSelfTest.TabIndex = 2;
         this.radioButtonGipSelfTest.Text = "Grid protection self-test";
         this.radioButtonGipSelfTest.CheckedChanged += new System.EventHandler(this.RadioButtonCheckedChanged);
         // 
         // labelGipSelfTest
         // 
         this.labelGipSelfTest.Location = new System.Drawing.Point(36, 186);
         this.labelGipSelfTest.Name = "labelGipSelfTest";
         this.labelGipSelfTest.Size = new System.Drawing.Size(564, 20);
         // 
         // ReadTaskPanel
         // 
         this.Controls.Add(this.labelTitle);
         this.Controls.Add(this.labelInfo);
         this.Controls.Add(this.radioButtonGip);
         this.Controls.Add(this.radioButtonPowerControl);
         this.Controls.Add(this.radioButtonGipSelfTest);
         this.Controls.Add(this.labelGipSelfTest);
         this.Name = "ReadTaskPanel";
         this.Size = new System.Drawing.Size(616, 446);
         this.ResumeLayout(false);
      }

      #endregion

      private System.Windows.Forms.Label labelTitle;
      private System.Windows.Forms.Label labelInfo;
      private System.Windows.Forms.RadioButton radioButtonGip;
      private System.Windows.Forms.RadioButton radioButtonPowerControl;
      private System.Windows.Forms.RadioButton radioButtonGipSelfTest;
      private System.Windows.Forms.Label labelGipSelfTest;
   }
}

namespace LANRONIX.UI.Panels
{
   internal partial class LastPanel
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
         this.checkBoxRestart = new System.Windows.Forms.CheckBox();
         this.SuspendLayout();
         // 
         // labelTitle
         // 
         this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
         this.labelTitle.Location = new System.Drawing.Point(16, 16);
         this.labelTitle.Name = "labelTitle";
         this.labelTitle.Size = new System.Drawing.Size(584, 20);
         this.labelTitle.Text = LANRONIX.Resources.Localization.LastStepTitle;
         // 
         // labelInfo
         // 
         this.labelInfo.Location = new System.Drawing.Point(16, 48);
         this.labelInfo.Name = "labelInfo";
         this.labelInfo.Size = new System.Drawing.Size(584, 32);
         this.labelInfo.Text = "The wizard is finished. Click Done to close the program.";
         // 
         // checkBoxRestart
         // 
         this.checkBoxRestart.Location = new System.Drawing.Point(16, 96);
         this.checkBoxRestart.Name = "checkBoxRestart";
         this.checkBoxRestart.Size = new System.Drawing.Size(584, 24);
         this.checkBoxRestart.TabIndex = 0;
         this.checkBoxRestart.Text = "Start again with another task or inverter";
         this.checkBoxRestart.CheckedChanged += new System.EventHandler(this.CheckBoxRestartCheckedChanged);
         // 
         // LastPanel
         // 
         this.Controls.Add(this.labelTitle);
         this.Controls.Add(this.labelInfo);
         this.Controls.Add(this.checkBoxRestart);
         this.Name = "LastPanel";
         this.Size = new System.Drawing.Size(616, 446);
         this.ResumeLayout(false);
      }

      #endregion

      private System.Windows.Forms.Label labelTitle;
      private System.Windows.Forms.Label labelInfo;
      private System.Windows.Forms.CheckBox checkBoxRestart;
   }
}

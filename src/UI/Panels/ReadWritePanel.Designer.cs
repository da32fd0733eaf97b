namespace LANRONIX.UI.Panels
{
   internal partial class ReadWritePanel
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
         this.radioButtonRead = new System.Windows.Forms.RadioButton();
         this.labelRead = new System.Windows.Forms.Label();
         this.radioButtonWrite = new System.Windows.Forms.RadioButton();
         this.labelWrite = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // labelTitle
         // 
         this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
         this.labelTitle.Location = new System.Drawing.Point(16, 16);
         this.labelTitle.Name = "labelTitle";
         this.labelTitle.Size = new System.Drawing.Size(584, 20);
         this.labelTitle.Text = LANRONIX.Resources.Localization.ModeStepTitle;
         // 
         // labelInfo
         // 
         this.labelInfo.Location = new System.Drawing.Point(16, 48);
         this.labelInfo.Name = "labelInfo";
         this.labelInfo.Size = new System.Drawing.Size(584, 32);
         this.labelInfo.Text = "Do you want to read the settings of the inverter or change them?";
         // 
         // radioButtonRead
         // 
         this.radioButtonRead.Location = new System.Drawing.Point(16, 96);
         this.radioButtonRead.Name = "radioButtonRead";
         this.radioButtonRead.Size = new System.Drawing.Size(584, 24);
         this.radioButtonRead.TabIndex = 0;
         this.radioButtonRead.Text = "Read only";
         this.radioButtonRead.CheckedChanged += new System.EventHandler(this.RadioButtonReadCheckedChanged);
         // 
         // labelRead
         // 
         this.labelRead.Location = new System.Drawing.Point(36, 122);
         this.labelRead.Name = "labelRead";
         this.labelRead.Size = new System.Drawing.Size(564, 32);
         this.labelRead.Text = "Reads the settings and creates a protocol, or runs the grid protection self-test. No password is needed.";
         // 
         // radioButtonWrite
         // 
         this.radioButtonWrite.Checked = true;
         this.radioButtonWrite.Location = new System.Drawing.Point(16, 168);
         this.radioButtonWrite.Name = "radioButtonWrite";
         this.radioButtonWrite.Size = new System.Drawing.Size(584, 24);
         this.radioButtonWrite.TabIndex = 1;
         this.radioButtonWrite.TabStop = true;
         this.radioButtonWrite.Text = "Write";
         // 
         // labelWrite
         // 
         this.labelWrite.Location = new System.Drawing.Point(36, 194);
         this.labelWrite.Name = "labelWrite";
         this.labelWrite.Size = new System.Drawing.Size(564, 32);
         this.labelWrite.Text = "Changes the settings of the inverter. The device password is needed.";
         // 
         // ReadWritePanel
         // 
         this.Controls.Add(this.labelTitle);
         this.Controls.Add(this.labelInfo);
         this.Controls.Add(this.radioButtonRead);
         this.Controls.Add(this.labelRead);
         this.Controls.Add(this.radioButtonWrite);
         this.Controls.Add(this.labelWrite);
         this.Name = "ReadWritePanel";
         this.Size = new System.Drawing.Size(616, 446);
         this.ResumeLayout(false);
      }

      #endregion

      private System.Windows.Forms.Label labelTitle;
      private System.Windows.Forms.Label labelInfo;
      private System.Windows.Forms.RadioButton radioButtonRead;
      private System.Windows.Forms.Label labelRead;
      private System.Windows.Forms.RadioButton radioButtonWrite;
      private System.Windows.Forms.Label labelWrite;
   }
}

namespace LANRONIX.UI.Panels
{
   internal partial class DisclaimerPanel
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
         this.textBoxDisclaimer = new System.Windows.Forms.TextBox();
         this.checkBoxAccept = new System.Windows.Forms.CheckBox();
         this.SuspendLayout();
         // 
         // labelTitle
         // 
         this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
         this.labelTitle.Location = new System.Drawing.Point(16, 16);
         this.labelTitle.Name = "labelTitle";
         this.labelTitle.Size = new System.Drawing.Size(584, 20);
         this.labelTitle.Text = LANRONIX.Resources.Localization.DisclaimerStepTitle;
         // 
         // textBoxDisclaimer
         // 
         this.textBoxDisclaimer.Location = new System.Drawing.Point(16, 48);
         this.textBoxDisclaimer.Multiline = true;
         this.textBoxDisclaimer.Name = "textBoxDisclaimer";
         this.textBoxDisclaimer.ReadOnly = true;
         this.textBoxDisclaimer.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
         this.textBoxDisclaimer.Size = new System.Drawing.Size(584, 240);
         this.textBoxDisclaimer.TabIndex = 0;
         this.textBoxDisclaimer.TabStop = false;
         this.textBoxDisclaimer.Text = "This program changes the grid protection and power control settings of the inverter.\r\n\r\n" +
            "Wrong settings may endanger persons and equipment, disturb the grid and breach the requirements of the grid operator. " +
            "Only a qualified electrician authorised by the grid operator may change these settings, and only to the values the grid operator requires.\r\n\r\n" +
            "Every change is recorded in a protocol. Keep the protocol with the documents of the installation.\r\n\r\n" +
            "The manufacturer accepts no liability for damage caused by wrong settings.";
         // 
         // checkBoxAccept
         // 
         this.checkBoxAccept.Location = new System.Drawing.Point(16, 304);
         this.checkBoxAccept.Name = "checkBoxAccept";
         this.checkBoxAccept.Size = new System.Drawing.Size(584, 40);
         this.checkBoxAccept.TabIndex = 1;
         this.checkBoxAccept.Text = LANRONIX.Resources.Localization.DisclaimerPanelAck;
         this.checkBoxAccept.CheckedChanged += new System.EventHandler(this.CheckBoxAcceptCheckedChanged);
         // 
         // DisclaimerPanel
         // 
         this.Controls.Add(this.labelTitle);
         this.Controls.Add(this.textBoxDisclaimer);
         this.Controls.Add(this.checkBoxAccept);
         this.Name = "DisclaimerPanel";
         this.Size = new System.Drawing.Size(616, 446);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

      private System.Windows.Forms.Label labelTitle;
      private System.Windows.Forms.TextBox textBoxDisclaimer;
      private System.Windows.Forms.CheckBox checkBoxAccept;
   }
}

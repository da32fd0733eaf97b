namespace LANRONIX.UI.Panels
{
   internal partial class GipSelfTestPanel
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
         this.SuspendLayout();
#if WPF
         this.elementHost = new System.Windows.Forms.Integration.ElementHost();
         // 
         // elementHost
         // 
         this.elementHost.Location = new System.Drawing.Point(8, 8);
         this.elementHost.Name = "elementHost";
         this.elementHost.Size = new System.Drawing.Size(600, 392);
         this.elementHost.TabIndex = 0;
         this.Controls.Add(this.elementHost);
#endif
         // 
         // GipSelfTestPanel
         // 
         this.Name = "GipSelfTestPanel";
         this.Size = new System.Drawing.Size(616, 446);
         this.ResumeLayout(false);
      }

      #endregion
#if WPF

      private System.Windows.Forms.Integration.ElementHost elementHost;
#endif
   }
}

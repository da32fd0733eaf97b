#pragma warning disable 1591

namespace LANRONIX.UI.Panels
{
    partial class ProtocolPanel
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// Alle verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProtocolPanel));
            this.label1 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.buttonProtocolShow = new System.Windows.Forms.Button();
            this.buttonProtocolPrint = new System.Windows.Forms.Button();
            this.buttonProtocolSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // buttonProtocolShow
            // 
            resources.ApplyResources(this.buttonProtocolShow, "buttonProtocolShow");
            this.buttonProtocolShow.Image = global::LANRONIX.Properties.Resources.PrintPreview;
            this.buttonProtocolShow.Name = "buttonProtocolShow";
            this.buttonProtocolShow.Click += new System.EventHandler(this.ButtonProtocolShowClick);
            // 
            // buttonProtocolPrint
            // 
            resources.ApplyResources(this.buttonProtocolPrint, "buttonProtocolPrint");
            this.buttonProtocolPrint.Image = global::LANRONIX.Properties.Resources.Print;
            this.buttonProtocolPrint.Name = "buttonProtocolPrint";
            this.buttonProtocolPrint.Click += new System.EventHandler(this.ButtonProtocolPrintClick);
            // 
            // buttonProtocolSave
            // 
            resources.ApplyResources(this.buttonProtocolSave, "buttonProtocolSave");
            this.buttonProtocolSave.Image = global::LANRONIX.Properties.Resources.Save;
            this.buttonProtocolSave.Name = "buttonProtocolSave";
            this.buttonProtocolSave.Click += new System.EventHandler(this.ButtonProtocolSaveClick);
            // 
            // ProtocolPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonProtocolShow);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.buttonProtocolPrint);
            this.Controls.Add(this.buttonProtocolSave);
            this.Name = "ProtocolPanel";
            this.ResumeLayout(false);

        }
        #endregion

        protected internal System.Windows.Forms.Label label1;
        protected internal System.Windows.Forms.Label label12;
        protected internal System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button buttonProtocolShow;
        private System.Windows.Forms.Button buttonProtocolPrint;
        private System.Windows.Forms.Button buttonProtocolSave;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.PrintDialog printDialog;
        protected internal System.Windows.Forms.Label label2;
    }
}

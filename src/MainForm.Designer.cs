using System;
using System.Windows.Forms;

namespace LANRONIX
{
    partial class MainForm
    {
        private Panel panelRight;
        private Button buttonNext;
        private Button buttonCancel;
        private Button buttonBack;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private PictureBox pictureBoxCompany;
        private Panel panelFrame;

        /// <summary>
        ///    Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///    Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">Gibt an, ob verwaltete Ressourcen gelöscht werden sollen.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        ///    Erforderliche Methode für die Designerunterstützung. Der
        ///    Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panelRight = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxCompany = new System.Windows.Forms.PictureBox();
            this.panelFrame = new System.Windows.Forms.Panel();
            this.panelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompany)).BeginInit();
            this.SuspendLayout();
            // 
            // panelRight
            // 
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.BackColor = System.Drawing.SystemColors.Control;
            this.panelRight.Controls.Add(this.buttonCancel);
            this.panelRight.Controls.Add(this.buttonNext);
            this.panelRight.Controls.Add(this.buttonBack);
            this.panelRight.Name = "panelRight";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(ButtonCancelClick);
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Click += new System.EventHandler(ButtonNextClick);
            // 
            // buttonBack
            // 
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Click += new System.EventHandler(ButtonBackClick);
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Image = global::LANRONIX.Properties.Resources.LogoEvravanSolarElectricSmartConnections;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            this.pictureBox1.Image = global::LANRONIX.Properties.Resources.LogoEvravanSolarElectric;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            resources.ApplyResources(this.pictureBoxCompany, "pictureBoxCompany");
            this.pictureBoxCompany.Image = global::LANRONIX.Properties.Resources.LogoEvravan;
            this.pictureBoxCompany.Name = "pictureBoxCompany";
            this.pictureBoxCompany.TabStop = false;
            // 
            // panelFrame
            // 
            resources.ApplyResources(this.panelFrame, "panelFrame");
            this.panelFrame.BackColor = System.Drawing.SystemColors.Control;
            this.panelFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFrame.Name = "panelFrame";
            // 
            // MainForm
            // 
            this.AcceptButton = this.buttonNext;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.pictureBoxCompany);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelFrame);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(MainFormClosing);
            this.panelRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompany)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Small fixed-size dialog with a drop-down of preset names above an OK button. The list starts on
 * its third entry. Clicking OK or pressing Enter sets DialogResult to OK, which closes the dialog
 * when it is shown modally.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANRONIX.UI.Dialogs
{
    internal class DemoSelectionForm : Form
    {
        private IContainer components;
        private Button buttonOk;
        private ComboBox comboBoxPreset;
        private TableLayoutPanel tableLayoutPanel;

        public DemoSelectionForm()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which adds the seven items; index 2 selects the
            // third one.
            comboBoxPreset.SelectedIndex = 2;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Only the OK result is set here; closing any other way leaves the default result.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOk = new System.Windows.Forms.Button();
            this.comboBoxPreset = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOk.Location = new System.Drawing.Point(3, 30);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(267, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // comboBoxPreset
            // 
            this.comboBoxPreset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPreset.FormattingEnabled = true;
            this.comboBoxPreset.Items.AddRange(new object[] {
            "Germany",
            "Germany (Low-Voltage)",
            "Germany (Low-Voltage, new Gen.)",
            "Germany (Medium-Voltage)",
            "Spain (RD1699)",
            "Italy (CEI 0-21, new Gen.)",
            "Other Countries"});
            this.comboBoxPreset.Location = new System.Drawing.Point(3, 3);
            this.comboBoxPreset.Name = "comboBoxPreset";
            this.comboBoxPreset.Size = new System.Drawing.Size(267, 21);
            this.comboBoxPreset.TabIndex = 1;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.comboBoxPreset, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonOk, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(273, 56);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // DemoSelectionForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(273, 56);
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DemoSelectionForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Demo-Selection";
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

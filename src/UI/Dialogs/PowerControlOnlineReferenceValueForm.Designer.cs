namespace LANRONIX.UI.Dialogs
{
	partial class PowerControlOnlineReferenceValueForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.checkBoxEnable = new System.Windows.Forms.CheckBox();
			this.labelHint = new System.Windows.Forms.Label();
			this.labelInputs = new System.Windows.Forms.Label();
			this.labelActivePower = new System.Windows.Forms.Label();
			this.labelReactivePower = new System.Windows.Forms.Label();
			this.flowLayoutPanelEntries = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.flowLayoutPanelEntries.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBoxEnable
			// 
			this.checkBoxEnable.AutoSize = true;
			this.checkBoxEnable.Location = new System.Drawing.Point(12, 12);
			this.checkBoxEnable.Name = "checkBoxEnable";
			this.checkBoxEnable.Text = "Enable online control through the EVU inputs";
			this.checkBoxEnable.UseVisualStyleBackColor = true;
			this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.CheckBoxEnableCheckedChanged);
			// 
			// labelHint
			// 
			this.labelHint.AutoSize = true;
			this.labelHint.Location = new System.Drawing.Point(12, 36);
			this.labelHint.Name = "labelHint";
			this.labelHint.Text = "For each state of the four inputs (lit lamp = input set): active power and, when ticked, reactive power.";
			// 
			// labelInputs
			// 
			this.labelInputs.AutoSize = true;
			this.labelInputs.Location = new System.Drawing.Point(15, 58);
			this.labelInputs.Name = "labelInputs";
			this.labelInputs.Text = "Inputs 1-4";
			// 
			// labelActivePower
			// 
			this.labelActivePower.AutoSize = true;
			this.labelActivePower.Location = new System.Drawing.Point(96, 58);
			this.labelActivePower.Name = "labelActivePower";
			this.labelActivePower.Text = "P (%)";
			// 
			// labelReactivePower
			// 
			this.labelReactivePower.AutoSize = true;
			this.labelReactivePower.Location = new System.Drawing.Point(172, 58);
			this.labelReactivePower.Name = "labelReactivePower";
			this.labelReactivePower.Text = "Reactive power";
			// 
			// flowLayoutPanelEntries
			// 
			this.flowLayoutPanelEntries.AutoScroll = true;
			this.flowLayoutPanelEntries.Enabled = false;
			this.flowLayoutPanelEntries.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanelEntries.Location = new System.Drawing.Point(12, 76);
			this.flowLayoutPanelEntries.Name = "flowLayoutPanelEntries";
			this.flowLayoutPanelEntries.Size = new System.Drawing.Size(520, 420);
			this.flowLayoutPanelEntries.WrapContents = false;
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(376, 506);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.ButtonOkClick);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(457, 506);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// PowerControlOnlineReferenceValueForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(544, 541);
			this.Controls.Add(this.checkBoxEnable);
			this.Controls.Add(this.labelHint);
			this.Controls.Add(this.labelInputs);
			this.Controls.Add(this.labelActivePower);
			this.Controls.Add(this.labelReactivePower);
			this.Controls.Add(this.flowLayoutPanelEntries);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PowerControlOnlineReferenceValueForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Online active and reactive power (EVU)";
			this.flowLayoutPanelEntries.ResumeLayout(false);
			this.flowLayoutPanelEntries.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.CheckBox checkBoxEnable;
		private System.Windows.Forms.Label labelHint;
		private System.Windows.Forms.Label labelInputs;
		private System.Windows.Forms.Label labelActivePower;
		private System.Windows.Forms.Label labelReactivePower;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelEntries;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
	}
}

namespace LANRONIX.UI.Dialogs
{
	partial class PowerControlFallbackTimeoutStrategyForm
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
			this.labelTimeout = new System.Windows.Forms.Label();
			this.numericUpDownTimeout = new System.Windows.Forms.NumericUpDown();
			this.labelTimeoutUnit = new System.Windows.Forms.Label();
			this.labelStrategy = new System.Windows.Forms.Label();
			this.comboBoxStrategy = new System.Windows.Forms.ComboBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).BeginInit();
			this.SuspendLayout();
			// 
			// labelTimeout
			// 
			this.labelTimeout.AutoSize = true;
			this.labelTimeout.Location = new System.Drawing.Point(12, 16);
			this.labelTimeout.Name = "labelTimeout";
			this.labelTimeout.Text = "Fallback timeout:";
			// 
			// numericUpDownTimeout
			// 
			this.numericUpDownTimeout.Location = new System.Drawing.Point(130, 14);
			this.numericUpDownTimeout.Maximum = 3600m;
			this.numericUpDownTimeout.Name = "numericUpDownTimeout";
			this.numericUpDownTimeout.Size = new System.Drawing.Size(70, 20);
			// 
			// labelTimeoutUnit
			// 
			this.labelTimeoutUnit.AutoSize = true;
			this.labelTimeoutUnit.Location = new System.Drawing.Point(206, 16);
			this.labelTimeoutUnit.Name = "labelTimeoutUnit";
			this.labelTimeoutUnit.Text = "s";
			// 
			// labelStrategy
			// 
			this.labelStrategy.AutoSize = true;
			this.labelStrategy.Location = new System.Drawing.Point(12, 49);
			this.labelStrategy.Name = "labelStrategy";
			this.labelStrategy.Text = "After the timeout use:";
			// 
			// comboBoxStrategy
			// 
			this.comboBoxStrategy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStrategy.Location = new System.Drawing.Point(130, 46);
			this.comboBoxStrategy.Name = "comboBoxStrategy";
			this.comboBoxStrategy.Size = new System.Drawing.Size(150, 21);
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(124, 86);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(205, 86);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// PowerControlFallbackTimeoutStrategyForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(292, 121);
			this.Controls.Add(this.labelTimeout);
			this.Controls.Add(this.numericUpDownTimeout);
			this.Controls.Add(this.labelTimeoutUnit);
			this.Controls.Add(this.labelStrategy);
			this.Controls.Add(this.comboBoxStrategy);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PowerControlFallbackTimeoutStrategyForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Fallback strategy and timeout";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label labelTimeout;
		private System.Windows.Forms.NumericUpDown numericUpDownTimeout;
		private System.Windows.Forms.Label labelTimeoutUnit;
		private System.Windows.Forms.Label labelStrategy;
		private System.Windows.Forms.ComboBox comboBoxStrategy;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
	}
}

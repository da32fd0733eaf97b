namespace LANRONIX.UI.Panels
{
   internal partial class ConnectionPanel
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionPanel));
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.comboBoxSerialPort = new System.Windows.Forms.ComboBox();
         this.labelSerialInfo = new System.Windows.Forms.Label();
         this.comboBoxSerialBusAddress = new System.Windows.Forms.ComboBox();
         this.labelSerialPort = new System.Windows.Forms.Label();
         this.labelSerialBusAddress = new System.Windows.Forms.Label();
         this.radioButtonSerial = new System.Windows.Forms.RadioButton();
         this.radioButtonTcpIp = new System.Windows.Forms.RadioButton();
         this.labelTcpInfo = new System.Windows.Forms.Label();
         this.comboBoxBusAddress = new System.Windows.Forms.ComboBox();
         this.textBoxHostName = new System.Windows.Forms.TextBox();
         this.labelHostName = new System.Windows.Forms.Label();
         this.labelBusAddress = new System.Windows.Forms.Label();
         this.label12 = new System.Windows.Forms.Label();
         this.label11 = new System.Windows.Forms.Label();
         this.groupBox1.SuspendLayout();
         this.SuspendLayout();
         // 
         // groupBox1
         // 
         this.groupBox1.Controls.Add(this.comboBoxSerialPort);
         this.groupBox1.Controls.Add(this.labelSerialInfo);
         this.groupBox1.Controls.Add(this.comboBoxSerialBusAddress);
         this.groupBox1.Controls.Add(this.labelSerialPort);
         this.groupBox1.Controls.Add(this.labelSerialBusAddress);
         this.groupBox1.Controls.Add(this.radioButtonSerial);
         this.groupBox1.Controls.Add(this.radioButtonTcpIp);
         this.groupBox1.Controls.Add(this.labelTcpInfo);
         this.groupBox1.Controls.Add(this.comboBoxBusAddress);
         this.groupBox1.Controls.Add(this.textBoxHostName);
         this.groupBox1.Controls.Add(this.labelHostName);
         this.groupBox1.Controls.Add(this.labelBusAddress);
         this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
         resources.ApplyResources(this.groupBox1, "groupBox1");
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.TabStop = false;
         // 
         // comboBoxSerialPort
         // 
         this.comboBoxSerialPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.comboBoxSerialPort, "comboBoxSerialPort");
         this.comboBoxSerialPort.Name = "comboBoxSerialPort";
         this.comboBoxSerialPort.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSerialPortSelectedIndexChanged);
         // 
         // labelSerialInfo
         // 
         resources.ApplyResources(this.labelSerialInfo, "labelSerialInfo");
         this.labelSerialInfo.Name = "labelSerialInfo";
         // 
         // comboBoxSerialBusAddress
         // 
         this.comboBoxSerialBusAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.comboBoxSerialBusAddress, "comboBoxSerialBusAddress");
         this.comboBoxSerialBusAddress.Name = "comboBoxSerialBusAddress";
         this.comboBoxSerialBusAddress.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSerialBusAddressSelectedIndexChanged);
         // 
         // labelSerialPort
         // 
         resources.ApplyResources(this.labelSerialPort, "labelSerialPort");
         this.labelSerialPort.Name = "labelSerialPort";
         // 
         // labelSerialBusAddress
         // 
         resources.ApplyResources(this.labelSerialBusAddress, "labelSerialBusAddress");
         this.labelSerialBusAddress.Name = "labelSerialBusAddress";
         // 
         // radioButtonSerial
         // 
         resources.ApplyResources(this.radioButtonSerial, "radioButtonSerial");
         this.radioButtonSerial.Name = "radioButtonSerial";
         this.radioButtonSerial.CheckedChanged += new System.EventHandler(this.RadioButtonSerialCheckedChanged);
         // 
         // radioButtonTcpIp
         // 
         this.radioButtonTcpIp.Checked = true;
         resources.ApplyResources(this.radioButtonTcpIp, "radioButtonTcpIp");
         this.radioButtonTcpIp.Name = "radioButtonTcpIp";
         this.radioButtonTcpIp.TabStop = true;
         this.radioButtonTcpIp.CheckedChanged += new System.EventHandler(this.RadioButtonTcpIpCheckedChanged);
         // 
         // labelTcpInfo
         // 
         resources.ApplyResources(this.labelTcpInfo, "labelTcpInfo");
         this.labelTcpInfo.Name = "labelTcpInfo";
         // 
         // comboBoxBusAddress
         // 
         this.comboBoxBusAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.comboBoxBusAddress, "comboBoxBusAddress");
         this.comboBoxBusAddress.Name = "comboBoxBusAddress";
         this.comboBoxBusAddress.SelectedIndexChanged += new System.EventHandler(this.ComboBoxBusAddressSelectedIndexChanged);
         // 
         // textBoxHostName
         // 
         resources.ApplyResources(this.textBoxHostName, "textBoxHostName");
         this.textBoxHostName.Name = "textBoxHostName";
         this.textBoxHostName.TextChanged += new System.EventHandler(this.TextBoxHostNameTextChanged);
         // 
         // labelHostName
         // 
         resources.ApplyResources(this.labelHostName, "labelHostName");
         this.labelHostName.Name = "labelHostName";
         // 
         // labelBusAddress
         // 
         resources.ApplyResources(this.labelBusAddress, "labelBusAddress");
         this.labelBusAddress.Name = "labelBusAddress";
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
         // ConnectionPanel
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.groupBox1);
         this.Controls.Add(this.label12);
         this.Controls.Add(this.label11);
         this.Name = "ConnectionPanel";
         this.groupBox1.ResumeLayout(false);
         this.groupBox1.PerformLayout();
         this.ResumeLayout(false);
      }

      #endregion

      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.Label label12;
      private System.Windows.Forms.Label label11;
      private System.Windows.Forms.ComboBox comboBoxBusAddress;
      private System.Windows.Forms.TextBox textBoxHostName;
      private System.Windows.Forms.RadioButton radioButtonTcpIp;
      private System.Windows.Forms.RadioButton radioButtonSerial;
      private System.Windows.Forms.ComboBox comboBoxSerialBusAddress;
      private System.Windows.Forms.ComboBox comboBoxSerialPort;
      private System.Windows.Forms.Label labelSerialInfo;
      private System.Windows.Forms.Label labelSerialPort;
      private System.Windows.Forms.Label labelSerialBusAddress;
      private System.Windows.Forms.Label labelTcpInfo;
      private System.Windows.Forms.Label labelHostName;
      private System.Windows.Forms.Label labelBusAddress;
   }
}

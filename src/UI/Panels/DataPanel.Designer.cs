namespace LANRONIX.UI.Panels
{
   internal partial class DataPanel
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
         this.groupBoxDevice = new System.Windows.Forms.GroupBox();
         this.labelSerialNo = new System.Windows.Forms.Label();
         this.labelSerialNoValue = new System.Windows.Forms.Label();
         this.labelArticleNo = new System.Windows.Forms.Label();
         this.labelArticleNoValue = new System.Windows.Forms.Label();
         this.labelArticleNoText = new System.Windows.Forms.Label();
         this.labelArticleNoTextValue = new System.Windows.Forms.Label();
         this.labelProductName = new System.Windows.Forms.Label();
         this.labelProductNameValue = new System.Windows.Forms.Label();
         this.labelInverterName = new System.Windows.Forms.Label();
         this.labelInverterNameValue = new System.Windows.Forms.Label();
         this.groupBoxUtility = new System.Windows.Forms.GroupBox();
         this.labelUtilityCompany = new System.Windows.Forms.Label();
         this.textBoxUtilityCompany = new System.Windows.Forms.TextBox();
         this.labelUtilityContact = new System.Windows.Forms.Label();
         this.textBoxUtilityContact = new System.Windows.Forms.TextBox();
         this.labelUtilityAddress = new System.Windows.Forms.Label();
         this.textBoxUtilityAddress = new System.Windows.Forms.TextBox();
         this.labelUtilityPhone = new System.Windows.Forms.Label();
         this.textBoxUtilityPhone = new System.Windows.Forms.TextBox();
         this.labelUtilityFax = new System.Windows.Forms.Label();
         this.textBoxUtilityFax = new System.Windows.Forms.TextBox();
         this.groupBoxFitter = new System.Windows.Forms.GroupBox();
         this.labelFitterCompany = new System.Windows.Forms.Label();
         this.textBoxFitterCompany = new System.Windows.Forms.TextBox();
         this.labelFitterContact = new System.Windows.Forms.Label();
         this.textBoxFitterContact = new System.Windows.Forms.TextBox();
         this.labelFitterAddress = new System.Windows.Forms.Label();
         this.textBoxFitterAddress = new System.Windows.Forms.TextBox();
         this.labelFitterPhone = new System.Windows.Forms.Label();
         this.textBoxFitterPhone = new System.Windows.Forms.TextBox();
         this.labelFitterFax = new System.Windows.Forms.Label();
         this.textBoxFitterFax = new System.Windows.Forms.TextBox();
         this.groupBoxStation = new System.Windows.Forms.GroupBox();
         this.labelStationCompany = new System.Windows.Forms.Label();
         this.textBoxStationCompany = new System.Windows.Forms.TextBox();
         this.labelStationContact = new System.Windows.Forms.Label();
         this.textBoxStationContact = new System.Windows.Forms.TextBox();
         this.labelStationAddress = new System.Windows.Forms.Label();
         this.textBoxStationAddress = new System.Windows.Forms.TextBox();
         this.labelStationPhone = new System.Windows.Forms.Label();
         this.textBoxStationPhone = new System.Windows.Forms.TextBox();
         this.labelRequired = new System.Windows.Forms.Label();
         this.groupBoxDevice.SuspendLayout();
         this.groupBoxUtility.SuspendLayout();
         this.groupBoxFitter.SuspendLayout();
         this.groupBoxStation.SuspendLayout();
         this.SuspendLayout();
         // 
         // labelTitle
         // 
         this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
         this.labelTitle.Location = new System.Drawing.Point(16, 16);
         this.labelTitle.Name = "labelTitle";
         this.labelTitle.Size = new System.Drawing.Size(584, 20);
         this.labelTitle.Text = LANRONIX.Resources.Localization.DataStepTitle;
         // 
         // groupBoxDevice
         // 
         this.groupBoxDevice.Controls.Add(this.labelSerialNo);
         this.groupBoxDevice.Controls.Add(this.labelSerialNoValue);
         this.groupBoxDevice.Controls.Add(this.labelArticleNo);
         this.groupBoxDevice.Controls.Add(this.labelArticleNoValue);
         this.groupBoxDevice.Controls.Add(this.labelArticleNoText);
         this.groupBoxDevice.Controls.Add(this.labelArticleNoTextValue);
         this.groupBoxDevice.Controls.Add(this.labelProductName);
         this.groupBoxDevice.Controls.Add(this.labelProductNameValue);
         this.groupBoxDevice.Controls.Add(this.labelInverterName);
         this.groupBoxDevice.Controls.Add(this.labelInverterNameValue);
         this.groupBoxDevice.Location = new System.Drawing.Point(16, 48);
         this.groupBoxDevice.Name = "groupBoxDevice";
         this.groupBoxDevice.Size = new System.Drawing.Size(584, 88);
         this.groupBoxDevice.TabStop = false;
         this.groupBoxDevice.Text = "Inverter";
         // 
         // labelSerialNo
         // 
         this.labelSerialNo.Location = new System.Drawing.Point(8, 20);
         this.labelSerialNo.Name = "labelSerialNo";
         this.labelSerialNo.Size = new System.Drawing.Size(96, 18);
         this.labelSerialNo.Text = LANRONIX.Resources.Localization.ProtocolPanelSerialNo;
         // 
         // labelSerialNoValue
         // 
         this.labelSerialNoValue.Location = new System.Drawing.Point(104, 20);
         this.labelSerialNoValue.Name = "labelSerialNoValue";
         this.labelSerialNoValue.Size = new System.Drawing.Size(180, 18);
         // 
         // labelArticleNo
         // 
         this.labelArticleNo.Location = new System.Drawing.Point(8, 42);
         this.labelArticleNo.Name = "labelArticleNo";
         this.labelArticleNo.Size = new System.Drawing.Size(96, 18);
         this.labelArticleNo.Text = LANRONIX.Resources.Localization.ProtocolPanelArticleNo;
         // 
         // labelArticleNoValue
         // 
         this.labelArticleNoValue.Location = new System.Drawing.Point(104, 42);
         this.labelArticleNoValue.Name = "labelArticleNoValue";
         this.labelArticleNoValue.Size = new System.Drawing.Size(180, 18);
         // 
         // labelArticleNoText
         // 
         this.labelArticleNoText.Location = new System.Drawing.Point(8, 64);
         this.labelArticleNoText.Name = "labelArticleNoText";
         this.labelArticleNoText.Size = new System.Drawing.Size(96, 18);
         this.labelArticleNoText.Text = "Article text:";
         // 
         // labelArticleNoTextValue
         // 
         this.labelArticleNoTextValue.Location = new System.Drawing.Point(104, 64);
         this.labelArticleNoTextValue.Name = "labelArticleNoTextValue";
         this.labelArticleNoTextValue.Size = new System.Drawing.Size(180, 18);
         // 
         // labelProductName
         // 
         this.labelProductName.Location = new System.Drawing.Point(296, 20);
         this.labelProductName.Name = "labelProductName";
         this.labelProductName.Size = new System.Drawing.Size(96, 18);
         this.labelProductName.Text = "Product:";
         // 
         // labelProductNameValue
         // 
         this.labelProductNameValue.Location = new System.Drawing.Point(392, 20);
         this.labelProductNameValue.Name = "labelProductNameValue";
         this.labelProductNameValue.Size = new System.Drawing.Size(180, 18);
         // 
         // labelInverterName
         // 
         this.labelInverterName.Location = new System.Drawing.Point(296, 42);
         this.labelInverterName.Name = "labelInverterName";
         this.labelInverterName.Size = new System.Drawing.Size(96, 18);
         this.labelInverterName.Text = "Inverter name:";
         // 
         // labelInverterNameValue
         // 
         this.labelInverterNameValue.Location = new System.Drawing.Point(392, 42);
         this.labelInverterNameValue.Name = "labelInverterNameValue";
         this.labelInverterNameValue.Size = new System.Drawing.Size(180, 18);
         // 
         // groupBoxUtility
         // 
         this.groupBoxUtility.Controls.Add(this.labelUtilityCompany);
         this.groupBoxUtility.Controls.Add(this.textBoxUtilityCompany);
         this.groupBoxUtility.Controls.Add(this.labelUtilityContact);
         this.groupBoxUtility.Controls.Add(this.textBoxUtilityContact);
         this.groupBoxUtility.Controls.Add(this.labelUtilityAddress);
         this.groupBoxUtility.Controls.Add(this.textBoxUtilityAddress);
         this.groupBoxUtility.Controls.Add(this.labelUtilityPhone);
         this.groupBoxUtility.Controls.Add(this.textBoxUtilityPhone);
         this.groupBoxUtility.Controls.Add(this.labelUtilityFax);
         this.groupBoxUtility.Controls.Add(this.textBoxUtilityFax);
         this.groupBoxUtility.Location = new System.Drawing.Point(16, 144);
         this.groupBoxUtility.Name = "groupBoxUtility";
         this.groupBoxUtility.Size = new System.Drawing.Size(188, 228);
         this.groupBoxUtility.TabIndex = 0;
         this.groupBoxUtility.TabStop = false;
         this.groupBoxUtility.Text = "Grid operator";
         // 
         // labelUtilityCompany
         // 
         this.labelUtilityCompany.Location = new System.Drawing.Point(8, 18);
         this.labelUtilityCompany.Name = "labelUtilityCompany";
         this.labelUtilityCompany.Size = new System.Drawing.Size(172, 16);
         this.labelUtilityCompany.Text = "Company: *";
         // 
         // textBoxUtilityCompany
         // 
         this.textBoxUtilityCompany.Location = new System.Drawing.Point(8, 34);
         this.textBoxUtilityCompany.Name = "textBoxUtilityCompany";
         this.textBoxUtilityCompany.Size = new System.Drawing.Size(172, 20);
         this.textBoxUtilityCompany.TabIndex = 0;
         this.textBoxUtilityCompany.TextChanged += new System.EventHandler(this.TextBoxUtilityTextChanged);
         // 
         // labelUtilityContact
         // 
         this.labelUtilityContact.Location = new System.Drawing.Point(8, 58);
         this.labelUtilityContact.Name = "labelUtilityContact";
         this.labelUtilityContact.Size = new System.Drawing.Size(172, 16);
         this.labelUtilityContact.Text = "Contact:";
         // 
         // textBoxUtilityContact
         // 
         this.textBoxUtilityContact.Location = new System.Drawing.Point(8, 74);
         this.textBoxUtilityContact.Name = "textBoxUtilityContact";
         this.textBoxUtilityContact.Size = new System.Drawing.Size(172, 20);
         this.textBoxUtilityContact.TabIndex = 1;
         this.textBoxUtilityContact.TextChanged += new System.EventHandler(this.TextBoxUtilityTextChanged);
         // 
         // labelUtilityAddress
         // 
         this.labelUtilityAddress.Location = new System.Drawing.Point(8, 98);
         this.labelUtilityAddress.Name = "labelUtilityAddress";
         this.labelUtilityAddress.Size = new System.Drawing.Size(172, 16);
         this.labelUtilityAddress.Text = "Address:";
         // 
         // textBoxUtilityAddress
         // 
         this.textBoxUtilityAddress.Location = new System.Drawing.Point(8, 114);
         this.textBoxUtilityAddress.Name = "textBoxUtilityAddress";
         this.textBoxUtilityAddress.Size = new System.Drawing.Size(172, 20);
         this.textBoxUtilityAddress.TabIndex = 2;
         this.textBoxUtilityAddress.TextChanged += new System.EventHandler(this.TextBoxUtilityTextChanged);
         // 
         // labelUtilityPhone
         // 
         this.labelUtilityPhone.Location = new System.Drawing.Point(8, 138);
         this.labelUtilityPhone.Name = "labelUtilityPhone";
         this.labelUtilityPhone.Size = new System.Drawing.Size(172, 16);
         this.labelUtilityPhone.Text = LANRONIX.Resources.Localization.StructsAddressPhone;
         // 
         // textBoxUtilityPhone
         // 
         this.textBoxUtilityPhone.Location = new System.Drawing.Point(8, 154);
         this.textBoxUtilityPhone.Name = "textBoxUtilityPhone";
         this.textBoxUtilityPhone.Size = new System.Drawing.Size(172, 20);
         this.textBoxUtilityPhone.TabIndex = 3;
         this.textBoxUtilityPhone.TextChanged += new System.EventHandler(this.TextBoxUtilityTextChanged);
         // 
         // labelUtilityFax
         // 
         this.labelUtilityFax.Location = new System.Drawing.Point(8, 178);
         this.labelUtilityFax.Name = "labelUtilityFax";
         this.labelUtilityFax.Size = new System.Drawing.Size(172, 16);
         this.labelUtilityFax.Text = LANRONIX.Resources.Localization.StructsAddressFax;
         // 
         // textBoxUtilityFax
         // 
         this.textBoxUtilityFax.Location = new System.Drawing.Point(8, 194);
         this.textBoxUtilityFax.Name = "textBoxUtilityFax";
         this.textBoxUtilityFax.Size = new System.Drawing.Size(172, 20);
         this.textBoxUtilityFax.TabIndex = 4;
         this.textBoxUtilityFax.TextChanged += new System.EventHandler(this.TextBoxUtilityTextChanged);
         // 
         // groupBoxFitter
         // 
         this.groupBoxFitter.Controls.Add(this.labelFitterCompany);
         this.groupBoxFitter.Controls.Add(this.textBoxFitterCompany);
         this.groupBoxFitter.Controls.Add(this.labelFitterContact);
         this.groupBoxFitter.Controls.Add(this.textBoxFitterContact);
         this.groupBoxFitter.Controls.Add(this.labelFitterAddress);
         this.groupBoxFitter.Controls.Add(this.textBoxFitterAddress);
         this.groupBoxFitter.Controls.Add(this.labelFitterPhone);
         this.groupBoxFitter.Controls.Add(this.textBoxFitterPhone);
         this.groupBoxFitter.Controls.Add(this.labelFitterFax);
         this.groupBoxFitter.Controls.Add(this.textBoxFitterFax);
         this.groupBoxFitter.Location = new System.Drawing.Point(214, 144);
         this.groupBoxFitter.Name = "groupBoxFitter";
         this.groupBoxFitter.Size = new System.Drawing.Size(188, 228);
         this.groupBoxFitter.TabIndex = 1;
         this.groupBoxFitter.TabStop = false;
         this.groupBoxFitter.Text = "Installer";
         // 
         // labelFitterCompany
         // 
         this.labelFitterCompany.Location = new System.Drawing.Point(8, 18);
         this.labelFitterCompany.Name = "labelFitterCompany";
         this.labelFitterCompany.Size = new System.Drawing.Size(172, 16);
         this.labelFitterCompany.Text = "Company: *";
         // 
         // textBoxFitterCompany
         // 
         this.textBoxFitterCompany.Location = new System.Drawing.Point(8, 34);
         this.textBoxFitterCompany.Name = "textBoxFitterCompany";
         this.textBoxFitterCompany.Size = new System.Drawing.Size(172, 20);
         this.textBoxFitterCompany.TabIndex = 0;
         this.textBoxFitterCompany.TextChanged += new System.EventHandler(this.TextBoxFitterTextChanged);
         // 
         // labelFitterContact
         // 
         this.labelFitterContact.Location = new System.Drawing.Point(8, 58);
         this.labelFitterContact.Name = "labelFitterContact";
         this.labelFitterContact.Size = new System.Drawing.Size(172, 16);
         this.labelFitterContact.Text = "Contact:";
         // 
         // textBoxFitterContact
         // 
         this.textBoxFitterContact.Location = new System.Drawing.Point(8, 74);
         this.textBoxFitterContact.Name = "textBoxFitterContact";
         this.textBoxFitterContact.Size = new System.Drawing.Size(172, 20);
         this.textBoxFitterContact.TabIndex = 1;
         this.textBoxFitterContact.TextChanged += new System.EventHandler(this.TextBoxFitterTextChanged);
         // 
         // labelFitterAddress
         // 
         this.labelFitterAddress.Location = new System.Drawing.Point(8, 98);
         this.labelFitterAddress.Name = "labelFitterAddress";
         this.labelFitterAddress.Size = new System.Drawing.Size(172, 16);
         this.labelFitterAddress.Text = "Address:";
         // 
         // textBoxFitterAddress
         // 
         this.textBoxFitterAddress.Location = new System.Drawing.Point(8, 114);
         this.textBoxFitterAddress.Name = "textBoxFitterAddress";
         this.textBoxFitterAddress.Size = new System.Drawing.Size(172, 20);
         this.textBoxFitterAddress.TabIndex = 2;
         this.textBoxFitterAddress.TextChanged += new System.EventHandler(this.TextBoxFitterTextChanged);
         // 
         // labelFitterPhone
         // 
         this.labelFitterPhone.Location = new System.Drawing.Point(8, 138);
         this.labelFitterPhone.Name = "labelFitterPhone";
         this.labelFitterPhone.Size = new System.Drawing.Size(172, 16);
         this.labelFitterPhone.Text = LANRONIX.Resources.Localization.StructsAddressPhone;
         // 
         // textBoxFitterPhone
         // 
         this.textBoxFitterPhone.Location = new System.Drawing.Point(8, 154);
         this.textBoxFitterPhone.Name = "textBoxFitterPhone";
         this.textBoxFitterPhone.Size = new System.Drawing.Size(172, 20);
         this.textBoxFitterPhone.TabIndex = 3;
         this.textBoxFitterPhone.TextChanged += new System.EventHandler(this.TextBoxFitterTextChanged);
         // 
         // labelFitterFax
         // 
         this.labelFitterFax.Location = new System.Drawing.Point(8, 178);
         this.labelFitterFax.Name = "labelFitterFax";
         this.labelFitterFax.Size = new System.Drawing.Size(172, 16);
         this.labelFitterFax.Text = LANRONIX.Resources.Localization.StructsAddressFax;
         // 
         // textBoxFitterFax
         // 
         this.textBoxFitterFax.Location = new System.Drawing.Point(8, 194);
         this.textBoxFitterFax.Name = "textBoxFitterFax";
         this.textBoxFitterFax.Size = new System.Drawing.Size(172, 20);
         this.textBoxFitterFax.TabIndex = 4;
         this.textBoxFitterFax.TextChanged += new System.EventHandler(this.TextBoxFitterTextChanged);
         // 
         // groupBoxStation
         // 
         this.groupBoxStation.Controls.Add(this.labelStationCompany);
         this.groupBoxStation.Controls.Add(this.textBoxStationCompany);
         this.groupBoxStation.Controls.Add(this.labelStationContact);
         this.groupBoxStation.Controls.Add(this.textBoxStationContact);
         this.groupBoxStation.Controls.Add(this.labelStationAddress);
         this.groupBoxStation.Controls.Add(this.textBoxStationAddress);
         this.groupBoxStation.Controls.Add(this.labelStationPhone);
         this.groupBoxStation.Controls.Add(this.textBoxStationPhone);
         this.groupBoxStation.Location = new System.Drawing.Point(412, 144);
         this.groupBoxStation.Name = "groupBoxStation";
         this.groupBoxStation.Size = new System.Drawing.Size(188, 228);
         this.groupBoxStation.TabIndex = 2;
         this.groupBoxStation.TabStop = false;
         this.groupBoxStation.Text = "Plant";
         // 
         // labelStationCompany
         // 
         this.labelStationCompany.Location = new System.Drawing.Point(8, 18);
         this.labelStationCompany.Name = "labelStationCompany";
         this.labelStationCompany.Size = new System.Drawing.Size(172, 16);
         this.labelStationCompany.Text = "Company: *";
         // 
         // textBoxStationCompany
         // 
         this.textBoxStationCompany.Location = new System.Drawing.Point(8, 34);
         this.textBoxStationCompany.Name = "textBoxStationCompany";
         this.textBoxStationCompany.Size = new System.Drawing.Size(172, 20);
         this.textBoxStationCompany.TabIndex = 0;
         this.textBoxStationCompany.TextChanged += new System.EventHandler(this.TextBoxStationTextChanged);
         // 
         // labelStationContact
         // 
         this.labelStationContact.Location = new System.Drawing.Point(8, 58);
         this.labelStationContact.Name = "labelStationContact";
         this.labelStationContact.Size = new System.Drawing.Size(172, 16);
         this.labelStationContact.Text = "Contact:";
         // 
         // textBoxStationContact
         // 
         this.textBoxStationContact.Location = new System.Drawing.Point(8, 74);
         this.textBoxStationContact.Name = "textBoxStationContact";
         this.textBoxStationContact.Size = new System.Drawing.Size(172, 20);
         this.textBoxStationContact.TabIndex = 1;
         this.textBoxStationContact.TextChanged += new System.EventHandler(this.TextBoxStationTextChanged);
         // 
         // labelStationAddress
         // 
         this.labelStationAddress.Location = new System.Drawing.Point(8, 98);
         this.labelStationAddress.Name = "labelStationAddress";
         this.labelStationAddress.Size = new System.Drawing.Size(172, 16);
         this.labelStationAddress.Text = "Address:";
         // 
         // textBoxStationAddress
         // 
         this.textBoxStationAddress.Location = new System.Drawing.Point(8, 114);
         this.textBoxStationAddress.Name = "textBoxStationAddress";
         this.textBoxStationAddress.Size = new System.Drawing.Size(172, 20);
         this.textBoxStationAddress.TabIndex = 2;
         this.textBoxStationAddress.TextChanged += new System.EventHandler(this.TextBoxStationTextChanged);
         // 
         // labelStationPhone
         // 
         this.labelStationPhone.Location = new System.Drawing.Point(8, 138);
         this.labelStationPhone.Name = "labelStationPhone";
         this.labelStationPhone.Size = new System.Drawing.Size(172, 16);
         this.labelStationPhone.Text = LANRONIX.Resources.Localization.StructsAddressPhone;
         // 
         // textBoxStationPhone
         // 
         this.textBoxStationPhone.Location = new System.Drawing.Point(8, 154);
         this.textBoxStationPhone.Name = "textBoxStationPhone";
         this.textBoxStationPhone.Size = new System.Drawing.Size(172, 20);
         this.textBoxStationPhone.TabIndex = 3;
         this.textBoxStationPhone.TextChanged += new System.EventHandler(this.TextBoxStationTextChanged);
         // 
         // labelRequired
         // 
         this.labelRequired.Location = new System.Drawing.Point(16, 378);
         this.labelRequired.Name = "labelRequired";
         this.labelRequired.Size = new System.Drawing.Size(584, 18);
         this.labelRequired.Text = "* The company is needed in all three addresses.";
         // 
         // DataPanel
         // 
         this.Controls.Add(this.labelTitle);
         this.Controls.Add(this.groupBoxDevice);
         this.Controls.Add(this.groupBoxUtility);
         this.Controls.Add(this.groupBoxFitter);
         this.Controls.Add(this.groupBoxStation);
         this.Controls.Add(this.labelRequired);
         this.Name = "DataPanel";
         this.Size = new System.Drawing.Size(616, 446);
         this.groupBoxDevice.ResumeLayout(false);
         this.groupBoxDevice.PerformLayout();
         this.groupBoxUtility.ResumeLayout(false);
         this.groupBoxUtility.PerformLayout();
         this.groupBoxFitter.ResumeLayout(false);
         this.groupBoxFitter.PerformLayout();
         this.groupBoxStation.ResumeLayout(false);
         this.groupBoxStation.PerformLayout();
         this.ResumeLayout(false);
      }

      #endregion

      private System.Windows.Forms.Label labelTitle;
      private System.Windows.Forms.GroupBox groupBoxDevice;
      private System.Windows.Forms.Label labelSerialNo;
      private System.Windows.Forms.Label labelSerialNoValue;
      private System.Windows.Forms.Label labelArticleNo;
      private System.Windows.Forms.Label labelArticleNoValue;
      private System.Windows.Forms.Label labelArticleNoText;
      private System.Windows.Forms.Label labelArticleNoTextValue;
      private System.Windows.Forms.Label labelProductName;
      private System.Windows.Forms.Label labelProductNameValue;
      private System.Windows.Forms.Label labelInverterName;
      private System.Windows.Forms.Label labelInverterNameValue;
      private System.Windows.Forms.GroupBox groupBoxUtility;
      private System.Windows.Forms.Label labelUtilityCompany;
      private System.Windows.Forms.TextBox textBoxUtilityCompany;
      private System.Windows.Forms.Label labelUtilityContact;
      private System.Windows.Forms.TextBox textBoxUtilityContact;
      private System.Windows.Forms.Label labelUtilityAddress;
      private System.Windows.Forms.TextBox textBoxUtilityAddress;
      private System.Windows.Forms.Label labelUtilityPhone;
      private System.Windows.Forms.TextBox textBoxUtilityPhone;
      private System.Windows.Forms.Label labelUtilityFax;
      private System.Windows.Forms.TextBox textBoxUtilityFax;
      private System.Windows.Forms.GroupBox groupBoxFitter;
      private System.Windows.Forms.Label labelFitterCompany;
      private System.Windows.Forms.TextBox textBoxFitterCompany;
      private System.Windows.Forms.Label labelFitterContact;
      private System.Windows.Forms.TextBox textBoxFitterContact;
      private System.Windows.Forms.Label labelFitterAddress;
      private System.Windows.Forms.TextBox textBoxFitterAddress;
      private System.Windows.Forms.Label labelFitterPhone;
      private System.Windows.Forms.TextBox textBoxFitterPhone;
      private System.Windows.Forms.Label labelFitterFax;
      private System.Windows.Forms.TextBox textBoxFitterFax;
      private System.Windows.Forms.GroupBox groupBoxStation;
      private System.Windows.Forms.Label labelStationCompany;
      private System.Windows.Forms.TextBox textBoxStationCompany;
      private System.Windows.Forms.Label labelStationContact;
      private System.Windows.Forms.TextBox textBoxStationContact;
      private System.Windows.Forms.Label labelStationAddress;
      private System.Windows.Forms.TextBox textBoxStationAddress;
      private System.Windows.Forms.Label labelStationPhone;
      private System.Windows.Forms.TextBox textBoxStationPhone;
      private System.Windows.Forms.Label labelRequired;
   }
}

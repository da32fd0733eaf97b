/*
 * Shows the device data of the data step and edits its three addresses: utility, fitter and
 * station. The constructor subscribes to the step's Enter event. Each Enter fills the labels and
 * text boxes from the step, then runs the three handlers once. Each handler reads an address from
 * the step, overwrites its fields from the text boxes and assigns the whole address back to the
 * step.
 */
using System;
using System.Globalization;
using LANRONIX.Wizard;
using LANRONIX.Wizard.Steps;

namespace LANRONIX.UI.Panels
{
   internal partial class DataPanel : WizardPanel
   {
      private readonly DataStep _step;

      /// <summary>
      /// Nothing is shown yet after InitializeComponent; the labels and boxes get their values on
      /// every Enter of the step, not here.
      /// </summary>
      public DataPanel(DataStep step)
      {
         InitializeComponent();

         _step = step;
         _step.Enter += StepEnter;
      }

      /// <summary>
      /// The device data is read in the connection step, after this panel was built.
      /// </summary>
      private void StepEnter(object sender, EventArgs e)
      {
         // The serial number is converted with the current culture, while the article number is
         // formatted with the invariant culture.
         labelSerialNoValue.Text = Convert.ToString(_step.SerialNo, CultureInfo.CurrentCulture);
         labelArticleNoValue.Text = _step.ArticleNo.ToString(CultureInfo.InvariantCulture);
         labelArticleNoTextValue.Text = _step.ArticleNoText;
         labelProductNameValue.Text = _step.ProductName;
         labelInverterNameValue.Text = _step.InverterName;

         // Copies taken first: every TextChanged below writes its whole address back.
         var utility = _step.AddressUtility;
         var fitter = _step.AddressFitter;
         var station = _step.AddressStation;

         // Setting a box can run the utility handler, which stores the boxes not filled yet: after
         // Company is set, the step holds the Contact box's old text, while utility.Contact still
         // holds the value the next line needs.
         textBoxUtilityCompany.Text = utility.Company;
         textBoxUtilityContact.Text = utility.Contact;
         textBoxUtilityAddress.Text = utility.Address;
         textBoxUtilityPhone.Text = utility.Phone;
         textBoxUtilityFax.Text = utility.Fax;

         textBoxFitterCompany.Text = fitter.Company;
         textBoxFitterContact.Text = fitter.Contact;
         textBoxFitterAddress.Text = fitter.Address;
         textBoxFitterPhone.Text = fitter.Phone;
         textBoxFitterFax.Text = fitter.Fax;

         textBoxStationCompany.Text = station.Company;
         textBoxStationContact.Text = station.Contact;
         textBoxStationAddress.Text = station.Address;
         textBoxStationPhone.Text = station.Phone;

         // Written back once more, so null fields become "" (ToString needs them) and the step
         // checks the company names.
         TextBoxUtilityTextChanged(this, EventArgs.Empty);
         TextBoxFitterTextChanged(this, EventArgs.Empty);
         TextBoxStationTextChanged(this, EventArgs.Empty);
      }

      /// <summary>
      /// Rebuilds the utility address from all five boxes, whichever box changed, and assigns it
      /// back so the new value reaches the step through its property setter.
      /// </summary>
      private void TextBoxUtilityTextChanged(object sender, EventArgs e)
      {
         var address = _step.AddressUtility;
         address.Company = textBoxUtilityCompany.Text;
         address.Contact = textBoxUtilityContact.Text;
         address.Address = textBoxUtilityAddress.Text;
         address.Phone = textBoxUtilityPhone.Text;
         address.Fax = textBoxUtilityFax.Text;
         _step.AddressUtility = address;
      }

      private void TextBoxFitterTextChanged(object sender, EventArgs e)
      {
         var address = _step.AddressFitter;
         address.Company = textBoxFitterCompany.Text;
         address.Contact = textBoxFitterContact.Text;
         address.Address = textBoxFitterAddress.Text;
         address.Phone = textBoxFitterPhone.Text;
         address.Fax = textBoxFitterFax.Text;
         _step.AddressFitter = address;
      }

      /// <summary>
      /// Works like the utility handler but sets only four fields, since there is no station fax
      /// box; any other field of the address keeps the value it had in the step.
      /// </summary>
      private void TextBoxStationTextChanged(object sender, EventArgs e)
      {
         var address = _step.AddressStation;
         address.Company = textBoxStationCompany.Text;
         address.Contact = textBoxStationContact.Text;
         address.Address = textBoxStationAddress.Text;
         address.Phone = textBoxStationPhone.Text;
         _step.AddressStation = address;
      }
   }
}

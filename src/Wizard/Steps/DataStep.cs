/*
 * Shows the product details read by the connection step and collects utility, fitter and station
 * addresses into WizardLogic.Data. Next is enabled only when all three addresses name a company,
 * and Validate copies the addresses into Settings. AllowNext starts false and changes only through
 * the address setters, which call Check.
 */
using LightCore;
using LANRONIX.UI.Panels;
using LANRONIX.Device;

namespace LANRONIX.Wizard.Steps
{
    internal class DataStep : WizardLogicStep
    {
        public DataStep(IContainer container, WizardLogic logic) : base(container, logic)
        {
            Panel = new DataPanel(this);

            AllowPrevious = true;
            AllowNext = false;
            AllowCancel = true;
        }

        public override bool Validate()
        {
            var settings = _container.Resolve<Settings>();
            // Validate never fails. The addresses are copied to Settings whenever the wizard moves
            // on from this step.
            settings.FitterAddress = WizardLogic.Data.AddressFitter;
            settings.UtilityAddress = WizardLogic.Data.AddressUtility;
            settings.StationAddress = WizardLogic.Data.AddressStation;

            return true;
        }

        /// <summary>
        /// Requires a non-empty Company in all three addresses. For example, filled utility and
        /// fitter addresses with an empty station company keep Next disabled.
        /// </summary>
        private void Check()
        {
            bool allow = true;

            if (string.IsNullOrEmpty(WizardLogic.Data.AddressUtility.Company))
                allow = false;
            if (string.IsNullOrEmpty(WizardLogic.Data.AddressFitter.Company))
                allow = false;
            if (string.IsNullOrEmpty(WizardLogic.Data.AddressStation.Company))
                allow = false;

            AllowNext = allow;
        }

        /// <summary>
        /// These read-only properties pass values straight through from WizardLogic.Data, as filled
        /// in by the connection step.
        /// </summary>
        public SerialNo SerialNo { get { return WizardLogic.Data.SerialNo; } }
        public uint ArticleNo { get { return WizardLogic.Data.ArticleNo; } }
        public string ProductName { get { return WizardLogic.Data.ProductName; } }
        public string ArticleNoText { get { return WizardLogic.Data.ArticleNoText; } }
        public string InverterName { get { return WizardLogic.Data.InverterName; } }


        /// <summary>
        /// Each address setter stores the value in Data and then calls Check, so Next follows the
        /// latest edit.
        /// </summary>
        public UtilityAddress AddressUtility
        {
            get { return WizardLogic.Data.AddressUtility; }
            set
            {
                WizardLogic.Data.AddressUtility = value;
                Check();
            }
        }


        public FitterAddress AddressFitter
        {
            get { return WizardLogic.Data.AddressFitter; }
            set
            {
                WizardLogic.Data.AddressFitter = value;
                Check();
            }
        }


        public StationAddress AddressStation
        {
            get { return WizardLogic.Data.AddressStation; }
            set
            {
                WizardLogic.Data.AddressStation = value;
                Check();
            }
        }
    }
}

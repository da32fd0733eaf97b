/*
 * MVVM Light view model base that exposes MvvmValidation results through IDataErrorInfo. Rules are
 * registered on Validator by subclasses, and errors are read through the adapter. Each rule-result
 * change raises PropertyChanged for the affected property, so WPF bindings re-query the indexer
 * and refresh their error display.
 */
namespace LANRONIX.Tools
{
    using System;
    using System.ComponentModel;
    using GalaSoft.MvvmLight;
    using MvvmValidation;

    internal class ValidatableViewModelBase : ViewModelBase, IValidatable, IDataErrorInfo
    {
        // Validate asynchronously as no asynchronous validation rules are defined:
        // http://mvvm-validation.softlion.com/index.php?id=5
        private DataErrorInfoAdapter DataErrorInfoAdapter { get; set; }

        /// <summary>
        /// Validator must exist before the adapter, which wraps it. The change handler is attached
        /// last, in OnCreated.
        /// </summary>
        public ValidatableViewModelBase()
        {
            Validator = new ValidationHelper();
            DataErrorInfoAdapter = new DataErrorInfoAdapter(Validator);
            OnCreated();
        }

        protected ValidationHelper Validator { get; private set; }

        public string this[string columnName]
        {
            // Returns the adapter's error text for the named property, as WPF requests it per
            // bound property.
            get { return DataErrorInfoAdapter[columnName]; }
        }

        public string Error
        {
            get { return DataErrorInfoAdapter.Error; }
        }

        // MARK: - Private methods

        private void OnCreated()
        {
            HookUpValidationNotification();
        }

        private void HookUpValidationNotification()
        {
            Validator.ResultChanged += (o, e) =>
            {
                // Only results targeting a non-empty property-name string raise PropertyChanged.
                // Rules with other targets, or with none, trigger no notification.
                string propertyName = (e.Target as string);
                if (!string.IsNullOrEmpty(propertyName))
                {
                    RaisePropertyChanged(propertyName);
                }
            };
        }

        void IValidatable.Validate(Action<ValidationResult> onCompleted)
        {
            // Runs every registered rule and passes the combined result to onCompleted.
            Validator.ValidateAllAsync(onCompleted);
        }
    }
}

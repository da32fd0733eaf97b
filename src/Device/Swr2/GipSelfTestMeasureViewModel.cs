using System;
using GalaSoft.MvvmLight;

namespace LANRONIX.Device.Swr2
{
    /// <summary>
    /// One measure of the self-test: the value of an external meter, entered by the user, beside
    /// the inverter's own value. Both start as NaN. ValueMin, ValueMax, ValueIncrement and
    /// ValueDecimalPlaces describe the entry of the external value.
    /// </summary>
    internal class GipSelfTestMeasureViewModel : ViewModelBase
    {
        float _externalValue;
        float _internalValue;

        public GipSelfTestMeasureViewModel(GipSelfTestMeasure measure, float externalValue, float internalValue)
        {
            Measure = measure;
            _externalValue = externalValue;
            _internalValue = internalValue;
        }

        public GipSelfTestMeasure Measure { get; private set; }

        public string Unit { get; set; }

        public float ValueMin { get; set; }

        public float ValueMax { get; set; }

        public decimal ValueIncrement { get; set; }

        public int ValueDecimalPlaces { get; set; }

        public float ExternalValue
        {
            get { return _externalValue; }
            set
            {
                _externalValue = value;
                RaisePropertyChanged(() => ExternalValue);
                RaisePropertyChanged(() => Tolerance);
            }
        }

        public float InternalValue
        {
            get { return _internalValue; }
            set
            {
                _internalValue = value;
                RaisePropertyChanged(() => InternalValue);
                RaisePropertyChanged(() => Tolerance);
            }
        }

        /// <summary>
        /// Deviation of the inverter's value from the external one, as a fraction of the external
        /// value: 230 V external and 231.15 V internal give 0.005. NaN while either is missing.
        /// </summary>
        public float Tolerance
        {
            get { return Math.Abs(InternalValue - ExternalValue) / ExternalValue; }
        }
    }
}

/*
 * Holds the settings of the Q(U) reactive-power mode as a plain property bag with no validation or
 * change notification. Each getter rounds its backing field to a fixed number of decimals while
 * the setter stores the raw value, so reads are rounded but nothing is lost on write. The
 * constructor marks the lock powers, normal voltages, cos φ limit, delays and deadbands as unset
 * with NaN and zeroes the Q normals and K factor; Voltage1, Voltage2, Q1 and Q2 keep their default
 * of 0.
 */
using System;
using LANRONIX.Device.Contracts;

namespace LANRONIX.Device.Contracts
{
    /// <summary>
    /// Clone comes from the base MemberwiseClone; since every field here is a value type, the copy
    /// shares no state with the original.
    /// </summary>
    internal class FixedReactivePowerQuCharacteristic : FixedReactivePower
    {
        private double _voltageNormal1;
        private double _voltageNormal2;

        private double _voltage1;
        private double _voltage2;

        private double _q1;
        private double _q2;

        private double _qNormal1;
        private double _qNormal2;

        private double _lockInPower;
        private double _lockOutPower;

        private double _minCosPhi;
        private double _delayTime;
        private double _delayReactionTime;
        private double _negativeDeadband;
        private double _positiveDeadband;

        private double _kFactor;
        public bool HoldOn { get; set; } = false;

        public FixedReactivePowerQuCharacteristic()
        {
            // Math.Round passes NaN through, so these settings read back as NaN until a value is
            // assigned.
            this.LockInPower = double.NaN;
            this.LockOutPower = double.NaN;
            this.VoltageNormal1 = double.NaN;
            this.VoltageNormal2 = double.NaN;
            this.MinCosPhi = double.NaN;
            this.DelayTime = double.NaN;
            this.DelayReactionTime = double.NaN;
            this.PositiveDeadband = double.NaN;
            this.NegativeDeadband = double.NaN;
            this.HoldOn = false;
            this.QNormal1 = 0;
            this.QNormal2 = 0;
            this.KFactor = 0;
        }

        public double VoltageNormal1
        {
            // Two decimals: a stored 1.054 reads back as 1.05.
            get => Math.Round(_voltageNormal1, 2);
            set => _voltageNormal1 = value;
        }

        public double VoltageNormal2
        {
            get => Math.Round(_voltageNormal2, 2);
            set => _voltageNormal2 = value;
        }

        public double Voltage1
        {
            get => Math.Round(_voltage1, 2);
            set => _voltage1 = value;
        }

        public double Voltage2
        {
            get => Math.Round(_voltage2, 2);
            set => _voltage2 = value;
        }

        public double Q1
        {
            // Reactive-power values keep four decimals, so a stored 0.12344 reads back as 0.1234.
            get => Math.Round(_q1, 4);
            set => _q1 = value;
        }

        public double Q2
        {
            get => Math.Round(_q2, 4);
            set => _q2 = value;
        }

        public double QNormal1
        {
            get => Math.Round(_qNormal1, 4);
            set => _qNormal1 = value;
        }

        public double QNormal2
        {
            get => Math.Round(_qNormal2, 4);
            set => _qNormal2 = value;
        }

        public double LockInPower
        {
            get => Math.Round(_lockInPower, 2);
            set => _lockInPower = value;
        }

        public double LockOutPower
        {
            get => Math.Round(_lockOutPower, 2);
            set => _lockOutPower = value;
        }

        public double MinCosPhi
        {
            get => Math.Round(_minCosPhi, 3);
            set => _minCosPhi = value;
        }

        public double DelayTime
        {
            // Both delays round to whole numbers: a stored 2.6 reads back as 3.
            get => Math.Round(_delayTime, 0);
            set => _delayTime = value;
        }

        public double DelayReactionTime
        {
            get => Math.Round(_delayReactionTime, 0);
            set => _delayReactionTime = value;
        }

        public double NegativeDeadband
        {
            get => Math.Round(_negativeDeadband, 2);
            set => _negativeDeadband = value;
        }

        public double PositiveDeadband
        {
            get => Math.Round(_positiveDeadband, 2);
            set => _positiveDeadband = value;
        }

        public double KFactor
        {
            // Only this factor and MinCosPhi keep three decimals.
            get => Math.Round(_kFactor, 3);
            set => _kFactor = value;
        }

        public override string ToString() => Resources.Localization.ReactivePowerControlModeQUCharacteristicTitle;

        /// <summary>
        /// The short label is fixed text, while ToString gives the localized title.
        /// </summary>
        public override string ToShortString() => "Q(U)";
    }
}

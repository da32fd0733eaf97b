using System;
using System.Collections.Generic;
using System.Linq;
using LANRONIX.Annotations;
using LANRONIX.Resources;
using LANRONIX.Tools;

namespace LANRONIX.Device.Contracts
{
    /// <summary>
    /// Base type for the reactive-power control modes. ToShortString gives the compact label and
    /// ToString the localized title.
    /// </summary>
    internal abstract class FixedReactivePower : ValidatableViewModelBase, ICloneable
    {
        public abstract string ToShortString();

        // Implement ICloneable
        public virtual object Clone() => MemberwiseClone();
    }

    internal class FixedReactivePowerNone : FixedReactivePower
    {
        public override string ToString() => Localization.NoReactivePower;

        public override string ToShortString() => "-";
    }

    internal class FixedReactivePowerCosPhi : FixedReactivePower
    {
        private double _deltaCosPhi;

        public double DeltaCosPhi
        {
            // Reads back rounded to 3 decimals, but the unrounded value is kept.
            get => Math.Round(_deltaCosPhi, 3);
            set => _deltaCosPhi = value;
        }

        public override string ToString() => Localization.ReactivePowerControlModeCosPhiTitle;

        public override string ToShortString() => "cos φ";
    }

    internal class FixedReactivePowerCosPhiPCharacteristic : FixedReactivePower
    {
        /// <summary>
        /// Create instance of this class with a preconfigured number of points.
        /// </summary>
        /// <param name="maxDeltaCosPhi"></param>
        /// <returns></returns>
        public static FixedReactivePowerCosPhiPCharacteristic CreateNoPoints(double maxDeltaCosPhi)
        {
            return new FixedReactivePowerCosPhiPCharacteristic(maxDeltaCosPhi);
        }

        /// <summary>
        /// Create instance of this class with a preconfigured number of points.
        /// </summary>
        /// <param name="maxDeltaCosPhi"></param>
        /// <returns></returns>
        public static FixedReactivePowerCosPhiPCharacteristic CreateTwoPoints(double maxDeltaCosPhi)
        {
            FixedReactivePowerCosPhiPCharacteristic retval = new FixedReactivePowerCosPhiPCharacteristic(maxDeltaCosPhi);

            retval.Points.Add(new PowerDeltaCosPhiPoint(retval) { Power = 0.0d, DeltaCosPhi = 0.0d });
            retval.Points.Add(new PowerDeltaCosPhiPoint(retval) { Power = 1.0d, DeltaCosPhi = 0.0d });

            return retval;
        }

        /// <summary>
        /// Create instance of this class with a preconfigured number of points.
        /// </summary>
        /// <param name="maxDeltaCosPhi"></param>
        /// <returns></returns>
        public static FixedReactivePowerCosPhiPCharacteristic CreateFourPoints(double maxDeltaCosPhi)
        {
            FixedReactivePowerCosPhiPCharacteristic retval = new FixedReactivePowerCosPhiPCharacteristic(maxDeltaCosPhi);

            retval.Points.Add(new PowerDeltaCosPhiPoint(retval) { Power = 0.0d, DeltaCosPhi = 0.0d });
            // All three leading points start at Power 0. They are not in Points yet when Power is
            // set, so CheckPower returns early and no neighbour clamping happens during creation.
            retval.Points.Add(new PowerDeltaCosPhiPoint(retval) { Power = 0.0d, DeltaCosPhi = 0.0d });
            retval.Points.Add(new PowerDeltaCosPhiPoint(retval) { Power = 0.0d, DeltaCosPhi = 0.0d });
            retval.Points.Add(new PowerDeltaCosPhiPoint(retval) { Power = 1.0d, DeltaCosPhi = 0.0d });

            return retval;
        }

        private double _lockInVoltage = double.NaN;
        private double _lockOutVoltage = double.NaN;
        private double _settlingTime;

        protected FixedReactivePowerCosPhiPCharacteristic(double maxDeltaCosPhi)
        {
            MaxDeltaCosPhi = maxDeltaCosPhi;
            Points = new System.Collections.ObjectModel.ObservableCollection<PowerDeltaCosPhiPoint>();
            // Only points added to the collection get a PropertyChanged handler. An edit to any of
            // them rebuilds the chart and signals a new Graph.
            Points.CollectionChanged += (senderObj, e) =>
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    foreach (PowerDeltaCosPhiPoint item in e.NewItems.Cast<PowerDeltaCosPhiPoint>())
                    {
                        item.PropertyChanged += (sendObj, ee) =>
                        {
#if WPF
                            UpdateGraph();
                            RaisePropertyChanged(() => Graph); /* this is a hack! */
#endif
                        };
                    }
                }
            };

            // A cos φ(P) curve must have exactly 2 or 4 points. Any other count is reported as a
            // validation error on Points.
            Validator.AddRule(() => Points,
                () => MvvmValidation.RuleResult.Assert(
                    Points.Count == 2 ||
                    Points.Count == 4, "only 2 or 4-point curves are allowed"));
        }

        public System.Collections.ObjectModel.ObservableCollection<PowerDeltaCosPhiPoint> Points { get; }

        public double MaxDeltaCosPhi { get; set; }

        public double LockInVoltage
        {
            get => Math.Round(_lockInVoltage, 2);
            set
            {
                _lockInVoltage = value;
                RaisePropertyChanged(() => LockInVoltage);
                Validator.Validate(() => LockInVoltage);
            }
        }

        public double LockOutVoltage
        {
            get => Math.Round(_lockOutVoltage, 2);
            set
            {
                _lockOutVoltage = value;
                RaisePropertyChanged(() => LockOutVoltage);
                Validator.Validate(() => LockOutVoltage);
            }
        }

        public double SettlingTime
        {
            get => Math.Round(_settlingTime, 2);
            set
            {
                _settlingTime = value;
                RaisePropertyChanged(() => SettlingTime);
                Validator.Validate(() => SettlingTime);
            }
        }

        [UsedImplicitly]
        public bool IsLockInOutVoltageEnabled
        {
            // Lock-in/out counts as enabled only while both voltages are numbers. Setting either
            // one to NaN turns it off.
            get => !double.IsNaN(_lockInVoltage) && !double.IsNaN(_lockOutVoltage);
            set
            {
                if (IsLockInOutVoltageEnabled == value) return;

                if (!value)
                {
                    _lockInVoltage = double.NaN;
                    _lockOutVoltage = double.NaN;
                }
                else
                {
                    _lockInVoltage = 1.05;
                    _lockOutVoltage = 0.95;
                }

                RaisePropertyChanged(() => LockInVoltage);
                RaisePropertyChanged(() => LockOutVoltage);
                RaisePropertyChanged(() => IsLockInOutVoltageEnabled);

                Validator.Validate(() => LockInVoltage);
                Validator.Validate(() => LockOutVoltage);
            }
        }

#if WPF
        /// <summary>
        /// Builds a new chart and host each time. When a main form exists, the build runs through
        /// Invoke on the form's thread; otherwise it runs inline.
        /// </summary>
        private void UpdateGraph()
        {
            Action action = () =>
            {
                _chart = ChartImageGenerator.CreatePowerControlFixedCosPhiPCharacteristicChartImageControl(MaxDeltaCosPhi, Points, false);

                _chartHost = new System.Windows.Forms.Integration.WindowsFormsHost { Child = _chart };
            };
            if (Program.MainForm != null) Program.MainForm.Invoke(action); else action();
        }

        private System.Windows.Forms.Integration.WindowsFormsHost _chartHost;
        private System.Windows.Forms.DataVisualization.Charting.Chart _chart;

        public System.Windows.Forms.Integration.WindowsFormsHost Graph
        {
            get
            {
                // Every read of Graph rebuilds the chart, so raising PropertyChanged for Graph
                // makes the binding fetch a freshly drawn host.
                UpdateGraph();
                return _chartHost;
            }
        }
#endif

        // Implement ICloneable
        public override object Clone()
        {
            // The initializer copies the rounded getter values, so the clone holds values rounded
            // to 2 decimals.
            var clone = new FixedReactivePowerCosPhiPCharacteristic(MaxDeltaCosPhi)
            {
                LockInVoltage = LockInVoltage,
                LockOutVoltage = LockOutVoltage,
                SettlingTime = SettlingTime
            };
            foreach (PowerDeltaCosPhiPoint p in Points)
            {
                // Points are deep-copied with the clone as their parent, so edits to the clone's
                // points never touch the original.
                clone.Points.Add(new PowerDeltaCosPhiPoint(clone) { Power = p.Power, DeltaCosPhi = p.DeltaCosPhi });
            }
            return clone;
        }

        public override string ToString() => Localization.ReactivePowerControlModeCosPhiPCharacteristicTitle;

        public override string ToShortString() => "cos φ (P)";
    }

    internal class FixedReactivePowerQ : FixedReactivePower
    {
        private double _q;

        public double Q
        {
            get => Math.Round(_q, 4);
            set => _q = value;
        }

        public override string ToString() => Localization.ReactivePowerControlModeQTitle;

        public override string ToShortString() => "Q";
    }

    internal class FixedReactivePowerQpCharacteristic : FixedReactivePower
    {
        private readonly double _maxDeltaCosPhi;
        // Maximum Reactive power value.
        public decimal MaxReactivePower => Math.Min(
                        (decimal)Math.Round(Const.ConvertMaxDeltaCosPhiToMaxRelativeReactivePower(_maxDeltaCosPhi), 4),
                        1.0m);

        public FixedReactivePowerQpCharacteristic(double maxDeltaCosPhi, IEnumerable<PowerQPoint> points)
        {
            // Points is assigned further down. These lambdas only read it once they are executed.
            AddPointCommand = new GalaSoft.MvvmLight.Command.RelayCommand(() =>
            {
                // set Power property of next to last to 0.99
                var nodes = new LinkedList<PowerQPoint>(Points);
                // Lowers the last point to 0.99 and, where needed, its predecessors by 0.01 steps.
                // The new point can then take 1.0 and powers still rise.
                LowerPowers(nodes.Last, 0.99m);
                Points.Add(new PowerQPoint(this) { Power = 1.0m, DeltaQ = 0.0m });
            }, () => Points.Count < 10);
            RemovePointCommand = new GalaSoft.MvvmLight.Command.RelayCommand<PowerQPoint>(p =>
            {
                Points.Remove(p);
            }, p => p != null && Points.Count > 2);

            _maxDeltaCosPhi = maxDeltaCosPhi;

            Points = new System.Collections.ObjectModel.ObservableCollection<PowerQPoint>();
            // Unlike the cos φ(P) curve, any collection change rebuilds the graph, including
            // removals. New points also rebuild it on property edits.
            Points.CollectionChanged += (senderObj, e) =>
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    foreach (PowerQPoint item in e.NewItems.Cast<PowerQPoint>())
                    {
                        item.PropertyChanged += (sendObj, ee) =>
                        {
#if WPF
                            UpdateGraph();
                            RaisePropertyChanged(() => Graph); /* this is a hack! */
#endif
                        };
                    }
                }
                // always update graph
#if WPF
                UpdateGraph();
                RaisePropertyChanged(() => Graph); /* this is a hack! */
#endif
            };

            // fill
            foreach (PowerQPoint pair in points)
            {
                // Points with a Power already present are skipped, so the first occurrence of each
                // power wins. The new point is not in Points while its Power is set, so only the
                // 0..1 clamp applies.
                if (Points.All(p => p.Power != pair.Power))
                {
                    Points.Add(new PowerQPoint(this) { Power = pair.Power, DeltaQ = pair.DeltaQ });
                }
            }

            // Requires at least 2 points and no two points with the same Power. The duplicate
            // check carries an empty message.
            Validator.AddRule(() => Points, () => MvvmValidation.RuleResult.Assert(
                Points.Count >= 2, "a curve needs 2 or more points")
                .Combine(MvvmValidation.RuleResult.Assert(!Points.GroupBy(p => p.Power).Any(p => p.Count() > 1), "")
                ));
        }

        internal static void LowerPowers(LinkedListNode<PowerQPoint> node, decimal targetValue)
        {
            // The previous point is lowered before this one. The Power setter clamps against the
            // previous point plus 0.01, so lowering this one first would clamp it back up.
            // Example: powers 0.98, 1.0 become 0.98, 0.99; powers 0.99, 1.0 become 0.98, 0.99.
            // The first point has no previous one, so the lowering ends there.
            if (node != null && node.Value.Power > targetValue)
            {
                LowerPowers(node.Previous, targetValue - 0.01m);
                node.Value.Power = targetValue;
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<PowerQPoint> Points { get; }

        private double _lockInPower = double.NaN;
        private double _lockOutPower = double.NaN;
        private double _settlingTime;

        public double LockInPower
        {
            get => Math.Round(_lockInPower, 2);
            set
            {
                _lockInPower = value;
                RaisePropertyChanged(() => LockInPower);
                Validator.Validate(() => LockInPower);
            }
        }

        public double LockOutPower
        {
            get => Math.Round(_lockOutPower, 2);
            set
            {
                _lockOutPower = value;
                RaisePropertyChanged(() => LockOutPower);
                Validator.Validate(() => LockOutPower);
            }
        }

        public double SettlingTime
        {
            get => Math.Round(_settlingTime, 2);
            set
            {
                _settlingTime = value;
                RaisePropertyChanged(() => SettlingTime);
                Validator.Validate(() => SettlingTime);
            }
        }

        [UsedImplicitly]
        public bool IsLockInOutPowerEnabled
        {
            // Same NaN convention as the voltage lock on the cos φ(P) curve. Enabling seeds 0.2
            // for lock-in and 0.05 for lock-out power.
            get => !double.IsNaN(_lockInPower) && !double.IsNaN(_lockOutPower);
            set
            {
                if (IsLockInOutPowerEnabled == value) return;

                if (!value)
                {
                    _lockInPower = double.NaN;
                    _lockOutPower = double.NaN;
                }
                else
                {
                    _lockInPower = 0.2;
                    _lockOutPower = 0.05;
                }

                RaisePropertyChanged(() => LockInPower);
                RaisePropertyChanged(() => LockOutPower);
                RaisePropertyChanged(() => IsLockInOutPowerEnabled);

                Validator.Validate(() => LockInPower);
                Validator.Validate(() => LockOutPower);
            }
        }

#if WPF
        private void UpdateGraph()
        {
            Action action = () =>
            {
                _chart = ChartImageGenerator.CreatePowerControlFixedQPCharacteristicChartImageControl((double)MaxReactivePower, Points, false);

                _chartHost = new System.Windows.Forms.Integration.WindowsFormsHost { Child = _chart };
            };
            if (Program.MainForm != null) Program.MainForm.Invoke(action); else action();
        }

        private System.Windows.Forms.Integration.WindowsFormsHost _chartHost;
        private System.Windows.Forms.DataVisualization.Charting.Chart _chart;

        public System.Windows.Forms.Integration.WindowsFormsHost Graph
        {
            get
            {
                UpdateGraph();
                return _chartHost;
            }
        }
#endif

        // Implement ICloneable
        public override object Clone() => new FixedReactivePowerQpCharacteristic(_maxDeltaCosPhi, Points)
        {
            LockInPower = LockInPower,
            LockOutPower = LockOutPower,
            SettlingTime = SettlingTime
        };

        public override string ToString() => Localization.ReactivePowerControlModeQPCharacteristicTitle;

        public override string ToShortString() => "Q(P)";

        public GalaSoft.MvvmLight.Command.RelayCommand<PowerQPoint> RemovePointCommand { get; private set; }

        public GalaSoft.MvvmLight.Command.RelayCommand AddPointCommand { get; private set; }
    }

    internal class PowerQPoint : ValidatableViewModelBase
    {
        private readonly FixedReactivePowerQpCharacteristic _parent;

        /// <summary>
        /// Without a parent, Power is not clamped against neighbours.
        /// </summary>
        public PowerQPoint() : this(null) { }

        public PowerQPoint(FixedReactivePowerQpCharacteristic parent)
        {
            _parent = parent;
        }

        private decimal _power;
        private decimal _q;
        private Excitement _excitement = Excitement.UnderExcited;

        public decimal Power
        {
            get => _power;
            set
            {
                _power = value;
                if (_parent != null)
                {
                    // Finds this point among the parent's points. If it is not in the collection
                    // yet, there are no neighbours and only the 0..1 range applies.
                    var nodes = new LinkedList<PowerQPoint>(_parent.Points);
                    var node = nodes.Find(this);
                    PowerQPoint previous = node?.Previous?.Value;
                    PowerQPoint next = node?.Next?.Value;

                    // Keeps powers strictly rising by at least 0.01. Example: with neighbours at
                    // 0.30 and 0.50, setting 0.60 gives 0.49 and setting 0.10 gives 0.31.
                    decimal lowerLimit = (previous != null) ? previous.Power + 0.01m : 0.00m;
                    decimal upperLimit = (next != null) ? next.Power - 0.01m : 1.00m;

                    if (_power < lowerLimit) _power = Math.Max(lowerLimit, 0.00m);
                    if (_power > upperLimit) _power = Math.Min(upperLimit, 1.00m);
                }

                RaisePropertyChanged(() => Power);
                Validator.Validate(() => Power);
            }
        }

        public decimal DeltaQ
        {
            // The sign carries the excitement: positive means over-excited and zero or negative
            // means under-excited. Example: setting −0.3 stores 0.3 under-excited and reads back
            // −0.3.
            get => Math.Round(_q * (Excitement == Excitement.OverExcited ? 1.0m : -1.0m), 3);
            set
            {
                // This setter raises no change notification and runs no validation.
                _q = Math.Abs(value);
                _excitement = value.CompareTo(0m) <= 0 ? Excitement.UnderExcited : Excitement.OverExcited;
            }
        }

        public decimal Q
        {
            get => Math.Round(_q, 3);
            set
            {
                // Reads the limit from the parent, so this setter needs a point that was created
                // with a parent.
                var maxReactivePower = _parent.MaxReactivePower;
                // Clamp values to [0, MaxReactivePower].
                if (value < 0)
                {
                    _q = 0;
                }
                else if (value > maxReactivePower)
                {
                    _q = maxReactivePower;
                }
                else
                {
                    _q = value;
                }
                RaisePropertyChanged(() => Q);
                RaisePropertyChanged(() => CosPhi);
                Validator.Validate(() => Q);
            }
        }

        public Excitement Excitement
        {
            get => _excitement;
            set
            {
                _excitement = value;
                RaisePropertyChanged(() => Excitement);
                Validator.Validate(() => Excitement);
            }
        }

        /// <summary>
        /// cos φ = cos(asin Q). Example: Q 0.6 gives 0.8.
        /// </summary>
        public decimal CosPhi => (decimal)Math.Cos(Math.Asin((double)Q));
    }

    internal class PowerDeltaCosPhiPoint : ValidatableViewModelBase
    {
        private readonly FixedReactivePowerCosPhiPCharacteristic _parent;

        private enum PointType { Other, NextToLast, Last }

        /// <summary>
        /// Guards against re-entry. Clamping sets Power or CosPhi again, and syncing neighbours
        /// calls back into this point.
        /// </summary>
        private bool _checkingPower;
        private bool _checkingCosPhi;

        public PowerDeltaCosPhiPoint()
        {
        }

        public PowerDeltaCosPhiPoint(FixedReactivePowerCosPhiPCharacteristic parent)
        {
            _parent = parent;
            // The limit is copied once from the parent. Later changes to the parent's
            // MaxDeltaCosPhi are not seen by existing points.
            _maxDeltaCosPhi = parent.MaxDeltaCosPhi;
        }

        private void CheckPower()
        {
            if (_parent == null) return; // Prevent crash

            var nodes = new LinkedList<PowerDeltaCosPhiPoint>(_parent.Points);
            var node = nodes.Find(this);

            if (node == null) return;   // Prevent crash

            if (_checkingPower) return; // Prevent infinite recursion

            _checkingPower = true;

            var prev = (node.Previous != null) ? node.Previous.Value : null;
            var next = (node.Next != null) ? node.Next.Value : null;

            // Only the last segment must have width. The next-to-last point stays at least 0.01
            // below the last, and the last stays at least 0.01 above its predecessor. Other points
            // may equal their neighbours, which gives vertical steps.
            var pointType = (node.Next == null) ? PointType.Last : (node.Next.Next == null) ? PointType.NextToLast : PointType.Other;

            double min = 0.0;
            double max = 1.0;

            switch (pointType)
            {
                case PointType.Other:
                    min = (prev != null) ? prev.Power : 0.00;
                    max = (next != null) ? next.Power : 1.00;
                    break;
                case PointType.NextToLast:
                    min = (prev != null) ? prev.Power : 0.00;
                    max = (next != null) ? next.Power - 0.01 : 1.00;
                    break;
                case PointType.Last:
                    min = (prev != null) ? prev.Power + 0.01 : 0.00;
                    max = (next != null) ? next.Power - 0.01 : 1.00;
                    break;
            }

            if (Power < min) Power = min;
            if (Power > max) Power = max;

            CheckCosPhi(); // no endless recursion!

            _checkingPower = false;
        }

        private void CheckCosPhi()
        {
            if (_parent == null) return; // Prevent crash

            var nodes = new LinkedList<PowerDeltaCosPhiPoint>(_parent.Points);
            var node = nodes.Find(this);

            if (node == null) return;   // Prevent crash

            if (_checkingCosPhi) return; // Prevent infinite recursion

            _checkingCosPhi = true;

            var prev = (node.Previous != null) ? node.Previous.Value : null;
            var next = (node.Next != null) ? node.Next.Value : null;

            // The allowed cos φ range is 1 − max Δ up to 1. Example: max Δ 0.05 gives 0.95..1.0.
            var min = 1.0 - _maxDeltaCosPhi;

            if (CosPhi < min) CosPhi = min;
            if (CosPhi > 1.0) CosPhi = 1.0;

            // Get along with Previous node
            if (prev != null)
            {
                // Points that share a Power are kept at the same cos φ and excitement. This
                // point's guard flag stops the neighbour's sync from writing back.
                if (prev.Power == node.Value.Power)
                {
                    prev.CosPhi = node.Value.CosPhi;
                    prev.Excitement = node.Value.Excitement;
                }
            }

            // Get along with Next node
            if (next != null)
            {
                if (next.Power == node.Value.Power)
                {
                    next.CosPhi = node.Value.CosPhi;
                    next.Excitement = node.Value.Excitement;
                }
            }

            _checkingCosPhi = false;
        }

        private double _power;
        private double _cosPhi = 1.0;
        private Excitement _excitement = Excitement.UnderExcited;
        /// <summary>
        /// Used only by the parameterless constructor. A parent overrides it.
        /// </summary>
        private readonly double _maxDeltaCosPhi = 0.05;

        public double Power
        {
            get => _power;
            set
            {
                _power = value;

                CheckPower();

                RaisePropertyChanged(() => Power);
                Validator.Validate(() => Power);
            }
        }

        public double DeltaCosPhi
        {
            get => Math.Round((1.0 - _cosPhi) * (Excitement == Excitement.OverExcited ? 1.00 : -1.00), 3);
            set
            {
                // Same sign convention as DeltaQ. Example: −0.05 stores cos φ 0.95 under-excited.
                // This setter skips CheckCosPhi, notifications and validation.
                _cosPhi = 1.0 - Math.Abs(value);
                _excitement = value.CompareTo(0.0) <= 0 ? Excitement.UnderExcited : Excitement.OverExcited;
            }
        }

        public double CosPhi
        {
            get => Math.Round(_cosPhi, 3);
            set
            {
                _cosPhi = value;

                CheckCosPhi();

                RaisePropertyChanged(() => CosPhi);
                Validator.Validate(() => CosPhi);
            }
        }

        public Excitement Excitement
        {
            get => _excitement;
            set
            {
                _excitement = value;

                CheckCosPhi();

                RaisePropertyChanged(() => Excitement);
                Validator.Validate(() => Excitement);
            }
        }
    }
}

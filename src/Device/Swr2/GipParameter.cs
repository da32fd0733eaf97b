/*
 * Wraps the raw protection record (Target, Data1, Data2) in validatable view models whose
 * properties read it and replace it. FromRaw picks a subclass by Target and takes its bounds from
 * a GipRanges reading: max/min voltage and frequency limits become GipParameterLimitAndTime,
 * 10-minute and Pre* limits become GipParameterLimit, and Pre* wait times become GipParameterTime.
 * Any other target stays a plain GipParameter with no validation rules. Setters never edit Raw in
 * place; they build a new record, raise PropertyChanged and revalidate. The implicit conversion
 * hands the current record back, and GetChangeableTargets chooses which targets are offered for
 * editing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq.Expressions;
using LANRONIX.Tools;

namespace LANRONIX.Device.Swr2
{
    /// <summary>
    /// Base view model holding the record and IsEnabled, ordered by Target. Its constructor is
    /// protected, so it is built directly only by FromRaw, for targets it does not recognize, and
    /// by Clone.
    /// </summary>
    [DebuggerDisplay("Target:{Target} Data1:{Raw.Data1} Data2:{Raw.Data2}")]
    internal class GipParameter : ValidatableViewModelBase, ICloneable, IComparable<GipParameter>
    {
        /// <summary>
        /// Starts true for every new instance, clones included, because no Clone copies it.
        /// </summary>
        bool _isEnabled = true;

        protected GipParameter(GipRawParameter raw)
        {
            Raw = raw;
        }

        /// <summary>
        /// Every setter in this hierarchy assigns a freshly built record instead of changing the
        /// current one, so an instance that got the same record through Clone does not see later
        /// edits.
        /// </summary>
        protected GipRawParameter Raw { get; set; }

        public GipTarget Target
        {
            get { return Raw.Target; }
            // Keeps both data values but raises no PropertyChanged, runs no validation and keeps
            // the subclass, so the bounds FromRaw chose for the old target stay in force.
            set { Raw = new GipRawParameter { Target = value, Data1 = Raw.Data1, Data2 = Raw.Data2 }; }
        }

        GipRawParameter ToRaw()
        {
            return Raw;
        }

        /// <summary>
        /// Arguments after unit are the inclusive limit bounds, decimal places, increment and, for
        /// trip parameters, the minimum trip time. Max limits start one last-decimal step above
        /// nominal and min limits one step below, so no limit can equal nominal: with
        /// VoltageLnNominal 230 and VoltageLnRangeMax 264, VoltageLnMax spans 230.1 to 264 in 0.5 V
        /// steps.
        /// </summary>
        public static GipParameter FromRaw(GipRawParameter raw, GipRanges ranges)
        {
            switch (raw.Target)
            {
                case GipTarget.VoltageLnMax:
                    return new GipParameterLimitAndTime(raw, "V", ranges.VoltageLnNominal + 0.1f, ranges.VoltageLnRangeMax, 1, 0.5m, ranges.TripTimeMin);
                case GipTarget.VoltageLnMin:
                    return new GipParameterLimitAndTime(raw, "V", ranges.VoltageLnRangeMin, ranges.VoltageLnNominal - 0.1f, 1, 0.5m, ranges.TripTimeMin);
                case GipTarget.VoltageLlMax:
                    return new GipParameterLimitAndTime(raw, "V", ranges.VoltageLlNominal + 0.1f, ranges.VoltageLlRangeMax, 1, 0.5m, ranges.TripTimeMin);
                case GipTarget.VoltageLlMin:
                    return new GipParameterLimitAndTime(raw, "V", ranges.VoltageLlRangeMin, ranges.VoltageLlNominal - 0.1f, 1, 0.5m, ranges.TripTimeMin);
                // Frequency shows two decimals, so the offset is 0.01: with FrequencyNominal 50
                // the FrequencyMax limit starts at 50.01.
                case GipTarget.FrequencyMax:
                    return new GipParameterLimitAndTime(raw, "Hz", ranges.FrequencyNominal + 0.01f, ranges.FrequencyRangeMax, 2, 0.05m, ranges.TripTimeMin);
                case GipTarget.FrequencyMin:
                    return new GipParameterLimitAndTime(raw, "Hz", ranges.FrequencyRangeMin, ranges.FrequencyNominal - 0.01f, 2, 0.05m, ranges.TripTimeMin);
                case GipTarget.VoltageLl10MinutesMax:
                    return new GipParameterLimit(raw, "V", ranges.VoltageLlNominal + 0.1f, ranges.VoltageLlRangeMax, 1, 0.5m);
                case GipTarget.VoltageLn10MinutesMax:
                    return new GipParameterLimit(raw, "V", ranges.VoltageLnNominal + 0.1f, ranges.VoltageLnRangeMax, 1, 0.5m);
                // Each Alt target falls through to the bounds of its base target.
                case GipTarget.PreVoltageLnMax:
                case GipTarget.PreVoltageLnMaxAlt:
                    return new GipParameterLimit(raw, "V", ranges.VoltageLnNominal + 0.1f, ranges.VoltageLnRangeMax, 1, 0.5m);
                case GipTarget.PreVoltageLnMin:
                case GipTarget.PreVoltageLnMinAlt:
                    return new GipParameterLimit(raw, "V", ranges.VoltageLnRangeMin, ranges.VoltageLnNominal - 0.1f, 1, 0.5m);
                case GipTarget.PreVoltageLlMax:
                case GipTarget.PreVoltageLlMaxAlt:
                    return new GipParameterLimit(raw, "V", ranges.VoltageLlNominal + 0.1f, ranges.VoltageLlRangeMax, 1, 0.5m);
                case GipTarget.PreVoltageLlMin:
                case GipTarget.PreVoltageLlMinAlt:
                    return new GipParameterLimit(raw, "V", ranges.VoltageLlRangeMin, ranges.VoltageLlNominal - 0.1f, 1, 0.5m);
                case GipTarget.PreFrequencyMax:
                case GipTarget.PreFrequencyMaxAlt:
                    return new GipParameterLimit(raw, "Hz", ranges.FrequencyNominal + 0.01f, ranges.FrequencyRangeMax, 2, 0.05m);
                case GipTarget.PreFrequencyMin:
                case GipTarget.PreFrequencyMinAlt:
                    return new GipParameterLimit(raw, "Hz", ranges.FrequencyRangeMin, ranges.FrequencyNominal - 0.01f, 2, 0.05m);
                // All four wait-time targets get a fixed 0.05 s lower bound that does not depend
                // on ranges.
                case GipTarget.PreWaitTime:
                case GipTarget.PreWaitTimeAlt:
                case GipTarget.PreWaitTimeGridFailure:
                case GipTarget.PreWaitTimeGridFailureAlt:
                    return new GipParameterTime(raw, 0.05f);
            }

            // Unrecognized targets keep their data but get no typed properties and no rules.
            return new GipParameter(raw);
        }

        /// <summary>
        /// Lets a parameter stand wherever a GipRawParameter is expected, such as
        /// SwrGip.AddParameter, and yields the record after all edits; a null parameter throws
        /// NullReferenceException.
        /// </summary>
        public static implicit operator GipRawParameter(GipParameter parameter)
        {
            return parameter.ToRaw();
        }

        public virtual object Clone()
        {
            return new GipParameter(Raw);
        }

        /// <summary>
        /// Returns one of three shared static lists, not a copy. Example: powerId 3600 gives the
        /// one-phase list for any API version; powerId 5000 gives the three-phase list below
        /// Version3 and the Version3 list from then on.
        /// </summary>
        public static IEnumerable<GipTarget> GetChangeableTargets(uint powerId, GipApiVersion apiVersion)
        {
            // These are the editable types, other exist but do not seem to serve a purpose nowadays.
            if (powerId < 4200) // OnePhase.
            {
                return ChangeableTargetsOnePhase;
            }
            return apiVersion < GipApiVersion.Version3 ? ChangeableTargetsThreePhase : ChangeableTargetsThreePhaseApiVersion3;
        }

        /// <summary>
        /// Ln and frequency targets, their Pre* counterparts, both wait times and all six Pre* Alt
        /// limits.
        /// </summary>
        static readonly List<GipTarget> ChangeableTargetsOnePhase = new List<GipTarget>
        {
            GipTarget.VoltageLnMin,
            GipTarget.VoltageLnMax,
            GipTarget.VoltageLn10MinutesMax,
            GipTarget.FrequencyMin,
            GipTarget.FrequencyMax,
            GipTarget.PreVoltageLnMin,
            GipTarget.PreVoltageLnMax,
            GipTarget.PreFrequencyMin,
            GipTarget.PreFrequencyMax,
            GipTarget.PreWaitTime,
            GipTarget.PreWaitTimeGridFailure,
            GipTarget.PreVoltageLnMinAlt,
            GipTarget.PreVoltageLnMaxAlt,
            GipTarget.PreVoltageLlMinAlt,
            GipTarget.PreVoltageLlMaxAlt,
            GipTarget.PreFrequencyMinAlt,
            GipTarget.PreFrequencyMaxAlt
        };

        /// <summary>
        /// Adds the VoltageLl min, max and 10-minute targets to the one-phase set.
        /// </summary>
        static readonly List<GipTarget> ChangeableTargetsThreePhase = new List<GipTarget>
        {
            GipTarget.VoltageLnMin,
            GipTarget.VoltageLnMax,
            GipTarget.VoltageLn10MinutesMax,
            GipTarget.VoltageLlMin,
            GipTarget.VoltageLlMax,
            GipTarget.VoltageLl10MinutesMax,
            GipTarget.FrequencyMin,
            GipTarget.FrequencyMax,
            GipTarget.PreVoltageLnMin,
            GipTarget.PreVoltageLnMax,
            GipTarget.PreFrequencyMin,
            GipTarget.PreFrequencyMax,
            GipTarget.PreWaitTime,
            GipTarget.PreWaitTimeGridFailure,
            GipTarget.PreVoltageLnMinAlt,
            GipTarget.PreVoltageLnMaxAlt,
            GipTarget.PreVoltageLlMinAlt,
            GipTarget.PreVoltageLlMaxAlt,
            GipTarget.PreFrequencyMinAlt,
            GipTarget.PreFrequencyMaxAlt
        };

        /// <summary>
        /// The three-phase set plus PreVoltageLlMin and PreVoltageLlMax.
        /// </summary>
        static readonly List<GipTarget> ChangeableTargetsThreePhaseApiVersion3 = new List<GipTarget>
        {
            GipTarget.VoltageLnMin,
            GipTarget.VoltageLnMax,
            GipTarget.VoltageLn10MinutesMax,
            GipTarget.VoltageLlMin,
            GipTarget.VoltageLlMax,
            GipTarget.VoltageLl10MinutesMax,
            GipTarget.FrequencyMin,
            GipTarget.FrequencyMax,
            GipTarget.PreVoltageLnMin,
            GipTarget.PreVoltageLnMax,
            GipTarget.PreVoltageLlMin,
            GipTarget.PreVoltageLlMax,
            GipTarget.PreFrequencyMin,
            GipTarget.PreFrequencyMax,
            GipTarget.PreWaitTime,
            GipTarget.PreWaitTimeGridFailure,
            GipTarget.PreVoltageLnMinAlt,
            GipTarget.PreVoltageLnMaxAlt,
            GipTarget.PreVoltageLlMinAlt,
            GipTarget.PreVoltageLlMaxAlt,
            GipTarget.PreFrequencyMinAlt,
            GipTarget.PreFrequencyMaxAlt
        };

        /// <summary>
        /// Orders by Target only; subclasses break ties with their own values. A null other throws
        /// NullReferenceException.
        /// </summary>
        public virtual int CompareTo(GipParameter other)
        {
            return Target.CompareTo(other.Target);
        }

        /// <summary>
        /// Raises PropertyChanged on every assignment, even an unchanged one, and belongs to no
        /// validation rule.
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                RaisePropertyChanged(() => IsEnabled);
            }
        }
    }

    /// <summary>
    /// Limit in Data1 and trip time in Data2, each checked by a rule.
    /// </summary>
    [DebuggerDisplay("Target:{Target} Limit:{Limit}{Unit,nq} Time:{Time}s")]
    internal sealed class GipParameterLimitAndTime : GipParameter
    {
        float _limitMin;
        float _limitMax;
        float _timeMin;

        /// <summary>
        /// Leaves the record at its default and registers no rules, so Limit and Time go unchecked
        /// and Unit stays null until set.
        /// </summary>
        public GipParameterLimitAndTime()
            : base(new GipRawParameter())
        {
        }

        /// <summary>
        /// The bounds are assigned before the rules are added, so the Validate calls in those
        /// setters run before these rules exist.
        /// </summary>
        public GipParameterLimitAndTime(
            GipRawParameter raw,
            string unit,
            float min,
            float max,
            int decimalPlaces,
            decimal increment,
            float timeMin)
            : base(raw)
        {
            Unit = unit;

            LimitMin = min;
            LimitMax = max;
            LimitDecimalPlaces = decimalPlaces;
            LimitIncrement = increment;

            TimeMin = timeMin;

            // Registered for Limit, LimitMin and LimitMax, so moving a bound revalidates the
            // current limit. Example: with bounds 230.1 and 264, Limit 264 passes and 264.5 fails
            // with "limit out of range".
            Validator.AddRule(new Expression<Func<object>>[] { () => Limit, () => LimitMin, () => LimitMax },
                              () => MvvmValidation.RuleResult.Assert(LimitMin <= Limit && Limit <= LimitMax,
                                                                     "limit out of range"));
            // Lower bound only: TimeMin comes from ranges.TripTimeMin, and any larger time passes.
            Validator.AddRule(new Expression<Func<object>>[] { () => Time, () => TimeMin },
                              () => MvvmValidation.RuleResult.Assert(TimeMin <= Time,
                                                                     "time out of range"));
        }

        /// <summary>
        /// Rebuilds the record with Data2 kept, so editing the limit leaves the trip time alone.
        /// </summary>
        public float Limit
        {
            get { return Raw.Data1; }
            set
            {
                Raw = new GipRawParameter { Target = Raw.Target, Data1 = value, Data2 = Raw.Data2 };
                RaisePropertyChanged(() => Limit);
                Validator.Validate(() => Limit);
            }
        }

        public string Unit { get; set; }

        public float LimitMin
        {
            get { return _limitMin; }
            set
            {
                _limitMin = value;
                RaisePropertyChanged(() => LimitMin);
                Validator.Validate(() => LimitMin);
            }
        }

        public float LimitMax
        {
            get { return _limitMax; }
            set
            {
                _limitMax = value;
                RaisePropertyChanged(() => LimitMax);
                Validator.Validate(() => LimitMax);
            }
        }

        /// <summary>
        /// LimitDecimalPlaces and LimitIncrement are only stored and passed on by Clone. Limit is
        /// not rounded to them, so a value off the increment still passes validation.
        /// </summary>
        public int LimitDecimalPlaces { get; set; }

        public decimal LimitIncrement { get; set; }

        /// <summary>
        /// The setter keeps Data1, so the limit survives a time edit.
        /// </summary>
        public float Time
        {
            get { return Raw.Data2;  }
            set
            {
                Raw = new GipRawParameter { Target = Raw.Target, Data1 = Raw.Data1, Data2 = value };
                RaisePropertyChanged(() => Time);
                Validator.Validate(() => Time);
            }
        }

        public float TimeMin
        {
            get { return _timeMin; }
            set
            {
                _timeMin = value;
                RaisePropertyChanged(() => TimeMin);
                Validator.Validate(() => TimeMin);
            }
        }

        /// <summary>
        /// Goes through the full constructor so the copy registers its own rules. Unit, bounds,
        /// decimals and increment carry over.
        /// </summary>
        public override object Clone()
        {
            return new GipParameterLimitAndTime(Raw, Unit, LimitMin, LimitMax, LimitDecimalPlaces, LimitIncrement, TimeMin);
        }

        /// <summary>
        /// Orders by Target, then Limit, then Time. The cast throws InvalidCastException if other
        /// has the same Target but another type; FromRaw maps each target to one type. Example: two
        /// VoltageLnMax entries with limits 253 and 264 sort by limit, and equal limits fall to
        /// trip times.
        /// </summary>
        public override int CompareTo(GipParameter other)
        {
            int result = base.CompareTo(other);
            if (result == 0)
            {
                result = Limit.CompareTo(((GipParameterLimitAndTime)other).Limit);
                if (result == 0)
                {
                    result = Time.CompareTo(((GipParameterLimitAndTime)other).Time);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// A limit without a trip time (10-minute means and the Pre* connection limits). The limit
    /// lives in Data1; Data2 is kept as read.
    /// </summary>
    [DebuggerDisplay("Target:{Target} Limit:{Limit}{Unit,nq}")]
    internal sealed class GipParameterLimit : GipParameter
    {
        float _limitMin;
        float _limitMax;

        /// <summary>
        /// Same scheme as GipParameterLimitAndTime without the time rule; the bounds are set before
        /// the rule is added.
        /// </summary>
        public GipParameterLimit(
            GipRawParameter raw,
            string unit,
            float min,
            float max,
            int decimalPlaces,
            decimal increment)
            : base(raw)
        {
            Unit = unit;

            LimitMin = min;
            LimitMax = max;
            LimitDecimalPlaces = decimalPlaces;
            LimitIncrement = increment;

            // Both bounds are inclusive, as for GipParameterLimitAndTime.
            Validator.AddRule(new Expression<Func<object>>[] { () => Limit, () => LimitMin, () => LimitMax },
                              () => MvvmValidation.RuleResult.Assert(LimitMin <= Limit && Limit <= LimitMax,
                                                                     "limit out of range"));
        }

        public float Limit
        {
            get { return Raw.Data1; }
            set
            {
                Raw = new GipRawParameter { Target = Raw.Target, Data1 = value, Data2 = Raw.Data2 };
                RaisePropertyChanged(() => Limit);
                Validator.Validate(() => Limit);
            }
        }

        public string Unit { get; set; }

        public float LimitMin
        {
            get { return _limitMin; }
            set
            {
                _limitMin = value;
                RaisePropertyChanged(() => LimitMin);
                Validator.Validate(() => LimitMin);
            }
        }

        public float LimitMax
        {
            get { return _limitMax; }
            set
            {
                _limitMax = value;
                RaisePropertyChanged(() => LimitMax);
                Validator.Validate(() => LimitMax);
            }
        }

        /// <summary>
        /// Like LimitDecimalPlaces, carried into clones only.
        /// </summary>
        public int LimitDecimalPlaces { get; set; }

        public decimal LimitIncrement { get; set; }

        public override object Clone()
        {
            return new GipParameterLimit(Raw, Unit, LimitMin, LimitMax, LimitDecimalPlaces, LimitIncrement);
        }

        /// <summary>
        /// Ties on Target are broken by Limit; the other parameter must then be a
        /// GipParameterLimit too.
        /// </summary>
        public override int CompareTo(GipParameter other)
        {
            int result = base.CompareTo(other);
            if (result == 0)
            {
                result = Limit.CompareTo(((GipParameterLimit)other).Limit);
            }
            return result;
        }
    }

    /// <summary>
    /// A time without a limit (the Pre* wait times), in seconds. The time lives in Data1; Data2 is
    /// kept as read. Like the trip time, it has only the lower bound TimeMin.
    /// </summary>
    [DebuggerDisplay("Target:{Target} Time:{Time}s")]
    internal sealed class GipParameterTime : GipParameter
    {
        float _timeMin;

        /// <summary>
        /// FromRaw passes 0.05 for every target it routes here; the rule accepts 0.05 and anything
        /// above.
        /// </summary>
        public GipParameterTime(GipRawParameter raw, float timeMin)
            : base(raw)
        {
            TimeMin = timeMin;

            Validator.AddRule(new Expression<Func<object>>[] { () => Time, () => TimeMin },
                              () => MvvmValidation.RuleResult.Assert(TimeMin <= Time,
                                                                     "time out of range"));
        }

        public float Time
        {
            // Unlike GipParameterLimitAndTime, whose time sits in Data2.
            get { return Raw.Data1; }
            set
            {
                Raw = new GipRawParameter { Target = Raw.Target, Data1 = value, Data2 = Raw.Data2 };
                RaisePropertyChanged(() => Time);
                Validator.Validate(() => Time);
            }
        }

        public float TimeMin
        {
            get { return _timeMin; }
            set
            {
                _timeMin = value;
                RaisePropertyChanged(() => TimeMin);
                Validator.Validate(() => TimeMin);
            }
        }

        public override object Clone()
        {
            return new GipParameterTime(Raw, TimeMin);
        }

        /// <summary>
        /// Ties on Target are broken by Time; the other parameter must then be a GipParameterTime
        /// too.
        /// </summary>
        public override int CompareTo(GipParameter other)
        {
            int result = base.CompareTo(other);
            if (result == 0)
            {
                result = Time.CompareTo(((GipParameterTime)other).Time);
            }
            return result;
        }
    }
}

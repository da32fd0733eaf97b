using GalaSoft.MvvmLight;

namespace LANRONIX.Device.Swr2
{
    /// <summary>
    /// One self-test run: a target's parameter (index) on one phase. The run passes when the
    /// device trips within TimeMax, the set time.
    /// </summary>
    internal class GipSelfTestParameterViewModel : ViewModelBase
    {
        GipSelfTestParameterState _state;
        float _resultTime = float.NaN;

        GipSelfTestParameterViewModel(GipSelfTestTarget target, byte index, byte phase, GipSelfTestRawParameter raw)
        {
            Target = target;
            Index = index;
            Phase = phase;
            Limit = raw.Limit;
            Time = raw.Time;
        }

        public static GipSelfTestParameterViewModel FromRaw(GipSelfTestTarget target, byte index, byte phase, GipSelfTestRawParameter raw)
        {
            return new GipSelfTestParameterViewModel(target, index, phase, raw);
        }

        public GipSelfTestTarget Target { get; private set; }

        public byte Index { get; private set; }

        /// <summary>
        /// 0 is L1.
        /// </summary>
        public byte Phase { get; private set; }

        public float Limit { get; private set; }

        /// <summary>
        /// The set trip time in seconds.
        /// </summary>
        public float Time { get; private set; }

        /// <summary>
        /// The longest trip time that passes: the set time, in seconds. The run hands it to the
        /// trip wait as its timeout.
        /// </summary>
        public float TimeMax
        {
            get { return Time; }
        }

        public string Unit
        {
            get
            {
                return Target == GipSelfTestTarget.FrequencyMax || Target == GipSelfTestTarget.FrequencyMin ? "Hz" : "V";
            }
        }

        /// <summary>
        /// The measured trip time in seconds; NaN until a run completes.
        /// </summary>
        public float ResultTime
        {
            get { return _resultTime; }
            private set
            {
                _resultTime = value;
                RaisePropertyChanged(() => ResultTime);
            }
        }

        public GipSelfTestParameterState State
        {
            get { return _state; }
            private set
            {
                _state = value;
                RaisePropertyChanged(() => State);
            }
        }

        public void InProgress()
        {
            ResultTime = float.NaN;
            State = GipSelfTestParameterState.InProgress;
        }

        public void Completed(float tripTime)
        {
            ResultTime = tripTime;
            State = tripTime <= TimeMax ? GipSelfTestParameterState.Passed : GipSelfTestParameterState.Failed;
        }

        public void Failed()
        {
            State = GipSelfTestParameterState.Failed;
        }

        public void Reset()
        {
            ResultTime = float.NaN;
            State = GipSelfTestParameterState.Untested;
        }
    }
}

namespace LANRONIX.Device.Contracts
{
    /// <summary>
    /// Power ramp after start-up; RampTime in seconds.
    /// </summary>
    public class StartUpRampConfiguration
    {
        public bool OnEveryStart { get; set; }
        public bool OnlyAfterGridError { get; set; }
        public float RampTime { get; set; }
    }
}

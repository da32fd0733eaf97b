namespace LANRONIX.Device.Contracts
{
    /// <summary>
    /// Rate of change of frequency (df/dt) protection; the unit is part of each name.
    /// </summary>
    public class RoCoFConfiguration
    {
        public bool EnableRoCoF { get; set; }
        public float LimitValueDfDt_Hzs { get; set; }
        public float MediationTime_s { get; set; }
        public float ShutterReleaseDelay_s { get; set; }
    }
}

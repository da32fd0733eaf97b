namespace LANRONIX.Device
{
    /// <summary>
    /// A device serial number. ToString gives the printed form, which is also used in protocol
    /// file names.
    /// </summary>
    public abstract class SerialNo
    {
        public abstract override string ToString();
    }
}

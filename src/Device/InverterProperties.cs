namespace LANRONIX.Device
{
    /// <summary>
    /// Type data the inverter stores about itself.
    /// </summary>
    internal class InverterProperties
    {
        readonly string _typeLabel;

        public InverterProperties(string typeLabel, int version)
        {
            _typeLabel = typeLabel;
        }

        /// <summary>
        /// The product name shown on the type plate.
        /// </summary>
        public string GetTypeLabel()
        {
            return _typeLabel;
        }
    }
}

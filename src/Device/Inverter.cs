using CAsoft.IO.Spf;
using LightCore;
using LANRONIX.Device.Contracts;

namespace LANRONIX.Device
{
    /// <summary>
    /// The connected inverter: connection set-up, login per controller and its generation. The
    /// members that talk to the device are abstract; the demo container mocks them.
    /// </summary>
    internal abstract class Inverter
    {
        protected readonly IContainer _container;

        protected Inverter(IContainer container)
        {
            _container = container;
        }

        public abstract InverterGeneration Generation { get; }

        /// <summary>
        /// TCP connection to the host; the bus address selects the device on the bus.
        /// </summary>
        public abstract void Init(string host, byte busAddress);

        /// <summary>
        /// Serial connection on the given port.
        /// </summary>
        public abstract void Init(int port, byte busAddress);

        public abstract bool Login(SpfController controller);

        public abstract void Logout(SpfController controller);

        /// <summary>
        /// The configuration preset is part of the GIP API info. Not virtual, so it also answers
        /// inside a mock of this class.
        /// </summary>
        public ushort ReadConfigurationPresetId()
        {
            return _container.Resolve<IGridInterfaceProtectionFeature>().ReadApiInfo().ConfigurationPresetId;
        }
    }
}

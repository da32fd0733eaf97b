using System.Globalization;
using LightCore;

namespace LANRONIX.Device
{
    /// <summary>
    /// The inverter's man-machine interface: name, article and serial number, type data, the
    /// analog input and the EVU (utility) configuration. The members that talk to the device are
    /// abstract; the demo container mocks them.
    /// </summary>
    internal abstract class Mmi
    {
        protected readonly IContainer _container;

        protected Mmi(IContainer container)
        {
            _container = container;
        }

        public abstract void DisableEvuConfiguration();

        public abstract void EnableEvuConfiguration();

        public abstract void DisableDisplayStatus();

        public abstract void EnableDisplayStatus();

        public abstract bool CheckSaveLogin();

        public abstract InverterGeneration ReadInverterGeneration();

        /// <summary>
        /// 0x30 means the analog input offers no reactive-power control; 0x31 to 0x35 are the
        /// supported functions.
        /// </summary>
        public abstract byte ReadAnalogInputFunction();

        public abstract string ReadName();

        public abstract uint ReadArticleNo();

        /// <summary>
        /// Throws NotSupportedException on devices that don't store the text.
        /// </summary>
        public abstract string ReadArticleNoText();

        /// <summary>
        /// Throws NotSupportedException on devices that don't store their properties.
        /// </summary>
        public abstract InverterProperties ReadInverterProperties();

        public abstract SerialNo ReadSerialNo();

        /// <summary>
        /// Throws NotSupportedException on devices without EVU configuration.
        /// </summary>
        public abstract EvuConfiguration ReadEvuConfiguration();

        public abstract void WriteEvuConfiguration(EvuConfiguration configuration);

        /// <summary>
        /// What the inverter does for each of the 16 states of the four EVU (ripple control)
        /// inputs: an active-power command and a reactive-power command per state. A
        /// blank configuration (EVU control off) still has 16 entries.
        /// </summary>
        public class EvuConfiguration
        {
            const int EntryCount = 16;

            readonly EvuConfigurationEntry[] _entries = new EvuConfigurationEntry[EntryCount];

            EvuConfiguration(bool isBlank)
            {
                IsBlank = isBlank;
                for (int i = 0; i < EntryCount; i++)
                {
                    _entries[i] = new EvuConfigurationEntry
                        {
                            ActivePowerCommand = new EvuCommandPowerReduction { P = 1.0 },
                            ReactivePowerCommand = new EvuCommandNone()
                        };
                }
            }

            public bool IsBlank { get; private set; }

            /// <summary>
            /// Index 0 to 15 is the input state; bit 3 is the first input, bit 0 the fourth.
            /// </summary>
            public EvuConfigurationEntry this[int index]
            {
                get { return _entries[index]; }
            }

            /// <summary>
            /// EVU control off; every entry holds full power and no reactive-power command.
            /// </summary>
            public static EvuConfiguration GetBlank()
            {
                return new EvuConfiguration(true);
            }

            /// <summary>
            /// EVU control on with the usual four steps: the first input alone gives 100 %, the
            /// second 60 %, the third 30 % and the fourth 0 %; every other state gives 100 %.
            /// </summary>
            public static EvuConfiguration GetDefault()
            {
                var configuration = new EvuConfiguration(false);
                ((EvuCommandPowerReduction)configuration[0x4].ActivePowerCommand).P = 0.6;
                ((EvuCommandPowerReduction)configuration[0x2].ActivePowerCommand).P = 0.3;
                ((EvuCommandPowerReduction)configuration[0x1].ActivePowerCommand).P = 0.0;
                return configuration;
            }
        }

        public class EvuConfigurationEntry
        {
            public EvuCommand ActivePowerCommand { get; set; }

            public EvuCommand ReactivePowerCommand { get; set; }
        }

        public abstract class EvuCommand
        {
        }

        /// <summary>
        /// Limits the active power to P, a fraction of the nominal power (0.6 is 60 %).
        /// </summary>
        public class EvuCommandPowerReduction : EvuCommand
        {
            public double P { get; set; }

            public override string ToString()
            {
                return P.ToString("P0", CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// No reactive-power command.
        /// </summary>
        public class EvuCommandNone : EvuCommand
        {
            public override string ToString()
            {
                return "-";
            }
        }

        /// <summary>
        /// Fixed cos phi, given as its deviation from 1 as in FixedReactivePowerCosPhi.
        /// </summary>
        public class EvuCommandFixedCosPhi : EvuCommand
        {
            public double DeltaCosPhi { get; set; }

            public override string ToString()
            {
                return "Δcos φ " + DeltaCosPhi.ToString("F3", CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Fixed reactive power Q, a fraction of the nominal apparent power as in
        /// FixedReactivePowerQ.
        /// </summary>
        public class EvuCommandFixedQ : EvuCommand
        {
            public double Q { get; set; }

            public override string ToString()
            {
                return "Q " + Q.ToString("P0", CultureInfo.CurrentCulture);
            }
        }
    }
}

/*
 * Reads configuration and identity data from a device's EEPROM and SPF tables. Every device access
 * goes through an Inverter transaction run with SpfController.Ens and WithRetry, and the Spf and
 * Inverter services are resolved from the container on each call. ReadMemLayout is the pivot: it
 * reads the country code first, then the layout byte, and ReadEeprom, ReadCapFlags and
 * ReadFunctionFlags choose the reader for that layout. LoadEepromFromFile turns a
 * binary-serialized dump back into an AvrEepromX, converting a serialized AvrEeprom on the way.
 */
using System;
using CAsoft.IO.Spf;
using LightCore;
using LANRONIX.Annotations;

namespace LANRONIX.Device.Swr1
{
    /// <summary>
    /// Holds no device state of its own, only the container, so each public method does its own
    /// device reads; callers that need several values pay for repeated reads of the country code
    /// and memory layout.
    /// </summary>
    [UsedImplicitly]
    internal class Avr
    {
        /// <summary>
        /// Byte addresses inside SpfMemoryPage.Eeprom, passed to ReadMemory; the function flags at
        /// 158 are read as a ushort, so bytes 158 and 159 are used.
        /// </summary>
        private const byte SpfEepromMemLayout = 78;
        private const byte SpfEepromCountryVersion = 98;
        private const byte SpfEepromCountryCode = 99;
        private const byte SpfEepromFunctionFlags = 158;

        /// <summary>
        /// Table numbers passed to ReadTable and WriteTable, unlike the EEPROM addresses above.
        /// </summary>
        private const byte SpfTableEoldata = 2;

        private const byte SpfTableWatchdog = 66;            // write (command) only

        /// <summary>
        /// The only table number wider than a byte.
        /// </summary>
        private const ushort SpfTableEevalid = 1084;

        /// <summary>
        /// Not cached: Spf, Inverter and AvrEepromHelper are resolved again inside every method.
        /// </summary>
        private readonly IContainer _container;

        public Avr(IContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Layout0 and any layout without a case throw NotSupportedException; the five supported
        /// layouts all share ReadCapFlags4.
        /// </summary>
        public virtual ushort ReadCapFlags()
        {
            var ah = _container.Resolve<AvrEepromHelper>();
            switch (ReadMemLayout())
            {
                case AvrMemoryLayout.Layout1:
                case AvrMemoryLayout.Layout2:
                case AvrMemoryLayout.Layout3:
                case AvrMemoryLayout.Layout4:
                case AvrMemoryLayout.Layout6:
                    return ah.ReadCapFlags4();
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// Layouts 3 and 4 share ReadEeprom408. Any layout byte without a case, including an
        /// undefined value passed through by ReadMemLayout, throws NotSupportedException.
        /// </summary>
        public virtual AvrEepromX ReadEeprom()
        {
            var ah = _container.Resolve<AvrEepromHelper>();
            switch (ReadMemLayout())
            {
                case AvrMemoryLayout.Layout0:
                    return ah.ReadEeprom3();
                case AvrMemoryLayout.Layout1:
                    return ah.ReadEeprom4();
                case AvrMemoryLayout.Layout2:
                    return ah.ReadEeprom402();
                case AvrMemoryLayout.Layout3:
                case AvrMemoryLayout.Layout4:
                    return ah.ReadEeprom408();
                case AvrMemoryLayout.Layout6:
                    return ah.ReadEeprom414();
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// Accepts either a serialized AvrEeprom, which is converted through
        /// AvrEeprom3.FromOldAvrEeprom, or an object cast straight to AvrEepromX. Any other type
        /// throws InvalidCastException, and FileMode.Open throws if the file is absent.
        /// </summary>
        public virtual AvrEepromX LoadEepromFromFile(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }

            // BinaryFormatter asks the Binder for the type to use for each serialized type name,
            // so the result depends on AvrEepromDeserializationBinder's mapping.
            var f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter
            {
                AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple,
                Binder = new AvrEepromDeserializationBinder()
            };

            using (var stream = System.IO.File.Open(path, System.IO.FileMode.Open))
            {
                object data = f.Deserialize(stream);

                // The AvrEeprom check must come before the cast below, because a plain AvrEeprom
                // is not returned as-is.
                var oldEeprom = data as AvrEeprom;
                if (oldEeprom != null)
                {
                    return AvrEeprom3.FromOldAvrEeprom(oldEeprom);
                }
                else
                {
                    return (AvrEepromX)data;
                }
            }
        }

        /// <summary>
        /// A byte that matches no AvrCountryCode member becomes AvrCountryCode.Unknown rather than
        /// an undefined enum value.
        /// </summary>
        public virtual AvrCountryCode ReadCountryCode()
        {
            var s = _container.Resolve<CAsoft.IO.Spf.Spf>();

            return _container.Resolve<Inverter>().Transaction.WithRetry(SpfController.Ens, () => {
                byte cc = s.ReadMemory<byte>(SpfMemoryPage.Eeprom, SpfEepromCountryCode);
                return Enum.IsDefined(typeof (AvrCountryCode), cc) ? (AvrCountryCode) cc : AvrCountryCode.Unknown;
            });
        }

        public virtual byte ReadCountryVersion()
        {
            var s = _container.Resolve<CAsoft.IO.Spf.Spf>();

            return _container.Resolve<Inverter>().Transaction.WithRetry(SpfController.Ens,
                                                                        () => s.ReadMemory<byte>(SpfMemoryPage.Eeprom, SpfEepromCountryVersion));
        }

        /// <summary>
        /// Runs two separate retried transactions, the country code through ReadCountryCode and
        /// then the layout byte, so the country is known before the layout lambda runs and is not
        /// read again on a retry.
        /// </summary>
        public virtual AvrMemoryLayout ReadMemLayout()
        {
            var s = _container.Resolve<CAsoft.IO.Spf.Spf>();
            var inverter = _container.Resolve<Inverter>();
            var country = ReadCountryCode();

            return inverter.Transaction.WithRetry(SpfController.Ens, () =>
                                                                         {
                                                                             // Cast without Enum.IsDefined, so an unknown byte is
                                                                             // returned unchanged and later hits
                                                                             // NotSupportedException in ReadEeprom or
                                                                             // ReadCapFlags.
                                                                             var ml = (AvrMemoryLayout) s.ReadMemory<byte>(SpfMemoryPage.Eeprom, SpfEepromMemLayout);

                                                                             // change the memory layout to 6 for ITALY-CEI-021-1 (this is a wrong memory layout byte in some old eeprom's)
                                                                             if (country == AvrCountryCode.ItalyCei021 && ml < AvrMemoryLayout.Layout6)
                                                                                 return AvrMemoryLayout.Layout6;

                                                                             return ml;
                                                                         });
        }

        /// <summary>
        /// The layout is read once, outside the retried lambda. Only Layout4 and Layout6 carry
        /// function flags; every other layout yields AvrFunctionFlags.None without touching the
        /// device.
        /// </summary>
        public virtual AvrFunctionFlags ReadFunctionFlags()
        {
            var s = _container.Resolve<CAsoft.IO.Spf.Spf>();
            var inverter = _container.Resolve<Inverter>();
            var ml = ReadMemLayout();

            return inverter.Transaction.WithRetry(SpfController.Ens, () =>
                                                                         {
                                                                             switch (ml)
                                                                             {
                                                                                 case AvrMemoryLayout.Layout4:
                                                                                 case AvrMemoryLayout.Layout6:
                                                                                     return (AvrFunctionFlags) s.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromFunctionFlags);
                                                                                 default:
                                                                                     return AvrFunctionFlags.None;
                                                                             }
                                                                         });
        }

        /// <summary>
        /// True only when the table byte is exactly 1. When WithRetry hands the error lambda an
        /// exception, this method throws NotSupportedException instead.
        /// </summary>
        public virtual bool IsEepromValid()
        {
            var s = _container.Resolve<CAsoft.IO.Spf.Spf>();

            return _container.Resolve<Inverter>().Transaction.WithRetry(SpfController.Ens,
                                                                        () => s.ReadTable<byte>(SpfTableEevalid) == 1,
                                                                        e => { throw new NotSupportedException(); });
        }

        /// <summary>
        /// Not virtual, unlike the readers. Its error lambda is empty, so a failure that WithRetry
        /// passes to it is dropped and the caller sees no exception.
        /// </summary>
        public void ResetWatchdog()
        {
            var s = _container.Resolve<CAsoft.IO.Spf.Spf>();

            _container.Resolve<Inverter>().Transaction.WithRetry(SpfController.Ens,
                                                                 () => s.WriteTable(SpfTableWatchdog,
                                                                                    new byte[] {0xbb, 0xfe, 0x01}),
                                                                 e => { });
        }

        /// <summary>
        /// Reads table 2 with the byte argument 1. When WithRetry calls the error lambda,
        /// default(EolData) is returned instead of an exception.
        /// </summary>
        public virtual EolData ReadEolData()
        {
            var s = _container.Resolve<CAsoft.IO.Spf.Spf>();

            return _container.Resolve<Inverter>().Transaction.WithRetry(SpfController.Ens,
                                                                        () => s.ReadTable<EolData>(SpfTableEoldata, (byte) 1),
                                                                        e => default(EolData));
        }
    }
}

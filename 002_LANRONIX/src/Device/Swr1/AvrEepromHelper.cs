using System;
using System.Threading;
using LANRONIX.Annotations;
using CAsoft.IO.Spf;
using LightCore;

namespace LANRONIX.Device.Swr1
{
    [UsedImplicitly]
    internal class AvrEepromHelper
    {
        private readonly IContainer _container;

        public AvrEepromHelper(IContainer container)
        {
            _container = container;
        }


        public AvrEeprom3 ReadEeprom3()
        {
            var avr = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            var data = new byte[16 * 32];
            for (int y = 0; y < 17; y++) {
                for (int x = 0; x < 5; x++) {
                    try {
                        if (y < 15) {
                            avr.ReadMemory(SpfMemoryPage.Eeprom, (ushort)(y * 32), (byte)(1 * 32))
                               .CopyTo(data, y * 32);
                        } else if (y == 15) {
                            avr.ReadMemory(SpfMemoryPage.Eeprom, (ushort)(15 * 32), (byte)31)
                               .CopyTo(data, y * 32);
                        } else if (y == 16) {
                            try {
                                avr.ReadMemory(SpfMemoryPage.Eeprom, (ushort)(15 * 32 + 31), (byte)1)
                                      .CopyTo(data, 511);
                            } catch (SpfDllException ex) {
                                if (ex.ResultCode == SpfResultCode.SpfAddressNotAccessible) {
                                    data[511] = 0;
                                } else {
                                    throw;
                                }
                            }
                        }

                    } catch (SpfDllException ex) {
                        switch (ex.ResultCode) {
                            case SpfResultCode.NoAnswer:
                            case SpfResultCode.ChecksumError:
                                Thread.Sleep(100);
                                if (x == 4) {
                                    throw new SpfCommunicationException(ex);
                                }
                                break;
                            case SpfResultCode.ComPortNotOnline:
                                inverter.Select(SpfController.Ens);
                                break;
                            case SpfResultCode.SpfLoginRequired:
                                if (!inverter.Login(SpfController.Ens))
                                    throw new SpfCommunicationException("avr: no login possible");
                                break;
                            default:
                                throw new SpfCommunicationException(ex);
                        }
                        // A reselect or login on the last attempt leaves the block unread.
                        if (x == 4)
                            throw new SpfCommunicationException(ex);
                        continue;
                    }
                    break;
                }
            }

            return new AvrEeprom3(data);
        }

        public AvrEeprom4 ReadEeprom4()
        {
            var avr = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            var data = new byte[16 * 32];

            for (int y = 0; y < 16; y++) {
                for (int x = 0; x < 5; x++) {
                    try {
                        avr.ReadMemory(SpfMemoryPage.Eeprom, (ushort)(y * 32), (byte)(1 * 32)).CopyTo(data, y * 32);
                    } catch (SpfDllException ex) {
                        switch (ex.ResultCode) {
                            case SpfResultCode.NoAnswer:
                            case SpfResultCode.ChecksumError:
                                Thread.Sleep(100);
                                if (x == 4) {
                                    throw new SpfCommunicationException(ex);
                                }
                                break;
                            case SpfResultCode.ComPortNotOnline:
                                inverter.Select(SpfController.Ens);
                                break;
                            case SpfResultCode.SpfLoginRequired:
                                if (!inverter.Login(SpfController.Ens))
                                    throw new SpfCommunicationException("avr: no login possible");
                                break;
                            default:
                                throw new SpfCommunicationException(ex);
                        }
                        // A reselect or login on the last attempt leaves the block unread.
                        if (x == 4)
                            throw new SpfCommunicationException(ex);
                        continue;
                    }
                    break;
                }
            }

            return new AvrEeprom4(data);
        }

        public ushort ReadCapFlags4()
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            return inverter.Transaction.WithRetry(SpfController.Ens, () => (ushort)(spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, (byte)80)));
        }

        public AvrEeprom402 ReadEeprom402()

        {
            var avr = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();
            var avrDev = _container.Resolve<Avr>();

            var data = new byte[16 * 32];

            for (int y = 0; y < 16; y++) {
                for (int x = 0; x < 5; x++) {
                    try {
                        avr.ReadMemory(SpfMemoryPage.Eeprom, (ushort) (y*32), (byte) (1*32)).CopyTo(data, y*32);
                    } catch (SpfDllException ex) {
                        switch (ex.ResultCode) {
                            case SpfResultCode.NoAnswer:
                            case SpfResultCode.ChecksumError:
                                Thread.Sleep(100);
                                if (x == 4) {
                                    throw new SpfCommunicationException(ex);
                                }
                                break;
                            case SpfResultCode.ComPortNotOnline:
                                inverter.Select(SpfController.Ens);
                                break;
                            case SpfResultCode.SpfLoginRequired:
                                if (!inverter.Login(SpfController.Ens))
                                    throw new SpfCommunicationException("avr: no login possible");
                                break;
                            default:
                                throw new SpfCommunicationException(ex);
                        }
                        // A reselect or login on the last attempt leaves the block unread.
                        if (x == 4)
                            throw new SpfCommunicationException(ex);
                        continue;
                    }
                    break;
                }
            }

            return new AvrEeprom402(data, avrDev.ReadEolData());
        }

        public AvrEeprom408 ReadEeprom408()

        {
            var avr = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();
            var avrDev = _container.Resolve<Avr>();

            var data = new byte[16 * 32];

            for (int y = 0; y < 16; y++) {
                for (int x = 0; x < 5; x++) {
                    try {
                        avr.ReadMemory(SpfMemoryPage.Eeprom, (ushort)(y * 32), (byte)(1 * 32)).CopyTo(data, y * 32);
                    } catch (SpfDllException ex) {
                        switch (ex.ResultCode) {
                            case SpfResultCode.NoAnswer:
                            case SpfResultCode.ChecksumError:
                                Thread.Sleep(100);
                                if (x == 4) {
                                    throw new SpfCommunicationException(ex);
                                }
                                break;
                            case SpfResultCode.ComPortNotOnline:
                                inverter.Select(SpfController.Ens);
                                break;
                            case SpfResultCode.SpfLoginRequired:
                                if (!inverter.Login(SpfController.Ens))
                                    throw new SpfCommunicationException("avr: no login possible");
                                break;
                            default:
                                throw new SpfCommunicationException(ex);
                        }
                        // A reselect or login on the last attempt leaves the block unread.
                        if (x == 4)
                            throw new SpfCommunicationException(ex);
                        continue;
                    }
                    break;
                }
            }

            return new AvrEeprom408(data, avrDev.ReadEolData());
        }

        public AvrEeprom414 ReadEeprom414() {
            var avr = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();
            var avrDev = _container.Resolve<Avr>();

            var data = new byte[16 * 32];

            for (int y = 0; y < 16; y++) {
                for (int x = 0; x < 5; x++) {
                    try {
                        avr.ReadMemory(SpfMemoryPage.Eeprom, (ushort)(y * 32), (byte)(1 * 32)).CopyTo(data, y * 32);
                    } catch (SpfDllException ex) {
                        switch (ex.ResultCode) {
                            case SpfResultCode.NoAnswer:
                            case SpfResultCode.ChecksumError:
                                Thread.Sleep(100);
                                if (x == 4) {
                                    throw new SpfCommunicationException(ex);
                                }
                                break;
                            case SpfResultCode.ComPortNotOnline:
                                inverter.Select(SpfController.Ens);
                                break;
                            case SpfResultCode.SpfLoginRequired:
                                if (!inverter.Login(SpfController.Ens))
                                    throw new SpfCommunicationException("avr: no login possible");
                                break;
                            default:
                                throw new SpfCommunicationException(ex);
                        }
                        // A reselect or login on the last attempt leaves the block unread.
                        if (x == 4)
                            throw new SpfCommunicationException(ex);
                        continue;
                    }
                    break;
                }
            }

            return new AvrEeprom414(data, avrDev.ReadEolData());
        }
    }
}

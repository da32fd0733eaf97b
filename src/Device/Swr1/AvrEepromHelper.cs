/*
 * Reads the AVR controller's EEPROM over the Spf link in 32-byte blocks and wraps the 512-byte
 * result in the object for the matching layout version. Spf, Inverter and, where needed, Avr are
 * resolved from the container on each call. Versions 402, 408 and 414 also fetch end-of-line data
 * from Avr once the image is complete. Every block read uses the same retry loop: up to five
 * attempts, a pause after transient errors, a reselect of the controller when the port is offline
 * and a login when one is required. Any other error aborts the whole read.
 */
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
        /// <summary>
        /// Supplies the Spf, Inverter and Avr services; they are resolved per call rather than
        /// cached.
        /// </summary>
        private readonly IContainer _container;

        public AvrEepromHelper(IContainer container)
        {
            _container = container;
        }


        /// <summary>
        /// Uses 17 steps instead of 16. Blocks 0..14 are full 32-byte reads, step 15 reads only the
        /// 31 bytes at 480..510, and step 16 reads the single byte at 511 on its own. If that last
        /// address is reported as not accessible, byte 511 is set to 0 and the image is still
        /// returned.
        /// </summary>
        public AvrEeprom3 ReadEeprom3()
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            // 16 blocks × 32 bytes = 512 bytes, one full image. A block is copied into the buffer
            // only after its read succeeds.
            var data = new byte[16 * 32];
            for (int block = 0; block < 17; block++) {
                // Five attempts per block; a successful read breaks out to the next block.
                for (int attempt = 0; attempt < 5; attempt++) {
                    try {
                        if (block < 15) {
                            spf.ReadMemory(SpfMemoryPage.Eeprom, (ushort)(block * 32), (byte)(1 * 32))
                               .CopyTo(data, block * 32);
                        } else if (block == 15) {
                            spf.ReadMemory(SpfMemoryPage.Eeprom, (ushort)(15 * 32), (byte)31)
                               .CopyTo(data, block * 32);
                        } else if (block == 16) {
                            try {
                                spf.ReadMemory(SpfMemoryPage.Eeprom, (ushort)(15 * 32 + 31), (byte)1)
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
                        // NoAnswer and ChecksumError wait 100 ms and throw on the fifth attempt.
                        // ComPortNotOnline reselects the Ens controller and SpfLoginRequired logs
                        // in, after which the same block is read again. Every other code aborts.
                        switch (ex.ResultCode) {
                            case SpfResultCode.NoAnswer:
                            case SpfResultCode.ChecksumError:
                                Thread.Sleep(100);
                                if (attempt == 4) {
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
                        if (attempt == 4)
                            throw new SpfCommunicationException(ex);
                        continue;
                    }
                    break;
                }
            }

            return new AvrEeprom3(data);
        }

        /// <summary>
        /// Same retry loop as ReadEeprom3, but all 16 blocks, including the last, are read as full
        /// 32-byte blocks.
        /// </summary>
        public AvrEeprom4 ReadEeprom4()
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            var data = new byte[16 * 32];

            for (int block = 0; block < 16; block++) {
                for (int attempt = 0; attempt < 5; attempt++) {
                    try {
                        spf.ReadMemory(SpfMemoryPage.Eeprom, (ushort)(block * 32), (byte)(1 * 32)).CopyTo(data, block * 32);
                    } catch (SpfDllException ex) {
                        switch (ex.ResultCode) {
                            case SpfResultCode.NoAnswer:
                            case SpfResultCode.ChecksumError:
                                Thread.Sleep(100);
                                if (attempt == 4) {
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
                        if (attempt == 4)
                            throw new SpfCommunicationException(ex);
                        continue;
                    }
                    break;
                }
            }

            return new AvrEeprom4(data);
        }

        /// <summary>
        /// Reads only the 16-bit word at offset 80, the SysCapFlags position in the 408 layout. It
        /// goes through the inverter's WithRetry transaction helper instead of the hand-written
        /// retry loop.
        /// </summary>
        public ushort ReadCapFlags4()
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            return inverter.Transaction.WithRetry(SpfController.Ens, () => spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, (byte)80));
        }

        /// <summary>
        /// Same 16-block read as ReadEeprom4. The end-of-line data is read only after all blocks
        /// have succeeded and is passed to the constructor together with the image.
        /// </summary>
        public AvrEeprom402 ReadEeprom402()

        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();
            var avrDev = _container.Resolve<Avr>();

            var data = new byte[16 * 32];

            for (int block = 0; block < 16; block++) {
                for (int attempt = 0; attempt < 5; attempt++) {
                    try {
                        spf.ReadMemory(SpfMemoryPage.Eeprom, (ushort) (block*32), (byte) (1*32)).CopyTo(data, block*32);
                    } catch (SpfDllException ex) {
                        switch (ex.ResultCode) {
                            case SpfResultCode.NoAnswer:
                            case SpfResultCode.ChecksumError:
                                Thread.Sleep(100);
                                if (attempt == 4) {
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
                        if (attempt == 4)
                            throw new SpfCommunicationException(ex);
                        continue;
                    }
                    break;
                }
            }

            return new AvrEeprom402(data, avrDev.ReadEolData());
        }

        /// <summary>
        /// Produces the input for AvrEeprom408(byte[], EolData); the 512-byte buffer matches the
        /// size of InternalEeprom.
        /// </summary>
        public AvrEeprom408 ReadEeprom408()

        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();
            var avrDev = _container.Resolve<Avr>();

            var data = new byte[16 * 32];

            for (int block = 0; block < 16; block++) {
                for (int attempt = 0; attempt < 5; attempt++) {
                    try {
                        spf.ReadMemory(SpfMemoryPage.Eeprom, (ushort)(block * 32), (byte)(1 * 32)).CopyTo(data, block * 32);
                    } catch (SpfDllException ex) {
                        switch (ex.ResultCode) {
                            case SpfResultCode.NoAnswer:
                            case SpfResultCode.ChecksumError:
                                Thread.Sleep(100);
                                if (attempt == 4) {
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
                        if (attempt == 4)
                            throw new SpfCommunicationException(ex);
                        continue;
                    }
                    break;
                }
            }

            return new AvrEeprom408(data, avrDev.ReadEolData());
        }

        /// <summary>
        /// Same read sequence as ReadEeprom408; only the resulting type differs.
        /// </summary>
        public AvrEeprom414 ReadEeprom414() {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();
            var avrDev = _container.Resolve<Avr>();

            var data = new byte[16 * 32];

            for (int block = 0; block < 16; block++) {
                for (int attempt = 0; attempt < 5; attempt++) {
                    try {
                        spf.ReadMemory(SpfMemoryPage.Eeprom, (ushort)(block * 32), (byte)(1 * 32)).CopyTo(data, block * 32);
                    } catch (SpfDllException ex) {
                        switch (ex.ResultCode) {
                            case SpfResultCode.NoAnswer:
                            case SpfResultCode.ChecksumError:
                                Thread.Sleep(100);
                                if (attempt == 4) {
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
                        if (attempt == 4)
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

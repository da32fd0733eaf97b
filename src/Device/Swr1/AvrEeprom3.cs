/*
 * Wraps one 512-byte image of an AVR EEPROM as a packed struct and exposes its identity, parameter
 * and system fields through typed properties, validation, comparison and persistence. Bytes come
 * in from an array or an older AvrEeprom image, are overlaid on InternalEeprom, and go back out by
 * serializing the struct again. Every parameter setter recomputes the 16-bit checksum over bytes
 * 98–223, so the image stays consistent before WriteParameter or WriteEepromAfterReset pushes
 * regions of it to the device over Spf. Those write methods, and ResetEepromToGermanDefault,
 * verify each write by reading it back, and they retry with delays, re-selection or re-login
 * depending on the Spf result code.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using CAsoft.IO.Spf;
using LightCore;

namespace LANRONIX.Device.Swr1
{
    /// <summary>
    ///     Diese Klasse kapselt die Parameter Sektion des AVR-EEPROM Speichers.
    /// </summary>
    [Serializable] internal class AvrEeprom3 : AvrEepromX
    {
        /// <summary>
        /// Sequential layout with Pack = 1 leaves no padding, so field order fixes each byte
        /// offset: identity data at 32–47, system data at 64–95, parameter section at 96–223 and
        /// the err fields at 224–511, 512 bytes in all.
        /// </summary>
        [Serializable] [StructLayout(LayoutKind.Sequential, Pack = 1)] private struct InternalEeprom
        {
            /// <summary>
            /// Offsets 0–31; none of these bytes are read, written or compared by this class.
            /// </summary>
            private readonly ulong prod00;
            private readonly ulong prod01;
            private readonly ulong prod02;
            private readonly ulong prod03;
            /// <summary>
            /// Identity block at 32–47: hardware and software index at 32 and 34, year at 36,
            /// day/tour at 37, serial number at 39, article number at 41, EolOk at 45.
            /// </summary>
            private readonly ushort EolHwIndex;
            private readonly ushort EolSwIndex;
            public readonly byte EolSerialYear;
            public readonly ushort EolSerialDayTour;
            public readonly ushort EolSerialNo;
            public readonly uint EolArticleNo;
            public readonly byte EolOk;
            private readonly ushort eol00;
            /// <summary>
            /// Offsets 48–63; these are left out of Equals and are never written by this class.
            /// </summary>
            private readonly ulong cal00;
            private readonly ulong cal01;
            /// <summary>
            /// System block: SysCheckByte at 64 (0x40) and SysReloadEnable at 66 (0x42), the
            /// addresses used by ResetEepromToGermanDefault and WriteParameter.
            /// </summary>
            private readonly ushort SysCheckByte;
            public ushort SysReloadEnable;
            /// <summary>
            /// SysLifetime sits at 68 (0x44) and SysWorktime at 72 (0x48), matching the addresses
            /// WriteEepromAfterReset writes them to.
            /// </summary>
            public readonly uint SysLifetime;
            public readonly uint SysWorktime;
            private readonly ushort SysWorkflow;
            private readonly ushort SysMemLayout;
            private readonly ulong sys00;
            private readonly ulong sys01;
            /// <summary>
            /// Offset 96, the start of the parameter section; it holds the sum of bytes 98–223 and
            /// so never covers itself.
            /// </summary>
            public ushort ParamChecksum;
            private readonly ushort ParamVersion;
            public byte ParamRestartTime;
            private readonly ulong ParamParameter00;
            private readonly ulong ParamParameter01;
            private readonly ulong ParamParameter02;
            private readonly byte ParamParameter03;
            public byte ParamVoltageLower;
            public ushort ParamVoltageUpper;
            public ushort ParamVoltageAverage;
            public ushort ParamPeriodicTimeMax;
            public ushort ParamPeriodicTimeMin;
            /// <summary>
            /// Offsets 135–223, closing the parameter section that the checksum, Equals,
            /// RecoverEeprom and WriteParameter all treat as one range.
            /// </summary>
            private readonly ulong ParamParameter10;
            private readonly ulong ParamParameter11;
            private readonly ulong ParamParameter12;
            private readonly ulong ParamParameter13;
            private readonly ulong ParamParameter14;
            private readonly ulong ParamParameter15;
            private readonly ulong ParamParameter16;
            private readonly ulong ParamParameter17;
            private readonly ulong ParamParameter18;
            private readonly ulong ParamParameter19;
            private readonly ulong ParamParameter1A;
            private readonly byte ParamParameter1B;
            /// <summary>
            /// Offsets 224–511, the area WriteEepromAfterReset rewrites in 16-byte blocks and two
            /// tail writes.
            /// </summary>
            private readonly ulong err00;
            private readonly ulong err01;
            private readonly ulong err02;
            private readonly ulong err03;
            private readonly ulong err04;
            private readonly ulong err05;
            private readonly ulong err06;
            private readonly ulong err07;
            private readonly ulong err08;
            private readonly ulong err09;
            private readonly ulong err0A;
            private readonly ulong err0B;
            private readonly ulong err0C;
            private readonly ulong err0D;
            private readonly ulong err0E;
            private readonly ulong err0F;
            private readonly ulong err10;
            private readonly ulong err11;
            private readonly ulong err12;
            private readonly ulong err13;
            private readonly ulong err14;
            private readonly ulong err15;
            private readonly ulong err16;
            private readonly ulong err17;
            private readonly ulong err18;
            private readonly ulong err19;
            private readonly ulong err1A;
            private readonly ulong err1B;
            private readonly ulong err1C;
            private readonly ulong err1D;
            private readonly ulong err1E;
            private readonly ulong err1F;
            private readonly ulong err20;
            private readonly ulong err21;
            private readonly ulong err22;
            private readonly ulong err23;
        }

        /// <summary>
        /// The whole EEPROM image held as a value type; setters change it in place, and Clone
        /// copies it by value.
        /// </summary>
        private InternalEeprom eeprom;

        /// <summary>
        ///     Instanziiert eine neue Instanz des <see cref="AvrEeprom3"/> Typen.
        /// </summary>
        private AvrEeprom3() : base(DateTime.Now)
        {
            // All fields start at zero, so the checksum and identity checks in CheckEeprom fail
            // until real data is loaded.
            this.eeprom = new InternalEeprom();
        }

        /// <summary>
        /// Stamps the current time as the read time, unlike the overload below that keeps a given
        /// one.
        /// </summary>
        private AvrEeprom3(InternalEeprom eeprom) : base(DateTime.Now)
        {
            this.eeprom = eeprom;
        }

        /// <summary>
        ///     Instanziiert eine neue Instanz des <see cref="AvrEeprom3"/> Typen.
        /// </summary>
        private AvrEeprom3(InternalEeprom eeprom, DateTime readTime) : base(readTime)
        {
            this.eeprom = eeprom;
        }

        /// <summary>
        ///     Instanziiert eine neue Instanz des <see cref="AvrEeprom3"/> Typen.
        /// </summary>
        public AvrEeprom3(byte[] bytes) : this(SpfTools.ConvertByteArrayToStruct<InternalEeprom>(bytes))
        {
        }

        public override object Clone()
        {
            // Passing the struct copies it by value, so the clone and the original can be changed
            // on their own; the read time is carried over unchanged.
            return new AvrEeprom3(this.eeprom, this.EepromReadTime);
        }

        /// <summary>
        ///     Dies ist die aktuelle Serien-Nummer.
        /// </summary>
        public override SerialNo SerialNo
        {
            get
            {
                // Hands SerialNoOld five bytes: the year, then the low and high byte of the
                // day/tour word, then the low and high byte of the serial number. For example,
                // day/tour 0x0123 gives 0x23, 0x01.
                return new SerialNoOld(new[]
                    {
                        this.eeprom.EolSerialYear,
                        (byte) (this.eeprom.EolSerialDayTour & 0xff),
                        (byte) ((this.eeprom.EolSerialDayTour >> 8) & 0xff),
                        (byte) (this.eeprom.EolSerialNo & 0xff),
                        (byte) ((this.eeprom.EolSerialNo >> 8) & 0xff)
                    });
            }
        }

        /// <summary>
        ///     Dies ist die aktuelle Artikel-Nummer.
        /// </summary>
        public override uint ArticleNo
        {
            get
            {
                // Each of the eight nibbles must be a decimal digit 0–9, so the article number is
                // stored as binary-coded decimal. For example, 0x1234A678 throws because its
                // fourth nibble is 0xA.
                if ((this.eeprom.EolArticleNo & 0xf) > 9)
                {
                    throw new InvalidArticleNoException();
                }

                if (((this.eeprom.EolArticleNo >> 4) & 0xf) > 9)
                {
                    throw new InvalidArticleNoException();
                }

                if (((this.eeprom.EolArticleNo >> 8) & 0xf) > 9)
                {
                    throw new InvalidArticleNoException();
                }

                if (((this.eeprom.EolArticleNo >> 12) & 0xf) > 9)
                {
                    throw new InvalidArticleNoException();
                }

                if (((this.eeprom.EolArticleNo >> 16) & 0xf) > 9)
                {
                    throw new InvalidArticleNoException();
                }

                if (((this.eeprom.EolArticleNo >> 20) & 0xf) > 9)
                {
                    throw new InvalidArticleNoException();
                }

                if (((this.eeprom.EolArticleNo >> 24) & 0xf) > 9)
                {
                    throw new InvalidArticleNoException();
                }

                if (((this.eeprom.EolArticleNo >> 28) & 0xf) > 9)
                {
                    throw new InvalidArticleNoException();
                }

                // The raw BCD word is returned, not its decimal value: 0x12345678 comes back as
                // 305419896.
                return this.eeprom.EolArticleNo;
            }
        }

        // Parameter ---------------------------------------------------------------------
        public override byte VoltageLower
        {
            get
            {
                return this.eeprom.ParamVoltageLower;
            }

            set
            {
                this.eeprom.ParamVoltageLower = value;
                // Each parameter setter recomputes the checksum at once, so the image always
                // passes the checksum test in CheckEeprom after an edit.
                this.UpdateChecksum();
            }
        }

        public override ushort VoltageUpper
        {
            get
            {
                return this.eeprom.ParamVoltageUpper;
            }

            set
            {
                this.eeprom.ParamVoltageUpper = value;
                this.UpdateChecksum();
            }
        }

        public override ushort VoltageAverage
        {
            get
            {
                return this.eeprom.ParamVoltageAverage;
            }

            set
            {
                this.eeprom.ParamVoltageAverage = value;
                this.UpdateChecksum();
            }
        }

        public override float FrequencyLower
        {
            get
            {
                var frequency = float.NaN;
                if (this.eeprom.ParamPeriodicTimeMax > 0)
                {
                    // The stored period converts as frequency = 2,000,000 / period. For example,
                    // 40000 gives 50. A zero period returns NaN rather than dividing by zero.
                    frequency = 1 / (this.eeprom.ParamPeriodicTimeMax / 2e6f);
                }

                return frequency;
            }

            set
            {
                // Inverse of the getter, rounded to whole counts. For example, 50 gives 2,000,000
                // / 50 = 40000, and 49.9 gives 40080.16, stored as 40080.
                var periodicTimeMax = (ushort)Math.Round(2e6f / value, 0);
                this.eeprom.ParamPeriodicTimeMax = periodicTimeMax;
                this.UpdateChecksum();
            }
        }

        public override float FrequencyUpper
        {
            get
            {
                var frequency = float.NaN;
                if (this.eeprom.ParamPeriodicTimeMin > 0)
                {
                    frequency = 1 / (this.eeprom.ParamPeriodicTimeMin / 2e6f);
                }

                return frequency;
            }

            set
            {
                var periodicTimeMin = (ushort)Math.Round(2e6f / value, 0);
                this.eeprom.ParamPeriodicTimeMin = periodicTimeMin;
                this.UpdateChecksum();
            }
        }

        public override ushort RestartTime
        {
            get
            {
                return this.eeprom.ParamRestartTime;
            }

            set
            {
                // Only the low byte is kept because the stored field is one byte wide. For
                // example, 300 (0x12C) is stored as 44 (0x2C).
                this.eeprom.ParamRestartTime = (byte)(value & 0xff);
                this.UpdateChecksum();
            }
        }

        // System ------------------------------------------------------------------------
        public override ushort ReloadEnable
        {
            set
            {
                this.eeprom.SysReloadEnable = value;
                // SysReloadEnable lies at offset 66, outside the checksum range 98–223, so this
                // call leaves the checksum value as it was.
                this.UpdateChecksum();
            }
        }

        public override bool CheckEeprom()
        {
            try
            {
                int i;
                // Formatting the byte as hex and parsing the text as decimal reads it as BCD. For
                // example, 0x15 becomes 15, while 0x1A raises FormatException and the check
                // returns false. The year must fall between 5 and 99.
                i = int.Parse(this.eeprom.EolSerialYear.ToString("X", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                if (i < 5 || i > 99)
                {
                    return false;
                }

                // Only the low three nibbles of the day/tour word are taken as the day number,
                // which must be 1–366. The top nibble is ignored here and in Save.
                i = int.Parse((this.eeprom.EolSerialDayTour & 0x0fff).ToString("X", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                if (i < 1 || i > 366)
                {
                    return false;
                }

                i = int.Parse(this.eeprom.EolSerialNo.ToString("X", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                if (i < 1 || i > 9999)
                {
                    return false;
                }

                // The parsed value is discarded; the parse only rejects a non-decimal nibble.
                // Eight decimal digits, at most 99999999, always fit in an int.
                int.Parse(this.eeprom.EolArticleNo.ToString("X", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return false;
            }

            // EolOk must hold one of exactly two marker values, or the image is rejected.
            if (this.eeprom.EolOk != 0x55 && this.eeprom.EolOk != 0x77)
            {
                return false;
            }

            // Compares the stored checksum with a fresh sum over bytes 98–223, so any parameter
            // change made without UpdateChecksum fails here.
            if (this.eeprom.ParamChecksum != this.CalculateChecksum())
            {
                return false;
            }

            return true;
        }

        public override void UpdateChecksum()
        {
            // The sum leaves out the checksum's own bytes (96–97), so the old stored value does
            // not affect the new one.
            this.eeprom.ParamChecksum = this.CalculateChecksum();
        }

        protected virtual ushort CalculateChecksum()
        {
            var bytes = this.ToByteArray();
            ushort checksum = 0;
            // Adds the 126 bytes 98–223. The largest possible sum is 126 × 255 = 32130, so the
            // ushort never wraps.
            for (var i = 98; i <= 223; i++)
            {
                checksum += bytes[i];
            }

            return checksum;
        }

        public static AvrEeprom3 FromOldAvrEeprom(AvrEeprom ee)
        {
            // Reinterprets the older class's raw bytes with this layout and keeps its read time,
            // so both images share the same byte positions.
            return new AvrEeprom3(SpfTools.ConvertByteArrayToStruct<InternalEeprom>(ee.ToByteArray()), ee.EepromReadTime);
        }

        private byte[] ToByteArray()
        {
            // Serializes the struct in field order with no padding, so array indices equal the
            // offsets listed on InternalEeprom.
            return SpfTools.ConvertStructToByteArray(this.eeprom);
        }

        public override bool Equals(AvrEepromX ee)
        {
            // Images of another subclass are never equal, even when their bytes match.
            if (ee.GetType() != this.GetType())
            {
                return false;
            }

            var ee3 = (AvrEeprom3) ee;
            if (ee3.eeprom.EolArticleNo != this.eeprom.EolArticleNo)
            {
                return false;
            }

            if (ee3.eeprom.EolSerialYear != this.eeprom.EolSerialYear)
            {
                return false;
            }

            if (ee3.eeprom.EolSerialDayTour != this.eeprom.EolSerialDayTour)
            {
                return false;
            }

            if (ee3.eeprom.EolSerialNo != this.eeprom.EolSerialNo)
            {
                return false;
            }

            var bytes = this.ToByteArray();
            var otherBytes = ee3.ToByteArray();
            // Bytes 32–45 span the identity block from the hardware index through EolOk.
            for (var i = 32; i <= 45; i++)
            {
                if (bytes[i] != otherBytes[i])
                {
                    return false;
                }
            }

            // Bytes 64–67 are SysCheckByte and SysReloadEnable; lifetime, worktime and workflow at
            // 68–77 are skipped.
            for (var i = 64; i <= 67; i++)
            {
                if (bytes[i] != otherBytes[i])
                {
                    return false;
                }
            }

            // Bytes 78–79 are SysMemLayout.
            for (var i = 78; i <= 79; i++)
            {
                if (bytes[i] != otherBytes[i])
                {
                    return false;
                }
            }

            // Bytes 96–223 are the whole parameter section including the checksum; the err area
            // from 224 on is not compared.
            for (var i = 96; i <= 223; i++)
            {
                if (bytes[i] != otherBytes[i])
                {
                    return false;
                }
            }

            return true;
        }

        public override bool EqualsEol(AvrEepromX ee)
        {
            // Unlike Equals, only the article number and the three serial fields are compared, so
            // images of one device with different parameters match.
            if (ee.GetType() != this.GetType())
            {
                return false;
            }

            var ee3 = (AvrEeprom3) ee;
            if (ee3.eeprom.EolArticleNo != this.eeprom.EolArticleNo)
            {
                return false;
            }

            if (ee3.eeprom.EolSerialYear != this.eeprom.EolSerialYear)
            {
                return false;
            }

            if (ee3.eeprom.EolSerialDayTour != this.eeprom.EolSerialDayTour)
            {
                return false;
            }

            if (ee3.eeprom.EolSerialNo != this.eeprom.EolSerialNo)
            {
                return false;
            }

            return true;
        }

        public override void Save(string appPath)
        {
            // Builds the name from hex digits of the identity fields plus a UTC timestamp. For
            // example, article 0x12345678, year 0x15, day/tour 0x0123 and serial 0x0042 give
            // "ENS_12345678151230042_" followed by yyyyMMddHHmmss and ".dat".
            var path = Path.Combine(appPath, "ENS_" + this.eeprom.EolArticleNo.ToString("X8", CultureInfo.InvariantCulture) + this.eeprom.EolSerialYear.ToString("X2", CultureInfo.InvariantCulture) + (this.eeprom.EolSerialDayTour & 0x0fff).ToString("X3", CultureInfo.InvariantCulture) + this.eeprom.EolSerialNo.ToString("X4", CultureInfo.InvariantCulture) + "_" + DateTime.Now.ToUniversalTime().ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + ".dat");
            this.SaveAs(path);
        }

        /// <summary>
        ///     Schreibt den Inhalt des Eeprom-Buffers in den Eeprom-Speicher des Wechselrichters.
        /// </summary>
        /// <param name="container">An <see cref="IContainer"/> instance.</param>
        public void WriteEepromAfterReset(IContainer container)
        {
            // Spf carries the reads and writes; Inverter is used only to re-select or log in to
            // the Ens controller when a write fails with those result codes.
            var spf = container.Resolve<Spf>();
            var inverter = container.Resolve<Inverter>();

            const byte STEP = 16;
            // One snapshot of the image is taken before any write, so every region comes from the
            // same state.
            var bytes = this.ToByteArray();
            // Region map: i = 0 and i = 1 write lifetime (0x44) and worktime (0x48); i = 2–18
            // write seventeen 16-byte blocks at 224–495; i = 19 writes 496–510; i = 20 writes byte
            // 511.
            for (var i = 0; i < 21; i++)
            {
                int j;
                for (j = 0; j < 8; j++)
                {
                    try
                    {
                        // Set to false when the readback differs from what was written. That
                        // causes a 100 ms pause and another attempt, and on the fifth attempt
                        // (j == 4) an exception.
                        var verified = true;
                        if (i == 0)
                        {
                            // Written as a single uint and verified by reading one back.
                            spf.WriteMemory(SpfMemoryPage.Eeprom, 0x44, this.eeprom.SysLifetime);
                            if (spf.ReadMemory<uint>(SpfMemoryPage.Eeprom, 0x44) != this.eeprom.SysLifetime)
                            {
                                verified = false;
                            }
                        }
                        else if (i == 1)
                        {
                            spf.WriteMemory(SpfMemoryPage.Eeprom, 0x48, this.eeprom.SysWorktime);
                            if (spf.ReadMemory<uint>(SpfMemoryPage.Eeprom, 0x48) != this.eeprom.SysWorktime)
                            {
                                verified = false;
                            }
                        }
                        else if (i == 19)
                        {
                            // Fifteen bytes at 0x1F0 close the gap between the last 16-byte block,
                            // which ends at 495, and the final byte at 511.
                            var buf = new byte[15];

                            Array.Copy(bytes, 0x1f0, buf, 0, 15);
                            spf.WriteMemory(SpfMemoryPage.Eeprom, 0x1f0, buf);
                            var readBack = spf.ReadMemory(SpfMemoryPage.Eeprom, 0x1f0, 15);
                            for (var k = 0; k < 15; k++)
                            {
                                if (buf[k] != readBack[k])
                                {
                                    verified = false;
                                }
                            }
                        }
                        else if (i == 20)
                        {
                            try
                            {
                                // The last byte is written on its own, and an
                                // SpfAddressNotAccessible result is accepted as done without
                                // verification.
                                var buf = new byte[1];
                                Array.Copy(bytes, 0x1ff, buf, 0, 1);
                                spf.WriteMemory(SpfMemoryPage.Eeprom, 0x1ff, buf);
                                var readBack = spf.ReadMemory(SpfMemoryPage.Eeprom, 0x1ff, 1);
                                for (var k = 0; k < 1; k++)
                                {
                                    if (buf[k] != readBack[k])
                                    {
                                        verified = false;
                                    }
                                }
                            }
                            catch (SpfDllException ex)
                            {
                                if (ex.ResultCode != SpfResultCode.SpfAddressNotAccessible)
                                {
                                    throw;
                                }
                            }
                        }
                        else
                        {
                            var buf = new byte[STEP];
                            // For example, i = 2 writes bytes 224–239 and i = 18 writes bytes
                            // 480–495; the array index and the device address are the same.
                            Array.Copy(bytes, 14 * STEP + (i - 2) * STEP, buf, 0, STEP);
                            spf.WriteMemory(SpfMemoryPage.Eeprom, (ushort) (14 * STEP + (i - 2) * STEP), buf);
                            var readBack = spf.ReadMemory(SpfMemoryPage.Eeprom, (ushort) (14 * STEP + (i - 2) * STEP), STEP);
                            for (var k = 0; k < STEP; k++)
                            {
                                if (buf[k] != readBack[k])
                                {
                                    verified = false;
                                }
                            }
                        }

                        if (!verified)
                        {
                            Thread.Sleep(100);
                            if (j == 4)
                            {
                                throw new SpfCommunicationException("unable to rewrite eeprom after reset");
                            }

                            continue;
                        }
                    }
                    catch (SpfDllException ex)
                    {
                        // Handling by result code: NoAnswer pauses 100 ms and counts toward the j
                        // == 4 limit, login failure aborts, and any other code is rethrown
                        // wrapped.
                        switch (ex.ResultCode)
                        {
                            case SpfResultCode.NoAnswer:
                                Thread.Sleep(100);
                                if (j == 4)
                                {
                                    throw new SpfCommunicationException(ex);
                                }

                                break;
                            // These two cases retry at once, with no pause and no j == 4 limit.
                            // Only the eight passes of the inner loop bound them, and running out
                            // of passes throws.
                            case SpfResultCode.ComPortNotOnline:
                                inverter.Select(SpfController.Ens);
                                break;
                            case SpfResultCode.SpfLoginRequired:
                                if (!inverter.Login(SpfController.Ens))
                                {
                                    throw new SpfCommunicationException("avr: no login possible");
                                }

                                break;
                            default:
                                throw new SpfCommunicationException(ex);
                        }

                        continue;
                    }

                    // Reached only after a verified write (or the tolerated last byte), moving on
                    // to the next region.
                    break;
                }
                // Eight attempts without a matching readback leave the region unwritten.
                if (j == 8)
                    throw new SpfCommunicationException("unable to rewrite eeprom after reset");
            }
        }

        public override void WriteParameter(IContainer container)
        {
            var spf = container.Resolve<Spf>();
            var inverter = container.Resolve<Inverter>();

            // Same retry scheme as WriteEepromAfterReset but for the parameter section: 32-byte
            // blocks, and only SysReloadEnable from the system block.
            const byte STEP = 32;
            var bytes = this.ToByteArray();
            // Region 0 is SysReloadEnable at 0x42; regions 1–4 are bytes 96–127, 128–159, 160–191
            // and 192–223, the whole checksummed parameter section.
            for (var i = 0; i < 5; i++)
            {
                int j;
                for (j = 0; j < 8; j++)
                {
                    try
                    {
                        var verified = true;
                        if (i == 0)
                        {
                            spf.WriteMemory(SpfMemoryPage.Eeprom, 0x42, this.eeprom.SysReloadEnable);
                            if (spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, 0x42) != this.eeprom.SysReloadEnable)
                            {
                                verified = false;
                            }
                        }
                        else
                        {
                            var buf = new byte[STEP];
                            // For example, i = 4 copies bytes 192–223. The start address always
                            // stays at 192 or below, so the byte cast keeps it unchanged.
                            Array.Copy(bytes, 96 + (i - 1) * STEP, buf, 0, STEP);
                            spf.WriteMemory(SpfMemoryPage.Eeprom, (byte) (96 + (i - 1) * STEP), buf);
                            var readBack = spf.ReadMemory(SpfMemoryPage.Eeprom, (byte) (96 + (i - 1) * STEP), STEP);
                            for (var k = 0; k < STEP; k++)
                            {
                                if (buf[k] != readBack[k])
                                {
                                    verified = false;
                                }
                            }
                        }

                        // A mismatched readback pauses 100 ms and retries. If attempt j == 4 fails
                        // this way, the method throws, so repeated mismatches allow at most five
                        // attempts.
                        if (!verified)
                        {
                            Thread.Sleep(100);
                            if (j == 4)
                            {
                                throw new SpfCommunicationException("unable to write parameters to eeprom");
                            }

                            continue;
                        }
                    }
                    catch (SpfDllException ex)
                    {
                        // ComPortNotOnline and SpfLoginRequired retry at once without a pause and
                        // without the j == 4 limit; only the eight passes bound them. NoAnswer
                        // pauses 100 ms and throws if it occurs on attempt j == 4.
                        switch (ex.ResultCode)
                        {
                            case SpfResultCode.NoAnswer:
                                Thread.Sleep(100);
                                if (j == 4)
                                {
                                    throw new SpfCommunicationException(ex);
                                }

                                break;
                            case SpfResultCode.ComPortNotOnline:
                                inverter.Select(SpfController.Ens);
                                break;
                            case SpfResultCode.SpfLoginRequired:
                                if (!inverter.Login(SpfController.Ens))
                                {
                                    throw new SpfCommunicationException("avr: no login possible");
                                }

                                break;
                            default:
                                throw new SpfCommunicationException(ex);
                        }

                        continue;
                    }

                    // A verified write leaves the retry loop for this block.
                    break;
                }
                // Eight attempts without a verified write leave the block unwritten.
                if (j == 8)
                    throw new SpfCommunicationException("unable to write parameters to eeprom");
            }
        }

        /// <summary>
        ///     Übernimmt die Parameter aus der angegebenen EEPROM Datenstruktur.
        /// </summary>
        /// <param name="ee"></param>
        public override void RecoverEeprom(AvrEepromX ee)
        {
            // Images of another type, and null, are ignored without changing anything.
            var ree = ee as AvrEeprom3;
            if (ree == null)
            {
                return;
            }

            var bytes = this.ToByteArray();
            var otherBytes = ree.ToByteArray();
            // Copies the whole parameter section including the checksum, so the result passes the
            // checksum test exactly when the source image did.
            for (var i = 96; i <= 223; i++)
            {
                bytes[i] = otherBytes[i];
            }

            this.eeprom = SpfTools.ConvertByteArrayToStruct<InternalEeprom>(bytes);
            // SysReloadEnable lies outside 96–223 and is carried over on its own after the struct
            // is rebuilt from the merged bytes.
            this.eeprom.SysReloadEnable = ree.eeprom.SysReloadEnable;
        }

        /// <summary>
        ///     Setzt die Anwenderparameter des EEPROMs auf Standard.
        /// </summary>
        /// <param name="container">An <see cref="IContainer"/> instance.</param>
        public static bool ResetEepromToGermanDefault(IContainer container)
        {
            var spf = container.Resolve<Spf>();
            var inverter = container.Resolve<Inverter>();

            // Up to five attempts. A readback mismatch retries at once with no pause, and the
            // method returns false only when all five attempts run without a matching readback.
            for (var i = 0; i < 5; i++)
            {
                try
                {
                    // The four bytes cover offsets 0x40–0x43, SysCheckByte and SysReloadEnable,
                    // written in one call.
                    spf.WriteMemory(SpfMemoryPage.Eeprom, 0x40, new byte[] { 0x00, 0x00, 0xa5, 0x5a });
                    var buf = spf.ReadMemory(SpfMemoryPage.Eeprom, 0x40, 4);
                    // Success needs all four bytes to read back exactly as written.
                    if (buf[0] == 0x00 && buf[1] == 0x00 && buf[2] == 0xa5 && buf[3] == 0x5a)
                    {
                        return true;
                    }
                }
                catch (SpfDllException ex)
                {
                    switch (ex.ResultCode)
                    {
                        case SpfResultCode.NoAnswer:
                            Thread.Sleep(100);
                            if (i == 4)
                            {
                                throw new SpfCommunicationException(ex);
                            }

                            break;
                        case SpfResultCode.ComPortNotOnline:
                            inverter.Select(SpfController.Ens);
                            break;
                        case SpfResultCode.SpfLoginRequired:
                            if (!inverter.Login(SpfController.Ens))
                            {
                                throw new SpfCommunicationException("avr: no login possible");
                            }

                            break;
                        default:
                            throw new SpfCommunicationException(ex);
                    }
                }
            }

            // Five attempts passed with no matching readback and no exception that threw.
            return false;
        }
    }
}

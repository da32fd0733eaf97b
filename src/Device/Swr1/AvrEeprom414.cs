/*
 * Wraps a packed 512-byte EEPROM image and separate EOL data, and exposes the image's parameter
 * block as typed properties. Frequency properties convert between Hz and period counts of a
 * 2e6-per-second clock. Time properties scale stored values by 10. Every setter recomputes a
 * 16-bit byte sum over 0x62–0x9F, which CheckEeprom compares together with an EOL marker.
 * WriteParameter sends the reload-enable word and the two 32-byte parameter pages to the device,
 * reading each back to verify and retrying on failure. Equals, RecoverEeprom and Save all work on
 * the serialized byte image.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using CAsoft.IO.Spf;
using LightCore;
using System.IO;

namespace LANRONIX.Device.Swr1
{
    // ReSharper disable once InconsistentNaming
    [Serializable]
    class AvrEeprom414 : AvrEepromX, IAvrEeprom408, IAvrEeprom414
    {
        #region Fields

        /// <summary>
        /// Counts per second behind every period field: frequency = TimerClock / count. For
        /// example, a stored count of 40000 reads as 2e6 / 40000 = 50 Hz.
        /// </summary>
        private const float TimerClock = 2e6f;

        /// <summary>
        /// The device image as a value-type struct. Setters change its fields in place, and
        /// ToByteArray serializes it again on each call, so the checksum and comparisons always see
        /// the latest edits.
        /// </summary>
        private InternalEeprom eeprom;
        /// <summary>
        /// Supplies the serial number, the article number and the Ok marker tested by CheckEeprom.
        /// It lives outside the byte image, so it is never part of the checksum or the parameter
        /// write.
        /// </summary>
        private EolData eol;

        #endregion

        #region c'tor

        // Manuell erzeugter Eeprom-Datensatz (bzw. fehlende Ack-Message), da kein Land angegeben ist
        internal AvrEeprom414()
            : base(DateTime.Now)
        {
            // eol is not assigned here and keeps its default value; only the image starts fresh.
            this.eeprom = new InternalEeprom();
        }

        // Aus auf der Anreglung gemessenen Werten erzeugter Eeprom Datensatz
        AvrEeprom414(InternalEeprom eeprom, EolData eol)
            : base(DateTime.Now)
        {
            this.eeprom = eeprom;
            this.eol = eol;
        }

        // Aus auf der Anreglung gemessenen Werten erzeugter Eeprom Datensatz mit vorgegebener Lesezeit
        AvrEeprom414(InternalEeprom eeprom, EolData eol, DateTime readTime)
            : base(readTime)
        {
            this.eeprom = eeprom;
            this.eol = eol;
        }

        // Erzeugt über eine Laden-Operation aus einer Datei erzeugter Eeprom-Datensatz
        public AvrEeprom414(byte[] bytes, EolData eol)
            : this(SpfTools.ConvertByteArrayToStruct<InternalEeprom>(bytes), eol)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Mirrors RestartTime into the one-byte ParamStartUpTimeFast, clamped at 255: a restart
        /// time of 300 stores 255, and 120 stores 120. It runs in the RestartTime setter and again
        /// in WriteParameter, so the byte matches before the checksum is built.
        /// </summary>
        private void FixRestartTime()
        {
            if (RestartTime > byte.MaxValue)
                eeprom.ParamStartUpTimeFast = byte.MaxValue;
            else
                eeprom.ParamStartUpTimeFast = (byte)RestartTime;
        }



        public override object Clone()
        {
            // InternalEeprom is a struct, so passing it copies the image, and later edits to the
            // clone leave this object unchanged. The original read time is carried over instead of
            // the current time.
            return new AvrEeprom414(eeprom, eol, this.EepromReadTime);
        }

        public override SerialNo SerialNo
        {
            get { return this.eol.GetSerialNo(); }
        }

        public override uint ArticleNo
        {
            get { return this.eol.GetArticleNo(); }
        }

        public override byte VoltageLower
        {
            get { return eeprom.ParamVoltageLowerStage1; }
            set
            {
                // Every parameter setter follows this pattern: write the field, then recompute
                // ParamChecksum, so CheckEeprom still passes after the edit.
                eeprom.ParamVoltageLowerStage1 = value;
                UpdateChecksum();
            }
        }

        public override ushort VoltageUpper
        {
            get { return eeprom.ParamVoltageUpperStage1; }
            set
            {
                eeprom.ParamVoltageUpperStage1 = value;
                UpdateChecksum();
            }
        }

        public override ushort VoltageAverage
        {
            get { return eeprom.ParamVoltageAverage10Min; }
            set
            {
                eeprom.ParamVoltageAverage10Min = value;
                UpdateChecksum();
            }
        }

        public override float FrequencyLower
        {
            get
            {
                var frequency = float.NaN;
                // A zero count yields NaN instead of dividing by zero.
                if (eeprom.ParamPeriodicTimeMaxStage1 > 0)
                    frequency = 1 / (eeprom.ParamPeriodicTimeMaxStage1 / TimerClock);
                return frequency;
            }
            set
            {
                // Rounds to whole counts: 47.5 Hz gives 2e6 / 47.5 = 42105.26 → 42105, which reads
                // back as about 47.5003 Hz. The count must fit a ushort, so the frequency has to
                // stay above roughly 30.52 Hz (2e6 / 65535).
                var periodicTime =
                    (ushort)Math.Round(TimerClock / value, 0);
                eeprom.ParamPeriodicTimeMaxStage1 = periodicTime;
                UpdateChecksum();
            }
        }

        public override float FrequencyUpper
        {
            // Uses the minimum-period field, because a shorter period means a higher frequency.
            // Otherwise it converts exactly like FrequencyLower.
            get
            {
                var frequency = float.NaN;
                if (eeprom.ParamPeriodicTimeMinStage1 > 0)
                    frequency = 1 / (eeprom.ParamPeriodicTimeMinStage1 / TimerClock);
                return frequency;
            }
            set
            {
                var periodicTime =
                    (ushort)Math.Round(TimerClock / value, 0);
                eeprom.ParamPeriodicTimeMinStage1 = periodicTime;
                UpdateChecksum();
            }
        }

        public override ushort RestartTime
        {
            // Keeps the full 16-bit value. The setter also refreshes the clamped one-byte copy
            // before the checksum is recomputed.
            get { return eeprom.ParamRestartTime; }
            set
            {
                eeprom.ParamRestartTime = value;
                FixRestartTime();
                UpdateChecksum();
            }
        }

        #region from AvrEeprom413

        /// <summary>
        /// Stored in units of 10: a byte of 25 reads as 250. The setter divides as an integer, so
        /// 125 stores 12 and reads back as 120. The largest readable value is 2550.
        /// </summary>
        public virtual ushort VoltageLowerTime
        {
            get { return (ushort) (eeprom.ParamVoltageLowerStage1Time*10); }
            set
            {
                eeprom.ParamVoltageLowerStage1Time = (byte)(value / 10);
                UpdateChecksum();
            }
        }

        public virtual byte VoltageLowerStage2
        {
            get { return eeprom.ParamVoltageLowerStage2; }
            set
            {
                eeprom.ParamVoltageLowerStage2 = value;
                UpdateChecksum();
            }
        }

        public virtual ushort VoltageLowerStage2Time
        {
            get { return (ushort)(eeprom.ParamVoltageLowerStage2Time * 10); }
            set
            {
                eeprom.ParamVoltageLowerStage2Time = (byte)(value / 10);
                UpdateChecksum();
            }
        }

        public virtual ushort VoltageUpperTime
        {
            get { return (ushort)(eeprom.ParamVoltageUpperStage1Time * 10); }
            set
            {
                eeprom.ParamVoltageUpperStage1Time = (byte)(value / 10);
                UpdateChecksum();
            }
        }

        public virtual ushort VoltageUpperStage2
        {
            get { return eeprom.ParamVoltageUpperStage2; }
            set
            {
                eeprom.ParamVoltageUpperStage2 = value;
                UpdateChecksum();
            }
        }

        public virtual ushort VoltageUpperStage2Time
        {
            get { return (ushort)(eeprom.ParamVoltageUpperStage2Time * 10); }
            set
            {
                eeprom.ParamVoltageUpperStage2Time = (byte)(value / 10);
                UpdateChecksum();
            }
        }

        public virtual ushort FrequencyLowerTime
        {
            get { return (ushort)(eeprom.ParamPeriodicTimeMaxStage1Time * 10); }
            set
            {
                eeprom.ParamPeriodicTimeMaxStage1Time = (byte)(value / 10);
                UpdateChecksum();
            }
        }

        public virtual float FrequencyLowerStage2
        {
            get
            {
                var frequency = float.NaN;
                if (eeprom.ParamPeriodicTimeMaxStage2 > 0)
                    frequency = 1 / (eeprom.ParamPeriodicTimeMaxStage2 / TimerClock);
                return frequency;
            }
            set
            {
                var periodicTime = (ushort)Math.Round(TimerClock / value, 0);
                eeprom.ParamPeriodicTimeMaxStage2 = periodicTime;
                UpdateChecksum();
            }
        }

        public virtual ushort FrequencyLowerStage2Time
        {
            // Unlike the other stage times, the backing field is 16-bit, so the stored count is
            // not capped at 255.
            get { return (ushort)(eeprom.ParamPeriodicTimeMaxStage2Time * 10); }
            set
            {
                eeprom.ParamPeriodicTimeMaxStage2Time = (ushort)(value / 10);
                UpdateChecksum();
            }
        }

        public virtual ushort FrequencyUpperTime
        {
            get { return (ushort)(eeprom.ParamPeriodicTimeMinStage1Time * 10); }
            set
            {
                eeprom.ParamPeriodicTimeMinStage1Time = (byte)(value / 10);
                UpdateChecksum();
            }
        }

        public virtual ushort RestartTimeAfterError
        {
            get { return eeprom.ParamRestartTimeAfterError; }
            set
            {
                eeprom.ParamRestartTimeAfterError = value;
                UpdateChecksum();
            }
        }

        #endregion

        #region from AvrEeprom414

        public virtual byte RestartVoltageLower
        {
            get { return eeprom.ParamRestartVoltageLower; }
            set
            {
                eeprom.ParamRestartVoltageLower = value;
                UpdateChecksum();
            }
        }

        public virtual ushort RestartVoltageUpper
        {
            get { return eeprom.ParamRestartVoltageUpper; }
            set
            {
                eeprom.ParamRestartVoltageUpper = value;
                UpdateChecksum();
            }
        }

        /// <summary>
        /// Maps to the restart maximum period, i.e. the lowest restart frequency, using the same
        /// count/Hz conversion and zero-count NaN rule.
        /// </summary>
        public virtual float RestartFrequencyLower
        {
            get
            {
                var frequency = float.NaN;
                if (eeprom.ParamRestartPeriodicTimeMax > 0)
                    frequency = 1 / (eeprom.ParamRestartPeriodicTimeMax / TimerClock);
                return frequency;
            }
            set
            {
                var periodicTime = (ushort)Math.Round(TimerClock / value, 0);
                eeprom.ParamRestartPeriodicTimeMax = periodicTime;
                UpdateChecksum();
            }
        }

        public virtual float RestartFrequencyUpper
        {
            get
            {
                var frequency = float.NaN;
                if (eeprom.ParamRestartPeriodicTimeMin > 0)
                    frequency = 1 / (eeprom.ParamRestartPeriodicTimeMin / TimerClock);
                return frequency;
            }
            set
            {
                var periodicTime = (ushort)Math.Round(TimerClock / value, 0);
                eeprom.ParamRestartPeriodicTimeMin = periodicTime;
                UpdateChecksum();
            }
        }

        #endregion

        public override ushort ReloadEnable
        {
            set
            {
                // SysReloadEnable sits at 0x42, outside the summed range 0x62–0x9F, so recomputing
                // the checksum here yields the same value.
                eeprom.SysReloadEnable = value;
                UpdateChecksum();
            }
        }

        public override bool CheckEeprom()
        {
            // Fails unless eol.Ok holds one of the two accepted marker values. It then requires
            // the stored checksum to equal a fresh sum over the current image.
            if ((eol.Ok != 0x55) && (eol.Ok != 0x77))
                return false;
            return (eeprom.ParamChecksum == CalculateChecksum());
        }

        public override void UpdateChecksum()
        {
            eeprom.ParamChecksum = CalculateChecksum();
        }

        /// <summary>
        /// Plain byte sum over the parameter block after its two checksum bytes at 0x60–0x61, so
        /// storing the result does not change the sum. 62 bytes of at most 255 give 15810, so the
        /// ushort never wraps.
        /// </summary>
        protected virtual ushort CalculateChecksum()
        {
            var array = ToByteArray();
            ushort sum = 0;
            for (int loop = 0x62; loop <= 0x9f; loop++)
                sum += array[loop];
            return sum;
        }

        private byte[] ToByteArray()
        {
            return SpfTools.ConvertStructToByteArray(eeprom);
        }

        /// <summary>
        /// After type, article and serial match, only three image regions are compared: the system
        /// words at 0x40–0x43, the layout word at 0x4E–0x4F and the parameter block 0x60–0x9F with
        /// its checksum. Differences in lifetime, worktime, system parameters or the error buffer
        /// still count as equal.
        /// </summary>
        public override bool Equals(AvrEepromX ee)
        {
            if (ee.GetType() != this.GetType())
                return false;
            var other = (AvrEeprom414)ee;
            if (other.eol.GetArticleNo() != this.eol.GetArticleNo())
                return false;
            if (other.eol.GetSerialNo()!= this.eol.GetSerialNo())
                return false;
            var bytes = ToByteArray();
            var otherBytes = other.ToByteArray();
            // Check-Byte und Reload Enable
            for (int loop = 0x40; loop <= 0x43; loop++)
                if (bytes[loop] != otherBytes[loop])
                    return false;
            // Speicherlayout
            for (int loop = 0x4e; loop <= 0x4f; loop++)
                if (bytes[loop] != otherBytes[loop])
                    return false;
            // Parameter kompletter Bereich
            const int fromParameter = 0x60;
            const int toParameter = 0x9f;
            for (int loop = fromParameter; loop <= toParameter; loop++)
                if (bytes[loop] != otherBytes[loop])
                    return false;
            return true;
        }

        /// <summary>
        /// Identity-only comparison: the same concrete type, article number and serial number, with
        /// no image bytes examined.
        /// </summary>
        public override bool EqualsEol(AvrEepromX ee)
        {
            if (ee.GetType() != this.GetType())
                return false;
            var other = (AvrEeprom414)ee;
            if (other.eol.GetArticleNo() != this.eol.GetArticleNo())
                return false;
            if (other.eol.GetSerialNo() != this.eol.GetSerialNo())
                return false;
            return true;
        }

        public override void Save(string appPath)
        {
            // Characters invalid in file names are replaced by '_', e.g. "AB/12" becomes "AB_12".
            // The current UTC time is appended as 14 digits in invariant culture, so names sort by
            // write time. The actual writing is left to SaveAs.
            var serial = this.SerialNo.ToString();
            foreach (var c in Path.GetInvalidFileNameChars())
                serial = serial.Replace(c, '_');
            var fileName = Path.Combine(appPath,
                "ENS_" + serial + "_" + DateTime.Now.ToUniversalTime().ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) +
                ".dat");
            SaveAs(fileName);
        }

        /// <summary>
        /// Needs a container that resolves both the Spf link and the Inverter. Writes three blocks
        /// in order and throws SpfCommunicationException when a block cannot be verified.
        /// </summary>
        public override void WriteParameter(IContainer container)
        {
            const int maxRetries = 4;

            var spf = container.Resolve<Spf>();
            var inverter = container.Resolve<Inverter>();
            // Clamps and checksums before taking the byte snapshot, so the pages sent carry a
            // consistent start-up byte and checksum.
            FixRestartTime();
            UpdateChecksum();
            var array = ToByteArray();
            // erste Seite ist Reload Enable, danach zwei Parameterseiten
            for (int page = 0; page < 3; page++)
            {
                int loop;
                // Up to eight attempts per block. A failed verification or a NoAnswer throws when
                // it happens at attempt index 4, the fifth try. Reselect and login attempts also
                // use up indexes, which is why the final check after the loop exists.
                for (loop = 0; loop < maxRetries * 2; loop++)
                {
                    try
                    {
                        var cmdok = true;
                        if (page == 0)
                        {
                            // Page 0 sends only the reload-enable word at 0x42 and reads it back
                            // as a ushort for comparison.
                            spf.WriteMemory(SpfMemoryPage.Eeprom, 0x42, eeprom.SysReloadEnable);
                            if (spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, 0x42) != eeprom.SysReloadEnable)
                                cmdok = false;
                        }
                        else
                        {
                            // Pages 1 and 2 are the 32-byte slices at 0x60 and 0x80, which
                            // together cover the whole parameter block including the checksum. A
                            // single differing byte in the read-back marks the attempt as failed.
                            var part = new byte[0x20];
                            Array.Copy(array, 0x60 + ((page - 1)*0x20), part, 0, 0x20);
                            spf.WriteMemory(SpfMemoryPage.Eeprom, (byte) (0x60 + ((page - 1)*0x20)), part);
                            var readBack = spf.ReadMemory(SpfMemoryPage.Eeprom, (byte) (0x60 + ((page - 1)*0x20)), 0x20);
                            for (int loop2 = 0; loop2 < 0x20; loop2++)
                                if (part[loop2] != readBack[loop2])
                                    cmdok = false;
                        }
                        if (!cmdok)
                        {
                            Thread.Sleep(100);
                            // After a 100 ms pause, attempt index 4 ends the write with an
                            // exception instead of retrying again.
                            if (loop == maxRetries)
                                throw new SpfCommunicationException("unable to write parameters to eeprom");
                        }
                        else
                            break;
                    }
                    catch (SpfDllException sdex)
                    {
                        switch (sdex.ResultCode)
                        {
                            case SpfResultCode.NoAnswer:
                                Thread.Sleep(100);
                                if (loop == maxRetries)
                                    throw new SpfCommunicationException(sdex);
                                break;
                            // Reselects the controller without pausing; the loop then retries with
                            // the next attempt index.
                            case SpfResultCode.ComPortNotOnline:
                                inverter.Select(SpfController.Ens);
                                break;
                            case SpfResultCode.SpfLoginRequired:
                                // A refused login aborts at once; a successful login simply
                                // retries the write.
                                if (!inverter.Login(SpfController.Ens))
                                    throw new SpfCommunicationException("avr: no login possible");
                                break;
                            // Any other result code aborts immediately, with the original
                            // exception wrapped.
                            default:
                                throw new SpfCommunicationException(sdex);
                        }
                    }
                }
                // Eight attempts without a verified write leave the block unwritten.
                if (loop == maxRetries * 2)
                    throw new SpfCommunicationException("unable to write parameters to eeprom");
            }
        }

        public override void RecoverEeprom(AvrEepromX ee)
        {
            // Only another AvrEeprom414 can serve as the source; any other type leaves this image
            // unchanged.
            var source = ee as AvrEeprom414;
            if (source == null)
                return;
            // The block copy includes the checksum bytes at 0x60–0x61, so the stored checksum
            // stays matched to the copied parameters without calling UpdateChecksum. Everything
            // outside the block keeps this instance's values, except the reload-enable word taken
            // from the source below.
            var bytes = this.ToByteArray();
            var sourceBytes = source.ToByteArray();
            for (var i = 0x60; i <= 0x9f; i++)
                bytes[i] = sourceBytes[i];
            // Parameter aus der Firmware beginnen bei Adresse 0x60 bis 0x9f.
            eeprom = SpfTools.ConvertByteArrayToStruct<InternalEeprom>(bytes);
            eeprom.SysReloadEnable = source.eeprom.SysReloadEnable;
        }

        #endregion

        #region Strukturen

        /// <summary>
        /// Pack = 1 removes padding, so field offsets equal the device addresses used elsewhere.
        /// Production takes 0x00–0x1F, EOL 0x20–0x2F, cal 0x30–0x3F, system 0x40–0x5F, parameters
        /// 0x60–0x9F, system parameters 0xA0–0xDF and the error buffer 0xE0–0x1FF, 512 bytes in
        /// total.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        private struct InternalEeprom
        {
            #region Produktion

            #pragma warning disable 169
            /// <summary>
            /// No property writes this region, so it passes through loads, clones and recoveries
            /// unchanged.
            /// </summary>
            private readonly ulong _prod00;
            private readonly ulong _prod01;
            private readonly ulong _prod02;
            private readonly ulong _prod03;
            #pragma warning restore 169

            #endregion

            #region EOL&Cal

            #pragma warning disable 169
            private readonly ushort _eol00;
            private readonly ushort _eol01;
            private readonly byte _eol02;
            private readonly ushort _eol03;
            private readonly ushort _eol04;
            private readonly uint _eol05;
            private readonly byte _eol06;
            private readonly ushort _eol07;
            #pragma warning restore 169

            #region Cal

            #pragma warning disable 169
            private readonly ulong _cal00;
            private readonly ulong _cal01;
            #pragma warning restore 169

            #endregion

            #endregion

            #region System

            #pragma warning disable 169
            private readonly ushort SysCheckByte;
            /// <summary>
            /// Offset 0x42. It is the word written as page 0 and compared by Equals together with
            /// SysCheckByte at 0x40.
            /// </summary>
            public ushort SysReloadEnable;
            private readonly uint SysLifetime;
            private readonly uint SysWorktime;
            private readonly ushort SysWorkflow;
            private readonly ushort SysMemLayout;
            private readonly ushort SysCapFlags;
            private readonly byte CountryParCount;
            private readonly byte SysParCount;
            private readonly ulong _sys00;
            private readonly uint _sys01;
            #pragma warning restore 169

            #endregion

            #region Parameter

            /// <summary>
            /// Offset 0x60, the first field of the parameter block and the only one excluded from
            /// the checksum sum.
            /// </summary>
            public ushort ParamChecksum;
            #pragma warning disable 169
            private readonly byte ParamVersion;
            public readonly byte ParamCountryCode;
            #pragma warning restore 169
            /// <summary>
            /// Offset 0x64. ParamStartUpTimeFast follows at 0x67 and holds the clamped copy of this
            /// value.
            /// </summary>
            public ushort ParamRestartTime;
            private readonly byte _startUpShortFail;
            public byte ParamStartUpTimeFast;
            private readonly ushort _diDtVal1;
            private readonly ushort _diDtVal2;
            private readonly ushort _diDtVal3;
            private readonly byte _maxCurrent;
            private readonly byte _maxCurrentTime;
            private readonly byte _counterLn;

            /// <summary>
            /// Stage-1 thresholds from 0x71 to 0x79. The two period fields hold clock counts, not
            /// Hz.
            /// </summary>
            public byte ParamVoltageLowerStage1;
            public ushort ParamVoltageUpperStage1;
            public ushort ParamVoltageAverage10Min;
            public ushort ParamPeriodicTimeMaxStage1;
            public ushort ParamPeriodicTimeMinStage1;

            #pragma warning disable 169
            private readonly byte _periodeCounterMax;
            private readonly byte _phaseCounterMax;
            private readonly byte _phaseAngleMin;
            private readonly byte _phaseAngleMax;
            private readonly byte _lnTimeOutTime;
            private readonly ushort _minResistance;
            #pragma warning restore 169

            /// <summary>
            /// Stage times from 0x81 to 0x8D, stored in units of 10. Only the stage-2
            /// maximum-period time is 16-bit.
            /// </summary>
            public byte ParamVoltageLowerStage1Time;
            public byte ParamVoltageLowerStage2;
            public byte ParamVoltageLowerStage2Time;
            public byte ParamVoltageUpperStage1Time;
            public ushort ParamVoltageUpperStage2;
            public byte ParamVoltageUpperStage2Time;
            public byte ParamPeriodicTimeMaxStage1Time;
            public ushort ParamPeriodicTimeMaxStage2;
            public ushort ParamPeriodicTimeMaxStage2Time;
            public byte ParamPeriodicTimeMinStage1Time;

            #pragma warning disable 169
            private readonly byte _rocofValDf;
            private readonly byte _rocofValDt;
            #pragma warning restore 169

            /// <summary>
            /// Restart thresholds from 0x90 to 0x98. They lie inside the second parameter page and
            /// the checksum range.
            /// </summary>
            public byte ParamRestartVoltageLower;
            public ushort ParamRestartPeriodicTimeMin;
            public ushort ParamRestartPeriodicTimeMax;
            public ushort ParamRestartVoltageUpper;
            public ushort ParamRestartTimeAfterError;

            #pragma warning disable 169
            private readonly byte _par13;
            private readonly uint _par14;
            private readonly ushort _par15;
            #pragma warning restore 169

            #endregion

            #region System Parameter

            #pragma warning disable 169
            /// <summary>
            /// Occupies 0xA0–0xDF, outside the checksum, the parameter write and the Equals
            /// comparison.
            /// </summary>
            private readonly ulong _syspar10;
            private readonly ulong _syspar11;
            private readonly ulong _syspar12;
            private readonly ulong _syspar13;
            private readonly ulong _syspar14;
            private readonly ulong _syspar15;
            private readonly ulong _syspar16;
            private readonly ulong _syspar17;
            #pragma warning restore 169

            #endregion

            #region Fehlerpuffer

            #pragma warning disable 169
            /// <summary>
            /// 36 ulongs of 8 bytes each fill 0xE0–0x1FF and bring the image to exactly 512 bytes.
            /// </summary>
            private readonly ulong _err00;
            private readonly ulong _err01;
            private readonly ulong _err02;
            private readonly ulong _err03;
            private readonly ulong _err04;
            private readonly ulong _err05;
            private readonly ulong _err06;
            private readonly ulong _err07;
            private readonly ulong _err08;
            private readonly ulong _err09;
            private readonly ulong _err0A;
            private readonly ulong _err0B;
            private readonly ulong _err0C;
            private readonly ulong _err0D;
            private readonly ulong _err0E;
            private readonly ulong _err0F;
            private readonly ulong _err10;
            private readonly ulong _err11;
            private readonly ulong _err12;
            private readonly ulong _err13;
            private readonly ulong _err14;
            private readonly ulong _err15;
            private readonly ulong _err16;
            private readonly ulong _err17;
            private readonly ulong _err18;
            private readonly ulong _err19;
            private readonly ulong _err1A;
            private readonly ulong _err1B;
            private readonly ulong _err1C;
            private readonly ulong _err1D;
            private readonly ulong _err1E;
            private readonly ulong _err1F;
            private readonly ulong _err20;
            private readonly ulong _err21;
            private readonly ulong _err22;
            private readonly ulong _err23;
            #pragma warning restore 169

            #endregion

        }

        #endregion
    }
}

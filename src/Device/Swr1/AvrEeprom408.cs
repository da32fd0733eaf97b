/*
 * Holds one 512-byte EEPROM image of the AVR controller as a packed struct, together with the
 * end-of-line data that is read separately. It exposes the protection parameters of that image as
 * typed properties. Every property setter writes its struct field and then recomputes the stored
 * checksum over offsets 98..159, so the image stays consistent. Frequencies are held as period
 * counts and times as multiples of 10 ms. WriteParameter sends only offset 66 and the two 32-byte
 * blocks at 96 and 128 back to the device, checking each by read-back and retrying. Equals and
 * RecoverEeprom compare or copy those same regions against another image.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using CAsoft.IO.Spf;
using LightCore;

namespace LANRONIX.Device.Swr1
{
    /// <summary>
    /// Serializable so that Save can write the whole object, including the struct image and eol,
    /// through BinaryFormatter.
    /// </summary>
    [Serializable]
    internal class AvrEeprom408 : AvrEepromX, IAvrEeprom408
    {
        #region fields

        // Struktur der inneren Variablen des AVR.
        // Nach diesem Muster wird ein unformatierter Speicherbereich für
        // eine Transformation in ein daraus abgeleitetes Obejkt
        // erzeugt.
        // Die Offsets dienen nur zur Dokumentation.
        [Serializable,
         StructLayout(
             LayoutKind.Sequential,
             Pack = 1)]
        private struct InternalEeprom
        {
            //Offset: 0
            private readonly ulong _prod00;
            //Offset: 8
            private readonly ulong _prod01;
            //Offset: 16
            private readonly ulong _prod02;
            //Offset: 24
            private readonly ulong _prod03;

            //Offset: 32
            private readonly ushort _eol00;
            //Offset: 34
            private readonly ushort _eol01;
            //Offset: 36
            private readonly byte _eol02;
            //Offset: 37
            private readonly ushort _eol03;
            //Offset: 39
            private readonly ushort _eol04;
            //Offset: 41
            private readonly uint _eol05;
            //Offset: 45
            private readonly byte _eol06;
            //Offset: 46
            private readonly ushort _eol07;
            //Offset: 48
            private readonly ulong _cal00;
            //Offset: 56
            private readonly ulong _cal01;
            //Offset: 64
            private readonly ushort SysCheckByte;
            //Offset: 66
            public ushort SysReloadEnable;
            //Offset: 68
            private readonly uint SysLifetime;
            //Offset: 72
            private readonly uint SysWorktime;
            //Offset: 76
            private readonly ushort SysWorkflow;
            //Offset: 78
            private readonly ushort SysMemLayout;
            //Offset: 80
            private readonly ushort SysCapFlags;
            //Offset: 82
            private readonly byte CountryParCount;
            //Offset: 83
            private readonly byte SysParCount;
            //Offset: 84
            private readonly ulong _sys00;
            //Offset: 92
            private readonly uint _sys01;

            //Offset: 96 (ParamChecksum)
            // Prüfsumme über die Parameter (adr. 98..159)
            public ushort ParamChecksum;
            //Offset: 98
            private readonly byte ParamVersion; //not used
            //Offset: 99
            public readonly byte ParamCountryCode;
            //Offset: 100
            public ushort ParamRestartTime;
            //Offset: 102 
            private readonly byte _startUpShortFail;
            //Offset: 103
            public byte ParamStartUpTimeFast;
            //Offset: 104
            private readonly ushort _diDtVal1;
            //Offset: 106
            private readonly ushort _diDtVal2;
            //Offset: 108
            private readonly ushort _diDtVal3;
            // Offset: 110
            private readonly byte _maxCurrent;
            //Offset: 111
            private readonly byte _maxCurrentTime;
            //Offset: 112 STAT_COUNTER_LN_MAX
            private readonly byte _counterLn; // LN erkannt
            //Offset: 113
            // Spannung 1. Stufe
            public byte ParamVoltageLowerStage1;
            //Offset: 114
            public ushort ParamVoltageUpperStage1;
            //Offset: 116
            public ushort ParamVoltageAverage10Min;
            //Offset: 118
            // Periodendauer maximum 1. Stufe
            public ushort ParamPeriodicTimeMaxStage1;
            //Offset: 120
            // Periodendauer minimum 1. Stufe
            public ushort ParamPeriodicTimeMinStage1;
            //Offset: 122
            private readonly byte _periodeCounterMax;
            //Offset: 123
            private readonly byte _phaseCounterMax;
            //Offset: 124
            private readonly byte _phaseAngleMin;
            //Offset: 125
            private readonly byte _phaseAngleMax;
            //Offset: 126
            private readonly byte _lnTimeOutTime; //Verzoegerungszeit LN
            //Offset: 127
            private readonly ushort _minResistance; // not used
            //Offset: 129
            // Zeiten der verschiedenen Stufen
            // in Vielfachen von 10ms
            public byte ParamVoltageLowerStage1Time;
            //Offset: 130
            public byte ParamVoltageLowerStage2;
            //Offset: 131
            public byte ParamVoltageLowerStage2Time;
            //Offset: 132
            public byte ParamVoltageUpperStage1Time;
            //Offset: 133
            public ushort ParamVoltageUpperStage2;
            //Offset: 135
            public byte ParamVoltageUpperStage2Time;
            //Offset: 136
            public byte ParamPeriodicTimeMaxStage1Time;
            //Offset: 137
            // Periodendauer maximum 2. Stufe
            public ushort ParamPeriodicTimeMaxStage2;
            //Offset: 139
            public ushort ParamPeriodicTimeMaxStage2Time;
            //Offset: 141
            public byte ParamPeriodicTimeMinStage1Time;
            //Offset: 142
            // rocof-Werte
            private readonly byte _rocofValDf; // not used
            //Offset: 143
            private readonly byte _rocofValDt; // not used
            //Offset: 144
            private readonly ushort _par12; // not used
            //Offset: 146
            private readonly ulong _par13; // not used
            //Offset: 154
            private readonly uint _par14; // not used
            //Offset: 158
            private readonly ushort _par15; // not used
            //Offset: 160
            private readonly ulong _syspar10; // not used
            //Offset: 168
            private readonly ulong _syspar11; // not used
            //Offset: 176
            private readonly ulong _syspar12; // not used
            //Offset: 184
            private readonly ulong _syspar13; // not used
            //Offset: 192
            private readonly ulong _syspar14; // not used
            //Offset: 200
            private readonly ulong _syspar15; // not used
            //Offset: 208
            private readonly ulong _syspar16; // not used
            //Offset: 216
            private readonly ulong _syspar17; // not used
            //Offset: 224

            // Fehlerspeicher
            private readonly ulong _err00; // not used
            //Offset: 232
            private readonly ulong _err01; // not used
            //Offset: 240
            private readonly ulong _err02; // not used
            //Offset: 248
            private readonly ulong _err03; // not used
            //Offset: 256
            private readonly ulong _err04; // not used
            //Offset: 264
            private readonly ulong _err05; // not used
            //Offset: 272
            private readonly ulong _err06; // not used
            //Offset: 280
            private readonly ulong _err07; // not used
            //Offset: 288
            private readonly ulong _err08; // not used
            //Offset: 296
            private readonly ulong _err09; // not used
            //Offset: 304
            private readonly ulong _err0A; // not used
            //Offset: 312
            private readonly ulong _err0B; // not used
            //Offset: 320
            private readonly ulong _err0C; // not used
            //Offset: 328
            private readonly ulong _err0D; // not used
            //Offset: 336
            private readonly ulong _err0E; // not used
            //Offset: 344
            private readonly ulong _err0F; // not used
            //Offset: 352
            private readonly ulong _err10; // not used
            //Offset: 360
            private readonly ulong _err11; // not used
            //Offset: 368
            private readonly ulong _err12; // not used
            //Offset: 376
            private readonly ulong _err13; // not used
            //Offset: 384
            private readonly ulong _err14; // not used
            //Offset: 392
            private readonly ulong _err15; // not used
            //Offset: 400
            private readonly ulong _err16; // not used
            //Offset: 408
            private readonly ulong _err17; // not used
            //Offset: 416
            private readonly ulong _err18;
            //Offset: 424
            private readonly ulong _err19;
            //Offset: 432
            private readonly ulong _err1A;
            //Offset: 440
            private readonly ulong _err1B;
            //Offset: 448
            private readonly ulong _err1C;
            //Offset: 456
            private readonly ulong _err1D;
            //Offset: 464
            private readonly ulong _err1E;
            //Offset: 472
            private readonly ulong _err1F;
            //Offset: 480
            private readonly ulong _err20;
            //Offset: 488
            private readonly ulong _err21;
            //Offset: 496
            private readonly ulong _err22;
            //Offset: 504
            private readonly ulong _err23;
            //Offset: 512
        }
        #endregion
        /// <summary>
        /// The raw image. Sequential layout with Pack = 1 places each field at the offset noted
        /// beside it, which makes the struct 512 bytes. The byte indices used in CalculateChecksum,
        /// Equals, WriteParameter and RecoverEeprom assume exactly those offsets.
        /// </summary>
        private AvrEeprom408.InternalEeprom eeprom;
        /// <summary>
        /// End-of-line data kept apart from the image. It supplies the serial and article numbers
        /// and the Ok marker tested by CheckEeprom.
        /// </summary>
        private EolData eol;

        /// <summary>
        /// Starts from an all-zero image stamped with the current time; eol is not assigned here.
        /// </summary>
        internal AvrEeprom408() : base(DateTime.Now)
        {
            eeprom = new AvrEeprom408.InternalEeprom();
        }

        /// <summary>
        /// Target of the byte-array constructor; the current time becomes the read time.
        /// </summary>
        private AvrEeprom408(InternalEeprom eeprom, EolData eol)
            : base(DateTime.Now)
        {
            this.eeprom = eeprom;
            this.eol = eol;
        }

        /// <summary>
        /// Used by Clone so that the copy keeps the original read time and ReadTimeComparer orders
        /// it together with its source.
        /// </summary>
        private AvrEeprom408(InternalEeprom eeprom, EolData eol, DateTime readTime)
            : base(readTime)
        {
            this.eeprom = eeprom;
            this.eol = eol;
        }

        /// <summary>
        /// Builds the object from a raw device image, such as the 512-byte buffer filled by
        /// AvrEepromHelper.ReadEeprom408. SpfTools maps the bytes onto InternalEeprom.
        /// </summary>
        public AvrEeprom408(byte[] bytes, EolData eol)
            : this(SpfTools.ConvertByteArrayToStruct<InternalEeprom>(bytes), eol)
        {
        }


        /// <summary>
        /// Mirrors RestartTime into the one-byte ParamStartUpTimeFast field, clamped at 255: 120
        /// gives 120 and 300 gives 255. It is called by the RestartTime setter and again by
        /// WriteParameter, so the byte that is written follows ParamRestartTime even when the image
        /// came from bytes or from RecoverEeprom.
        /// </summary>
        private void FixRestartTime()
        {
            if (this.RestartTime > byte.MaxValue)
                this.eeprom.ParamStartUpTimeFast = byte.MaxValue;
            else
                this.eeprom.ParamStartUpTimeFast = (byte)this.RestartTime;
        }

        /// <summary>
        /// InternalEeprom is a value type, so the clone holds its own copy of the image and setters
        /// on the clone do not affect this instance. eol is passed on as it is.
        /// </summary>
        public override object Clone()
        {
            return new AvrEeprom408(this.eeprom, this.eol, this.EepromReadTime);
        }

        /// <summary>
        /// Serial and article number come from eol, not from the image bytes.
        /// </summary>
        public override SerialNo SerialNo
        {
            get
            {
                return this.eol.GetSerialNo();
            }
        }

        public override uint ArticleNo
        {
            get
            {
                return this.eol.GetArticleNo();
            }
        }


        /// <summary>
        /// Each parameter setter below changes one field and then calls UpdateChecksum, so the
        /// stored checksum matches the parameters after a property write.
        /// </summary>
        public override byte VoltageLower
        {
            get
            {
                return this.eeprom.ParamVoltageLowerStage1;
            }
            set
            {
                this.eeprom.ParamVoltageLowerStage1 = value;
                this.UpdateChecksum();
            }
        }

        public override ushort VoltageUpper
        {
            get
            {
                return this.eeprom.ParamVoltageUpperStage1;
            }
            set
            {
                this.eeprom.ParamVoltageUpperStage1 = value;
                this.UpdateChecksum();
            }
        }

        public override ushort VoltageAverage
        {
            get
            {
                return this.eeprom.ParamVoltageAverage10Min;
            }
            set
            {
                this.eeprom.ParamVoltageAverage10Min = value;
                this.UpdateChecksum();
            }
        }

        /// <summary>
        /// Treats the maximum-period field as a count with f = 2,000,000 / count: a count of 40000
        /// gives 50 Hz. A stored zero returns NaN instead of dividing by zero. The largest count,
        /// 65535, corresponds to about 30.52 Hz, which is the lowest frequency the field can hold.
        /// </summary>
        public override float FrequencyLower
        {
            get
            {
                float frequency = float.NaN;
                if (this.eeprom.ParamPeriodicTimeMaxStage1 > 0)
                    frequency = 1f / (this.eeprom.ParamPeriodicTimeMaxStage1 / 2E+06f);
                return frequency;
            }
            set
            {
                // Rounds to the nearest count. 49.9 Hz gives 2,000,000 / 49.9 ≈ 40080.16, so 40080
                // is stored.
                this.eeprom.ParamPeriodicTimeMaxStage1 = (ushort)Math.Round(2E+06f / value, 0);
                this.UpdateChecksum();
            }
        }

        /// <summary>
        /// The upper frequency limit uses the same conversion on the minimum-period field, because
        /// a shorter period means a higher frequency. For example, 51 Hz gives 2,000,000 / 51 ≈
        /// 39215.7, stored as 39216.
        /// </summary>
        public override float FrequencyUpper
        {
            get
            {
                float frequency = float.NaN;
                if (this.eeprom.ParamPeriodicTimeMinStage1 > 0)
                    frequency = 1f / (this.eeprom.ParamPeriodicTimeMinStage1 / 2E+06f);
                return frequency;
            }
            set
            {
                this.eeprom.ParamPeriodicTimeMinStage1 = (ushort)Math.Round(2E+06f / value, 0);
                this.UpdateChecksum();
            }
        }

        /// <summary>
        /// ParamRestartTime is 16 bits wide, while its mirror ParamStartUpTimeFast is one byte and
        /// lies in the checksum range. FixRestartTime must run before UpdateChecksum so that the
        /// checksum covers the clamped byte.
        /// </summary>
        public override ushort RestartTime
        {
            get
            {
                return this.eeprom.ParamRestartTime;
            }
            set
            {
                this.eeprom.ParamRestartTime = value;
                this.FixRestartTime();
                this.UpdateChecksum();
            }
        }

        /// <summary>
        /// Stage times are stored as multiples of 10 ms in one byte. The getter multiplies by 10
        /// and the setter divides with truncation, so 1234 ms stores 123 and reads back as 1230.
        /// Only inputs from 0 to 2559 ms fit in the byte after division.
        /// </summary>
        public virtual ushort VoltageLowerTime
        {
            get
            {
                return (ushort)(this.eeprom.ParamVoltageLowerStage1Time * 10U);
            }
            set
            {
                this.eeprom.ParamVoltageLowerStage1Time = (byte)(value / 10U);
                this.UpdateChecksum();
            }
        }

        /// <summary>
        /// The lower voltage thresholds are one byte wide, while the upper thresholds are 16-bit.
        /// </summary>
        public virtual byte VoltageLowerStage2
        {
            get
            {
                return this.eeprom.ParamVoltageLowerStage2;
            }
            set
            {
                this.eeprom.ParamVoltageLowerStage2 = value;
                this.UpdateChecksum();
            }
        }

        /// <summary>
        /// Uses the same 10 ms byte encoding as VoltageLowerTime.
        /// </summary>
        public virtual ushort VoltageLowerStage2Time
        {
            get
            {
                return (ushort)(this.eeprom.ParamVoltageLowerStage2Time * 10U);
            }
            set
            {
                this.eeprom.ParamVoltageLowerStage2Time = (byte)(value / 10U);
                this.UpdateChecksum();
            }
        }

        /// <summary>
        /// Uses the same 10 ms byte encoding as VoltageLowerTime.
        /// </summary>
        public virtual ushort VoltageUpperTime
        {
            get
            {
                return (ushort)(this.eeprom.ParamVoltageUpperStage1Time * 10U);
            }
            set
            {
                this.eeprom.ParamVoltageUpperStage1Time = (byte)(value / 10U);
                this.UpdateChecksum();
            }
        }

        public virtual ushort VoltageUpperStage2
        {
            get
            {
                return this.eeprom.ParamVoltageUpperStage2;
            }
            set
            {
                this.eeprom.ParamVoltageUpperStage2 = value;
                this.UpdateChecksum();
            }
        }

        /// <summary>
        /// Uses the same 10 ms byte encoding as VoltageLowerTime.
        /// </summary>
        public virtual ushort VoltageUpperStage2Time
        {
            get
            {
                return (ushort)(this.eeprom.ParamVoltageUpperStage2Time * 10U);
            }
            set
            {
                this.eeprom.ParamVoltageUpperStage2Time = (byte)(value / 10U);
                this.UpdateChecksum();
            }
        }

        /// <summary>
        /// Uses the same 10 ms byte encoding as VoltageLowerTime, applied to the first-stage
        /// maximum-period time.
        /// </summary>
        public virtual ushort FrequencyLowerTime
        {
            get
            {
                return (ushort)(this.eeprom.ParamPeriodicTimeMaxStage1Time * 10U);
            }
            set
            {
                this.eeprom.ParamPeriodicTimeMaxStage1Time = (byte)(value / 10U);
                this.UpdateChecksum();
            }
        }

        /// <summary>
        /// Uses the same 2,000,000 / count conversion and NaN-on-zero rule as FrequencyLower,
        /// applied to the second-stage maximum period.
        /// </summary>
        public virtual float FrequencyLowerStage2
        {
            get
            {
                float frequency = float.NaN;
                if (this.eeprom.ParamPeriodicTimeMaxStage2 > 0)
                    frequency = 1f / (this.eeprom.ParamPeriodicTimeMaxStage2 / 2E+06f);
                return frequency;
            }
            set
            {
                this.eeprom.ParamPeriodicTimeMaxStage2 = (ushort)Math.Round(2E+06f / value, 0);
                this.UpdateChecksum();
            }
        }

        /// <summary>
        /// Unlike the other stage times, this stored field is 16-bit, so any ushort input fits
        /// after division: 65535 stores 6553 and reads back as 65530.
        /// </summary>
        public virtual ushort FrequencyLowerStage2Time
        {
            get
            {
                return (ushort)(this.eeprom.ParamPeriodicTimeMaxStage2Time * 10U);
            }
            set
            {
                this.eeprom.ParamPeriodicTimeMaxStage2Time = (ushort)(value / 10U);
                this.UpdateChecksum();
            }
        }

        /// <summary>
        /// Uses the same 10 ms byte encoding as VoltageLowerTime, applied to the first-stage
        /// minimum-period time.
        /// </summary>
        public virtual ushort FrequencyUpperTime
        {
            get
            {
                return (ushort)(this.eeprom.ParamPeriodicTimeMinStage1Time * 10U);
            }
            set
            {
                this.eeprom.ParamPeriodicTimeMinStage1Time = (byte)(value / 10U);
                this.UpdateChecksum();
            }
        }

        /// <summary>
        /// Write-only property. SysReloadEnable sits at offset 66, outside the checksum range
        /// 98..159, so the recomputed checksum keeps its value. WriteParameter sends this field on
        /// its own as its first write.
        /// </summary>
        public override ushort ReloadEnable
        {
            set
            {
                this.eeprom.SysReloadEnable = value;
                this.UpdateChecksum();
            }
        }

        /// <summary>
        /// Returns true only when eol carries one of the two accepted Ok markers and the stored
        /// checksum equals the sum recomputed from the current image. Either failure returns false.
        /// </summary>
        public override bool CheckEeprom()
        {
            if (this.eol.Ok != 85 && this.eol.Ok != 119)
                return false;
            return this.eeprom.ParamChecksum == this.CalculateChecksum();
        }

        /// <summary>
        /// Needs to run after any direct change to offsets 98..159; the property setters and
        /// WriteParameter call it.
        /// </summary>
        public override void UpdateChecksum()
        {
            this.eeprom.ParamChecksum = this.CalculateChecksum();
        }

        /* Berechnet die Prüfsumme des Speicherbereichs mit den Parametern 
         * vom Adressoffset 98 bis 159 */
        protected virtual ushort CalculateChecksum()
        {
            // Sums the 62 bytes at offsets 98..159. ParamChecksum itself (96..97) lies outside
            // this range, so it never feeds into its own value. The largest possible sum is 62 ×
            // 255 = 15810, which fits in a ushort, so the sum never wraps.
            byte[] byteArray = this.ToByteArray();
            ushort checksum = 0;
            for (int index = 98; index <= 159; ++index)
                checksum += byteArray[index];
            return checksum;
        }

        private byte[] ToByteArray()
        {
            // Byte view of the image used for the checksum, comparisons, writing and recovery;
            // indices follow the offsets in InternalEeprom.
            return SpfTools.ConvertStructToByteArray(this.eeprom);
        }

        /// <summary>
        /// Two images count as equal when they have the same runtime type, the same article and
        /// serial number, and identical bytes at 64..67 (SysCheckByte, SysReloadEnable), 78..79
        /// (SysMemLayout) and 96..159 (checksum and parameters). Lifetime, worktime, calibration
        /// and error-memory bytes are not compared, so images of one device read at different times
        /// can still be equal.
        /// </summary>
        public override bool Equals(AvrEepromX ee)
        {
            if (ee.GetType() != this.GetType())
                return false;
            AvrEeprom408 avrEeprom408 = (AvrEeprom408)ee;
            if (avrEeprom408.eol.GetArticleNo() != this.eol.GetArticleNo())
                return false;
            if (avrEeprom408.eol.GetSerialNo() != this.eol.GetSerialNo())
                return false;
            byte[] bytes = this.ToByteArray();
            byte[] otherBytes = avrEeprom408.ToByteArray();
            for (int index = 64; index <= 67; ++index)
            {
                if (bytes[index] != otherBytes[index])
                    return false;
            }
            for (int index = 78; index <= 79; ++index)
            {
                if (bytes[index] != otherBytes[index])
                    return false;
            }
            for (int index = 96; index <= 159; ++index)
            {
                if (bytes[index] != otherBytes[index])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Identity check only: same runtime type, article number and serial number, whatever the
        /// image contents.
        /// </summary>
        public override bool EqualsEol(AvrEepromX ee)
        {
            if (ee.GetType() != this.GetType())
                return false;
            AvrEeprom408 avrEeprom408 = (AvrEeprom408)ee;
            if (avrEeprom408.eol.GetArticleNo() != this.eol.GetArticleNo())
                return false;
            if (avrEeprom408.eol.GetSerialNo() != this.eol.GetSerialNo())
                return false;
            return true;
        }

        /// <summary>
        /// The file name is built from the serial number, with each character that is illegal in
        /// file names replaced by '_', plus a 14-digit UTC timestamp in yyyyMMddHHmmss format using
        /// the invariant culture. Names therefore do not depend on the local time zone or culture.
        /// Two saves of the same device within one second produce the same name, and SaveAs
        /// overwrites the earlier file.
        /// </summary>
        public override void Save(string appPath)
        {
            string serial = this.SerialNo.ToString();
            foreach (char oldChar in Path.GetInvalidFileNameChars())
                serial = serial.Replace(oldChar, '_');
            string fileName = "ENS_" + serial + "_" + DateTime.Now.ToUniversalTime().ToString("yyyyMMddHHmmss", global::System.Globalization.CultureInfo.InvariantCulture) + ".dat";
            this.SaveAs(Path.Combine(appPath, fileName));
        }

        /// <summary>
        /// Writes the image back in three verified pages. Page 0 is the SysReloadEnable word at
        /// offset 66. Pages 1 and 2 are the 32-byte blocks at 96..127 and 128..159, which together
        /// cover ParamChecksum and all parameters. No other offset is written.
        /// </summary>
        public override void WriteParameter(LightCore.IContainer container)
        {
            Spf spf = container.Resolve<Spf>();
            Inverter inverter = container.Resolve<Inverter>();
            // Updates the start-up byte and the checksum before taking the byte snapshot, so the
            // written blocks carry a checksum that matches their parameters.
            this.FixRestartTime();
            this.UpdateChecksum();
            byte[] bytes = this.ToByteArray();
            for (int page = 0; page < 3; ++page)
            {
                int attempt;
                // Allows up to eight attempts per page. A failed read-back or a NoAnswer on
                // attempt index 4 throws, so attempts 5..7 are reached only if attempt 4 was used
                // for a reselect or login.
                for (attempt = 0; attempt < 8; ++attempt)
                {
                    try
                    {
                        bool ok = true;
                        if (page == 0)
                        {
                            // Written and read back as a ushort taken from the struct field, not
                            // from the byte snapshot.
                            spf.WriteMemory(SpfMemoryPage.Eeprom, (byte)66, (object)this.eeprom.SysReloadEnable);
                            if (spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, (byte)66) != this.eeprom.SysReloadEnable)
                                ok = false;
                        }
                        else
                        {
                            byte[] buffer = new byte[32];
                            // The block address is 96 + (page − 1) × 32: page 1 gives 96 and page
                            // 2 gives 128, both of which fit the byte address argument.
                            Array.Copy(bytes, 96 + (page - 1) * 32, buffer, 0, 32);
                            spf.WriteMemory(SpfMemoryPage.Eeprom, (byte)(96 + (page - 1) * 32), buffer);
                            byte[] readBack = spf.ReadMemory(SpfMemoryPage.Eeprom, (byte)(96 + (page - 1) * 32), (byte)32);
                            // Compares every byte; a single mismatch marks the attempt as failed.
                            for (int index3 = 0; index3 < 32; ++index3)
                            {
                                if (buffer[index3] != readBack[index3])
                                    ok = false;
                            }
                        }
                        if (!ok)
                        {
                            // After a mismatch, waits 100 ms and then repeats the same page.
                            global::System.Threading.Thread.Sleep(100);
                            if (attempt == 4)
                                throw new SpfCommunicationException("unable to write parameters to eeprom");
                            continue;
                        }
                    }
                    catch (SpfDllException ex)
                    {
                        // ComPortNotOnline calls inverter.Select and SpfLoginRequired calls
                        // inverter.Login for the Ens controller; both retry immediately without a
                        // pause. Any other result code aborts the whole write.
                        switch (ex.ResultCode)
                        {
                            case SpfResultCode.NoAnswer:
                                global::System.Threading.Thread.Sleep(100);
                                if (attempt == 4)
                                    throw new SpfCommunicationException((Exception)ex);
                                break;
                            case SpfResultCode.ComPortNotOnline:
                                inverter.Select(SpfController.Ens);
                                break;
                            case SpfResultCode.SpfLoginRequired:
                                if (!inverter.Login(SpfController.Ens))
                                    throw new SpfCommunicationException("avr: no login possible");
                                break;
                            default:
                                throw new SpfCommunicationException((Exception)ex);
                        }
                        continue;
                    }
                    // Reached only after the page has been written and verified.
                    break;
                }
                // Eight attempts without a verified write leave the block unwritten.
                if (attempt == 8)
                    throw new SpfCommunicationException("unable to write parameters to eeprom");
            }
        }

        /// <summary>
        /// Copies offsets 96..159 (checksum and parameters) from another 408 image into this one.
        /// This image's system, calibration and error bytes and its eol stay as they are. The
        /// copied checksum covers only the copied bytes 98..159, so the checksum test in
        /// CheckEeprom passes after recovery whenever it passed for the source. An argument that is
        /// not an AvrEeprom408 is ignored.
        /// </summary>
        public override void RecoverEeprom(AvrEepromX ee)
        {
            AvrEeprom408 avrEeprom408 = ee as AvrEeprom408;
            if (avrEeprom408 == null)
                return;
            byte[] bytes = this.ToByteArray();
            byte[] otherBytes = avrEeprom408.ToByteArray();
            for (int index = 96; index <= 159; ++index)
                bytes[index] = otherBytes[index];
            this.eeprom = SpfTools.ConvertByteArrayToStruct<InternalEeprom>(bytes);
            // SysReloadEnable (offset 66) lies outside the copied range, so it is taken over
            // separately. This matches the set of fields that WriteParameter sends.
            this.eeprom.SysReloadEnable = avrEeprom408.eeprom.SysReloadEnable;
        }

    }
}

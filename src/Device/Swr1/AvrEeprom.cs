/*
 * Holds a fixed 512-byte EEPROM image as a packed struct and exposes its product, system and
 * mains-parameter fields. FromByteArray builds an instance from raw bytes, and ToByteArray turns
 * it back into bytes for checksum and comparison work. The Set methods change a parameter and then
 * recompute ParamChecksum over bytes 98 to 223. Instances are saved and loaded with
 * BinaryFormatter under a name built from the article and serial fields. Equals and EqualsEol
 * compare selected byte ranges of two images rather than whole objects.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using CAsoft.IO.Spf;

namespace LANRONIX.Device.Swr1
{
    /// <summary>
    /// The struct copy, not any device link, is the whole state, so two instances never share
    /// bytes.
    /// </summary>
    [Serializable]

    // ReSharper disable InconsistentNaming
    internal class AvrEeprom : ICloneable
    {
        /// <summary>
        /// Byte offsets into the array from ToByteArray, all inclusive. With the packed layout, 32
        /// to 45 cover EolHwIndex through EolOk, 64 to 67 cover SysCheckByte and SysReloadEnable,
        /// and 78 to 79 cover SysCaps.
        /// </summary>
        private const int AvrMemAdrProductStartLsb = 32;
        private const int AvrMemAdrProductEndLsb = 45;
        private const int AvrMemAdrCurData2SensorStartLsb = 64;
        private const int AvrMemAdrCurData2SensorEndLsb = 67;
        private const int AvrMemAdrMemLayoutStartLsb = 78;
        private const int AvrMemAdrMemLayoutEndLsb = 79;
        private const int AvrMemAdrMainsParamsStartLsb = 96;
        private const int AvrMemAdrMainsParamsEndLsb = 223;
        /// <summary>
        /// The checksum range starts at 98, just past ParamChecksum at 96 and 97, so the stored sum
        /// never includes itself. It ends at 223, the last byte of ParamParameter1B, which also
        /// ends the mains block.
        /// </summary>
        private const int AvrMemAdrCheckSumStartLsb = 98;
        private const int AvrMemAdrCheckSumEndLsb = 223;

        /// <summary>
        /// Pack = 1 with sequential layout makes field order equal to byte order, with no padding,
        /// for 512 bytes in total. Adding, removing or reordering a field moves every later offset
        /// and breaks the constants above and the SpfTools conversions.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        [Serializable]
        private struct InternalEeprom
        {
            // Product
            private readonly ulong prod00;

            private readonly ulong prod01;
            private readonly ulong prod02;
            private readonly ulong prod03;
            /// <summary>
            /// Starts at offset 32, after the four 8-byte prod fields.
            /// </summary>
            public ushort EolHwIndex;
            public ushort EolSwIndex;
            public byte EolSerialYear;
            public ushort EolSerialDayTour;
            public ushort EolSerialNo;
            public uint EolArticleNo;
            public byte EolOk;

            // EOL Data
            private readonly ushort eol00;

            private readonly ulong cal00;
            private readonly ulong cal01;

            // System Data
            public ushort SysCheckByte;

            public ushort SysReloadEnable;
            public uint SysLifetime;
            public uint SysWorktime;
            private readonly ushort SysWorkflow;
            /// <summary>
            /// Occupies offsets 78 and 79, the range Equals compares as the memory layout.
            /// </summary>
            public ushort SysCaps;
            private readonly ulong sys00;
            private readonly ulong sys01;

            // Parameter Data: Valid state stored in parameter block

            public ushort ParamChecksum;

            /// <summary>
            /// Offset 98, the first byte added by CalculateChecksum.
            /// </summary>
            public ushort ParamVersion;

            // Normal ranges
            private readonly ulong ParamParameter00;

            private readonly ulong ParamParameter01;
            private readonly ulong ParamParameter02;
            private readonly ushort ParamParameter03;
            /// <summary>
            /// A single byte at offset 126, so the ushorts after it begin at odd offsets, which
            /// only works because of Pack = 1.
            /// </summary>
            public byte ParamVoltageLower;

            public ushort ParamVoltageUpper;

            public ushort ParamVoltageAverage;

            /// <summary>
            /// Stored as a period count, not a frequency; GetFrequencyLower and SetFrequencyLower
            /// convert with the constant 2000e3.
            /// </summary>
            public ushort ParamPeriodicTimeMax;
            public ushort ParamPeriodicTimeMin;

            // Slow or emergency ranges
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
            /// <summary>
            /// Occupies offset 223, closing both the mains-parameter range and the checksum range.
            /// </summary>
            private readonly byte ParamParameter1B;

            // Error Storage

            private readonly ulong err00;

            /// <summary>
            /// The 36 error fields fill offsets 224 to 511, outside both the checksum and every
            /// Equals range.
            /// </summary>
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
        /// A value-type copy of the image, so assigning it duplicates all 512 bytes.
        /// </summary>
        private InternalEeprom eeprom;

        /// <summary>
        /// Set to DateTime.Now when the instance is built, for example by FromByteArray; only Clone
        /// carries over an earlier time.
        /// </summary>
        private DateTime eepromReadTime;

        private AvrEeprom()
        {
            eeprom = new InternalEeprom();
            eepromReadTime = DateTime.Now;
        }

        private AvrEeprom(InternalEeprom eeprom)
        {
            this.eeprom = eeprom;
            eepromReadTime = DateTime.Now;
        }

        /// <summary>
        /// Used by Clone so that the copy keeps the original read time.
        /// </summary>
        private AvrEeprom(InternalEeprom eeprom, DateTime readTime)
        {
            this.eeprom = eeprom;
            eepromReadTime = readTime;
        }

        public DateTime EepromReadTime
        {
            get { return eepromReadTime; }
        }

        /// <summary>
        /// Assigning the struct copies every field, since it holds only value types, so edits to
        /// the clone never reach this instance.
        /// </summary>
        public object Clone()
        {
            return new AvrEeprom(eeprom, eepromReadTime);
        }

        // Product

        public ushort EolHwIndex
        {
            // These property setters write the struct directly and leave ParamChecksum unchanged,
            // unlike the Set methods.
            get { return eeprom.EolHwIndex; }
            set { eeprom.EolHwIndex = value; }
        }

        public ushort EolSwIndex
        {
            get { return eeprom.EolSwIndex; }
            set { eeprom.EolSwIndex = value; }
        }

        public byte EolSerialYear
        {
            get { return eeprom.EolSerialYear; }
            set { eeprom.EolSerialYear = value; }
        }

        public ushort EolSerialDayTour
        {
            get { return eeprom.EolSerialDayTour; }
            set { eeprom.EolSerialDayTour = value; }
        }

        public ushort EolSerialNo
        {
            get { return eeprom.EolSerialNo; }
            set { eeprom.EolSerialNo = value; }
        }

        public uint EolArticleNo
        {
            get { return eeprom.EolArticleNo; }
            set { eeprom.EolArticleNo = value; }
        }

        public byte EolOk
        {
            get { return eeprom.EolOk; }
            set { eeprom.EolOk = value; }
        }

        // System Data

        public ushort SysCheckByte
        {
            get { return eeprom.SysCheckByte; }
            set { eeprom.SysCheckByte = value; }
        }

        public ushort SysReloadEnable
        {
            get { return eeprom.SysReloadEnable; }
            set { eeprom.SysReloadEnable = value; }
        }

        public uint SysLifetime
        {
            get { return eeprom.SysLifetime; }
            set { eeprom.SysLifetime = value; }
        }

        public uint SysWorktime
        {
            get { return eeprom.SysWorktime; }
            set { eeprom.SysWorktime = value; }
        }

        public ushort SysCaps
        {
            get { return eeprom.SysCaps; }
            set { eeprom.SysCaps = value; }
        }

        // Parameter

        public ushort ParamChecksum
        {
            get { return eeprom.ParamChecksum; }
            set { eeprom.ParamChecksum = value; }
        }

        public ushort ParamVersion
        {
            get { return eeprom.ParamVersion; }
            set { eeprom.ParamVersion = value; }
        }

        public byte ParamVoltageLower
        {
            // Writing here does not refresh ParamChecksum; use SetVoltageLower when the stored sum
            // must stay consistent.
            get { return eeprom.ParamVoltageLower; }
            set { eeprom.ParamVoltageLower = value; }
        }

        public ushort ParamVoltageUpper
        {
            get { return eeprom.ParamVoltageUpper; }
            set { eeprom.ParamVoltageUpper = value; }
        }

        public ushort ParamVoltageAverage
        {
            get { return eeprom.ParamVoltageAverage; }
            set { eeprom.ParamVoltageAverage = value; }
        }

        public ushort ParamPeriodicTimeMax
        {
            get { return eeprom.ParamPeriodicTimeMax; }
            set { eeprom.ParamPeriodicTimeMax = value; }
        }

        public ushort ParamPeriodicTimeMin
        {
            get { return eeprom.ParamPeriodicTimeMin; }
            set { eeprom.ParamPeriodicTimeMin = value; }
        }

        /// <summary>
        /// Packs five bytes with the low byte of each ushort first: year, day/tour low, day/tour
        /// high, serial low, serial high.
        /// </summary>
        public SerialNo GetSerialNo()
        {
            return new SerialNoOld(new[]
            {
                eeprom.EolSerialYear,
                (byte) (eeprom.EolSerialDayTour & 0xFF),
                (byte) ((eeprom.EolSerialDayTour >> 8) & 0xFF),
                (byte) (eeprom.EolSerialNo & 0xFF),
                (byte) ((eeprom.EolSerialNo >> 8) & 0xFF)
            });
        }

        public uint GetArticleNo()
        {
            return eeprom.EolArticleNo;
        }

        public byte GetVoltageLower()
        {
            return eeprom.ParamVoltageLower;
        }

        public ushort GetVoltageUpper()
        {
            return eeprom.ParamVoltageUpper;
        }

        public ushort GetVoltageAverage()
        {
            return eeprom.ParamVoltageAverage;
        }

        /// <summary>
        /// The period ParamPeriodicTimeMax is turned into a frequency. For example, 40000 gives 1 /
        /// (40000 / 2000000) = 50. A zero period yields NaN instead of dividing by zero.
        /// </summary>
        public float GetFrequencyLower()
        {
            float f = float.NaN;
            if (eeprom.ParamPeriodicTimeMax > 0)
            {
                f = 1.0f / (eeprom.ParamPeriodicTimeMax / 2000e3f);
            }
            return f;
        }

        /// <summary>
        /// Uses the minimum period, because the shortest period gives the highest frequency; a zero
        /// period yields NaN.
        /// </summary>
        public float GetFrequencyUpper()
        {
            float f = float.NaN;
            if (eeprom.ParamPeriodicTimeMin > 0)
            {
                f = 1.0f / (eeprom.ParamPeriodicTimeMin / 2000e3f);
            }
            return f;
        }

        /// <summary>
        /// Each Set method stores the value and then recalculates ParamChecksum, so the parameter
        /// block stays consistent.
        /// </summary>
        public void SetVoltageLower(int value)
        {
            eeprom.ParamVoltageLower = (byte) value;
            UpdateChecksum();
        }

        public void SetVoltageUpper(int value)
        {
            eeprom.ParamVoltageUpper = (ushort) value;
            UpdateChecksum();
        }

        public void SetVoltageAverage(int value)
        {
            eeprom.ParamVoltageAverage = (ushort) value;
            UpdateChecksum();
        }

        /// <summary>
        /// Inverse of GetFrequencyLower, rounded to the nearest count: 50 gives 2000000 / 50 =
        /// 40000, stored as ParamPeriodicTimeMax.
        /// </summary>
        public void SetFrequencyLower(float value)
        {
            ushort time = (ushort) Math.Round(2000e3f / value, 0);
            eeprom.ParamPeriodicTimeMax = time;
            UpdateChecksum();
        }

        public void SetFrequencyUpper(float value)
        {
            ushort time = (ushort) Math.Round(2000e3f / value, 0);
            eeprom.ParamPeriodicTimeMin = time;
            UpdateChecksum();
        }

        /// <summary>
        /// Each field is printed as hex and parsed as decimal, so every hex digit must be 0 to 9.
        /// For example, a year byte of 0x12 reads as 12 and passes the range 5 to 99, while 0x1A
        /// fails to parse.
        /// </summary>
        public bool CheckEeprom()
        {
            try
            {
                int i = int.Parse(eeprom.EolSerialYear.ToString("X", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                if (i < 5 || i > 99)
                {
                    return false;
                }

                // Only the low 12 bits count: 0x1365 becomes "365", which lies within 1 to 366.
                i = int.Parse((eeprom.EolSerialDayTour & 0xFFF).ToString("X", CultureInfo.InvariantCulture),
                              CultureInfo.InvariantCulture);
                if (i < 1 || i > 366)
                {
                    return false;
                }

                // Seriennummer
                i = int.Parse(eeprom.EolSerialNo.ToString("X", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                if (i < 1 || i > 9999)
                {
                    return false;
                }

                // Artikelnummer
                int.Parse(eeprom.EolArticleNo.ToString("X", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                // Reached when any of the year, day, serial or article hex strings holds a digit A
                // to F. The article number is parsed only for this check, and its value is
                // discarded.
                return false;
            }

            // EOL-OK-Flag
            if (eeprom.EolOk != 0x55)
            {
                // Checked only after all digit checks pass; any value other than 0x55 rejects the
                // image.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Must run after the field change, since the sum is taken from the current bytes.
        /// </summary>
        private void UpdateChecksum()
        {
            eeprom.ParamChecksum = CalculateChecksum();
        }

        /// <summary>
        /// Adds the 126 bytes from offset 98 to 223. The largest possible sum is 126 × 255 = 32130,
        /// so the ushort never wraps.
        /// </summary>
        private ushort CalculateChecksum()
        {
            byte[] data = ToByteArray();

            // Addiere die Bytes vom Anfang bis zum Ende des Prüfsummenbereichs
            ushort checksum = 0;
            for (int i = AvrMemAdrCheckSumStartLsb; i <= AvrMemAdrCheckSumEndLsb; i++)
            {
                checksum = (ushort)(checksum + data[i]);
            }
            return checksum;
        }

        // Saves the eeprom info to file
        public void Save(string appPath)
        {
            // For article 0x00123456, year 0x12, day/tour 0x1365 and serial 0x0042, the name is
            // "ENS_00123456123650042_" plus the UTC time to the second and ".dat". Two saves
            // within one second therefore target the same file.
            string path = Path.Combine(appPath,
                                   "ENS_" + eeprom.EolArticleNo.ToString("X8", CultureInfo.InvariantCulture) +
                                   eeprom.EolSerialYear.ToString("X2", CultureInfo.InvariantCulture) +
                                   (eeprom.EolSerialDayTour & 0xFFF).ToString("X3", CultureInfo.InvariantCulture) +
                                   eeprom.EolSerialNo.ToString("X4", CultureInfo.InvariantCulture) + "_" +
                                   DateTime.Now.ToUniversalTime().ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) +
                                   ".dat");
            SaveAs(path);
        }

        /// <summary>
        /// FileMode.Create replaces an existing file. The whole object is serialized, including
        /// eepromReadTime.
        /// </summary>
        private void SaveAs(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }

            var f = new BinaryFormatter
            {
                AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple
            };

            using (Stream stream = File.Open(path, FileMode.Create))
            {
                f.Serialize(stream, this);
            }
        }

        // Loads the eeprom data from file
        public static AvrEeprom Load(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }

            // The binder maps the stored type names. A file holding any type other than AvrEeprom
            // throws InvalidCastException at the cast.
            var f = new BinaryFormatter
            {
                AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple,
                Binder = new AvrEepromDeserializationBinder()
            };

            using (Stream stream = File.Open(path, FileMode.Open))
            {
                return (AvrEeprom)f.Deserialize(stream);
            }
        }

        /// <summary>
        /// The read time becomes now. The byte array is expected in the 512-byte packed layout of
        /// InternalEeprom.
        /// </summary>
        public static AvrEeprom FromByteArray(byte[] bytes)
        {
            return new AvrEeprom(SpfTools.ConvertByteArrayToStruct<InternalEeprom>(bytes));
        }

        /// <summary>
        /// CalculateChecksum, Equals and EqualsEol index this array directly up to offset 223.
        /// </summary>
        public byte[] ToByteArray()
        {
            return SpfTools.ConvertStructToByteArray(eeprom);
        }

        /// <summary>
        /// Shows only the read date, formatted for the current culture, with no time of day.
        /// </summary>
        public override string ToString()
        {
            return eepromReadTime.ToLongDateString();
        }

        /// <summary>
        /// An overload, not an override of object.Equals, so hash-based collections and
        /// object.Equals still compare references. It compares only the product, sensor, layout and
        /// mains ranges, and ignores the bytes in between and the error storage. The ee argument
        /// must not be null.
        /// </summary>
        public bool Equals(AvrEeprom ee)
        {
            byte[] data0 = ToByteArray();
            byte[] data1 = ee.ToByteArray();

            // Product info without eol counter
            for (int i = AvrMemAdrProductStartLsb; i <= AvrMemAdrProductEndLsb; i++)
            {
                if (data0[i] != data1[i])
                {
                    return false;
                }
            }

            // Current sensor calibration values
            for (int i = AvrMemAdrCurData2SensorStartLsb; i <= AvrMemAdrCurData2SensorEndLsb; i++)
            {
                if (data0[i] != data1[i])
                {
                    return false;
                }
            }

            // Auswertungssystem
            for (int i = AvrMemAdrMemLayoutStartLsb; i <= AvrMemAdrMemLayoutEndLsb; i++)
            {
                if (data0[i] != data1[i])
                {
                    return false;
                }
            }

            // Mains parameters
            for (int i = AvrMemAdrMainsParamsStartLsb; i <= AvrMemAdrMainsParamsEndLsb; i++)
            {
                if (data0[i] != data1[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Compares only offsets 32 to 45, the product and EOL identity fields, so images that
        /// differ in sensor, layout or mains parameters still match.
        /// </summary>
        public bool EqualsEol(AvrEeprom ee)
        {
            byte[] data0 = ToByteArray();
            byte[] data1 = ee.ToByteArray();

            // Product info without eol counter
            for (int i = AvrMemAdrProductStartLsb; i <= AvrMemAdrProductEndLsb; i++)
            {
                if (data0[i] != data1[i])
                {
                    return false;
                }
            }

            return true;
        }
    }
}

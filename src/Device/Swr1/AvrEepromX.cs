/*
 * Abstract base for all EEPROM image versions. It stores when the image was read and declares the
 * parameter properties and the check, comparison, write-back and recovery operations that each
 * version implements. It also supplies binary-file saving and an ordering by read time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using LightCore;

namespace LANRONIX.Device.Swr1
{
    [Serializable]
    internal abstract class AvrEepromX : ICloneable
    {
        /// <summary>
        /// Set once by a constructor and never changed afterwards, so a clone has to pass it
        /// through the protected constructor to keep it.
        /// </summary>
        private DateTime eepromReadTime;

        private AvrEepromX()
        {
            eepromReadTime = DateTime.Now;
        }

        protected AvrEepromX(DateTime readTime)
        {
            eepromReadTime = readTime;
        }

        public DateTime EepromReadTime
        {
            get { return eepromReadTime; }
        }

        public abstract object Clone();


        public abstract SerialNo SerialNo { get; }
        public abstract uint ArticleNo { get; }

        public abstract byte VoltageLower { get; set; }
        public abstract ushort VoltageUpper { get; set; }
        public abstract ushort VoltageAverage { get; set; }
        public abstract float FrequencyLower { get; set; }
        public abstract float FrequencyUpper { get; set; }
        public abstract ushort RestartTime { get; set; }
        public abstract ushort ReloadEnable { set; }

        public abstract bool CheckEeprom();
        public abstract void UpdateChecksum();
        public abstract void Save(string appPath);

        public abstract bool Equals(AvrEepromX ee);
        public abstract bool EqualsEol(AvrEepromX ee);

        public abstract void WriteParameter(IContainer container);
        public abstract void RecoverEeprom(AvrEepromX ee);


        protected void SaveAs(string path)
        {
            if (path == null) {
                throw new ArgumentNullException("path");
            }

            // The Simple assembly format records assembly names without version details.
            // FileMode.Create replaces any existing file at path, and the whole derived object is
            // serialized with all its serializable fields.
            var bf = new BinaryFormatter { AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple };

            using (Stream s = File.Open(path, FileMode.Create)) {
                bf.Serialize(s, this);
            }
        }


        public override string ToString()
        {
            // Returns the long date only, in the current culture, so two images read on the same
            // day give the same text.
            return eepromReadTime.ToLongDateString();
        }

        /// <summary>
        /// Orders images by read time, earliest first.
        /// </summary>
        public class ReadTimeComparer : IComparer<AvrEepromX>
        {
            public int Compare(AvrEepromX x, AvrEepromX y)
            {
                return x.eepromReadTime.CompareTo(y.eepromReadTime);
            }
        }
    }
}

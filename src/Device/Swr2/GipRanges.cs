/*
 * Maps the protection range block byte for byte. With sequential layout and Pack = 1, the fifteen
 * floats take 60 bytes and the two trailing ushorts take 4, for 64 bytes in all. Reordering the
 * fields changes which bytes each one holds.
 */
using System.Runtime.InteropServices;

namespace LANRONIX.Device.Swr2
{
    /// <summary>
    /// Bereichseingrenzung der Netz- und Anlagenschutz-Parameter.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, Pack = 1 )]
    internal struct GipRanges
    {
        public float VoltageLnNominal;
        public float FrequencyNominal;
        public float PhaseAngleNominal;
        public float VoltageLlNominal;

        public float VoltageLnRangeMax;
        public float VoltageLnRangeMin;
        public float VoltageLlRangeMax;
        public float VoltageLlRangeMin;
        public float FrequencyRangeMax;
        public float FrequencyRangeMin;
        public float RocofRangeMax;
        public float DcCurrentOffsetRange;
        public float PhaseAngleRangeMax;
        public float PhaseAngleRangeMin;

        public float TripTimeMin;

        /// <summary>
        /// These two fields are never assigned in this struct; they fill the last four bytes of the
        /// layout.
        /// </summary>
        private readonly ushort _StructLayout;
        private readonly ushort _Checksum;
    }
}

/*
 * Packed struct, aligned to one byte, that holds one protection parameter: two float data words,
 * its target and a trailing ushort.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using LANRONIX.Annotations;

namespace LANRONIX.Device.Swr2
{
    [StructLayout( LayoutKind.Sequential, Pack = 1 )]
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    [DebuggerDisplay("Target:{Target} Data1:{Data1} Data2:{Data2}")]
    internal struct GipRawParameter
    {
        public float Data1;

        public float Data2;

        public GipTarget Target;

        /// <summary>
        /// Read-only field that keeps the trailing two bytes in the layout.
        /// </summary>
        private readonly ushort _Dummy;
    }
}

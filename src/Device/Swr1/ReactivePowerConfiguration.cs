/*
 * Defines two structs of reactive-power settings; the first is packed in field order so it can
 * match a raw binary block, while the second uses default layout.
 */
namespace LANRONIX.Device.Swr1
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Sequential layout with Pack = 1 leaves no padding, so fields sit back to back in declared
    /// order; reordering or removing any field, even an unused one, shifts every later offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct ReactivePowerConfiguration
    {
        readonly ushort powerLimit; // calculated from pmax
        public readonly short dcpP1;
        public readonly short dcpP2;
        public readonly short dcpSoll;
        public readonly short qSoll;
        readonly ushort time; // calculated from tblind
        readonly ushort notUsed00;
        public readonly byte p1;
        public readonly byte p2;
        public readonly sbyte u1;
        public readonly sbyte u2;
        public readonly sbyte qU1;
        public readonly sbyte qU2;
        public readonly EvuMode mode;
        readonly byte notUsed01;
    }

    struct ReactivePowerConfigurationCei021
    {
        public ushort CosPhiLockInVoltage;
        public ushort CosPhiLockOutVoltage;
        public short QuVoltageNormalMin;
        public short QuVoltageNormalMax;
        public short QuVoltageMin;
        public short QuVoltageMax;
        public ushort QuLockInPower;
        public ushort QuLockOutPower;
        public short QuMaxQ;
        public short QuMinQ;
    }
}

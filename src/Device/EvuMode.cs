/*
 * Byte-backed modes with fixed codes, None being zero. The characteristic variants take the codes
 * right after their base mode, as 0x96 to 0x98 for Qu.
 */
namespace LANRONIX.Device
{
    internal enum EvuMode : byte
    {
        None = 0x00,
		Q = 0x14,
        CosPhi = 0x1E,
		CosPhiCei021 = 0x83,
        CosPhiPCharacteristic = 0x8C,
        CosPhiPCharacteristicCei021 = 0x8D,
        QuCharacteristic = 0x96,
        QuCharacteristicCei021 = 0x97,
        QuCharacteristicTorD4 = 0x98
    }
}

using System.Runtime.InteropServices;

namespace LANRONIX.Device.Swr2
{
    /// <summary>
    /// The 8-byte API info of the GIP interface. ConfigurationPresetId names the preset the
    /// parameter set was made from; with API version 4 and above, 0 means locked.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct GipApiInfo
    {
        public GipApiVersion ApiVersion;
        public ushort ConfigurationPresetId;
        public ushort ModificationCounter;
        public ushort ParameterBaseVersion;
    }
}

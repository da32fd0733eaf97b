/*
 * Public three-value mode choice, with None (0) as default.
 */
namespace LANRONIX.UI.Controls
{
    public enum ReactivePowerMode
    {
        None = 0,
        FixedReactivePower = 1,
        FixedDeltaCosPhi = 2,
    }
}

/*
 * Gives the two excitement states, 0 and 1, each with a description looked up by the same key in
 * the Localization resources.
 */
using LANRONIX.Tools;
using LANRONIX.Resources;

namespace LANRONIX.Device.Contracts
{
    internal enum Excitement
    {
        [LocalizableDescription("UnderExcited", typeof(Localization))]
        UnderExcited = 0,
        [LocalizableDescription("OverExcited", typeof(Localization))]
        OverExcited = 1,
    }
}

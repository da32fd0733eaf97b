/*
 * Description attribute whose constructor text is used as a resource key. On first read it is
 * looked up through the static ResourceManager and Culture properties, public or not, that the
 * given resources type must expose.
 */
namespace LANRONIX.Tools
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;

    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    sealed class LocalizableDescriptionAttribute : DescriptionAttribute
    {
        private readonly System.Type _resourcesType;
        bool _isLocalized;

        public LocalizableDescriptionAttribute(string description, System.Type resourcesType) : base(description)
        {
            _resourcesType = resourcesType;
        }

        public override string Description
        {
            get
            {
                // The lookup runs once per attribute instance, and _isLocalized is set even when
                // no ResourceManager is found, so the raw key is then returned on every read.
                if (!_isLocalized)
                {
                    var resourceManager = _resourcesType.InvokeMember(
                    "ResourceManager",
                    BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty,
                    null,
                    null,
                    new object[] { }, CultureInfo.InvariantCulture) as ResourceManager;

                    var resourceCulture = _resourcesType.InvokeMember(
                        "Culture",
                        BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty,
                        null,
                        null,
                        new object[] { }, CultureInfo.InvariantCulture) as CultureInfo;

                    _isLocalized = true;
                    if (resourceManager != null)
                    {
                        // GetString returns null for an unknown key, and a null culture means the
                        // current UI culture. A missing key therefore leaves a null description,
                        // which GetFriendlyName turns back into the enum's ToString().
                        DescriptionValue = resourceManager.GetString(this.DescriptionValue, resourceCulture);
                    }
                }
                return this.DescriptionValue;
            }
        }
    }
}

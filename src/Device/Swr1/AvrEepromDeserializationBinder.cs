/*
 * Redirects type names found in serialized data to the classes in LANRONIX.Device.Swr1, so images
 * saved under older namespaces can still be deserialized. Each rule matches either the exact type
 * name or a nested type of it (the name followed by '+') and rewrites only the namespace part.
 * Names that match no rule pass through unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace LANRONIX.Device.Swr1
{
    /// <summary>
    /// Maps type names of older program versions to the current namespace
    /// </summary>
    internal sealed class AvrEepromDeserializationBinder : SerializationBinder
    {

        public override Type BindToType(
            string assemblyName,
            string typeName)
        {
            // Matching an exact name or a name followed by '+' keeps similar names apart. For
            // example, LANRONIX.Device.AvrEeprom402 passes neither the AvrEeprom4 test nor the
            // AvrEeprom4+ test, so it reaches its own rule.
            if (typeName == "EvravanInverterParameterization.Device.AvrEeprom" || typeName.StartsWith("EvravanInverterParameterization.Device.AvrEeprom+", StringComparison.Ordinal))
                typeName = typeName.Replace("EvravanInverterParameterization.Device.AvrEeprom", "LANRONIX.Device.Swr1.AvrEeprom");
            else if (typeName == "LANRONIX.Device.AvrEeprom3" || typeName.StartsWith("LANRONIX.Device.AvrEeprom3+", StringComparison.Ordinal))
                typeName = typeName.Replace("LANRONIX.Device.AvrEeprom3", "LANRONIX.Device.Swr1.AvrEeprom3");
            else if (typeName == "LANRONIX.Device.AvrEeprom4" || typeName.StartsWith("LANRONIX.Device.AvrEeprom4+", StringComparison.Ordinal))
                typeName = typeName.Replace("LANRONIX.Device.AvrEeprom4", "LANRONIX.Device.Swr1.AvrEeprom4");
            else if (typeName == "LANRONIX.Device.AvrEeprom402" || typeName.StartsWith("LANRONIX.Device.AvrEeprom402+", StringComparison.Ordinal))
                typeName = typeName.Replace("LANRONIX.Device.AvrEeprom402", "LANRONIX.Device.Swr1.AvrEeprom402");
            else if (typeName == "LANRONIX.Device.AvrEeprom408" || typeName.StartsWith("LANRONIX.Device.AvrEeprom408+", StringComparison.Ordinal))
                typeName = typeName.Replace("LANRONIX.Device.AvrEeprom408", "LANRONIX.Device.Swr1.AvrEeprom408");
            else if (typeName == "LANRONIX.Device.Avr" || typeName.StartsWith("LANRONIX.Device.Avr+", StringComparison.Ordinal))
                typeName = typeName.Replace("LANRONIX.Device.Avr", "LANRONIX.Device.Swr1.Avr");

            // assemblyName is ignored. Type.GetType with a name that is not assembly-qualified
            // searches the calling assembly and the core library, and returns null when the type
            // is not found.
            return Type.GetType(typeName);
        }
    }
}

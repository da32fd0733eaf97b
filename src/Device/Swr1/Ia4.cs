/*
 * Reads and writes power-control settings of a device through an Spf protocol object and the
 * Inverter's transaction, both resolved from the container on every call and never cached. Most
 * operations first read the power id, falling back to an article number when it is unset. The
 * power id selects between a 10 kW EEPROM address set and a smaller single-phase set. The low 12
 * bits of the software version are compared against per-feature minimums, and
 * NotSupportedException is thrown when the version is too old. Reactive-power settings are
 * converted between raw fixed-point table and EEPROM values and the FixedReactivePower model, with
 * NaN fields choosing between plain and Cei021 variants.
 */
using System;
using System.Collections.Generic;
using CAsoft.IO.Spf;
using LightCore;
using LANRONIX.Annotations;
using LANRONIX.Device.Contracts;
using LANRONIX.Helper;

namespace LANRONIX.Device.Swr1
{
    /// <summary>
    /// Each method looks up its collaborators in the container when it is called, so the instance
    /// itself holds only the container. Unsupported interface members throw NotSupportedException
    /// rather than returning a default.
    /// </summary>
    [UsedImplicitly]
    internal class Ia4 : IFixedReactivePowerControlFeature, IPowerControlFeature
    {

        public Ia4(IContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Reads a raw 16-bit value from the versions table inside a retried transaction. Callers
        /// use only its low 12 bits, so anything in the top 4 bits never affects the version
        /// checks.
        /// </summary>
        private ushort ReadSoftwareVersion()
        {
            var spf = _container.Resolve<Spf>();
            // Index 1 holds the software version and index 4 the power id.
            byte table = SpfTableVersions, index = 1;
            return _container.Resolve<Inverter>().Transaction.WithRetry(SpfController.Strg, () => spf.ReadTable<ushort>(table, index));
        }

        /// <summary>
        /// Maps the power id to a nominal apparent power. Only 5510 and 10100 are renamed, to 5500
        /// and 10000. Any other id is returned as the number itself, so 8300 gives 8300. An unset
        /// id of 0 or 0xFFFF with no matching article number gives 0 or 65535.
        /// </summary>
        public double ReadNominalMaxAcApparentPower()
        {
            var powerId = ReadPowerId();
            switch (powerId)
            {
                case 5510:
                    return 5500;
                case 10100:
                    return 10000;
                default:
                    return powerId;
            }
        }

        /// <summary>
        /// The range always runs from 10 % of the nominal value up to the nominal value. For
        /// example, power id 10100 gives maxPower 10000 and minPower 1000.
        /// </summary>
        public void ReadMaxAcApparentPowerRange(out double minPower, out double maxPower)
        {
            maxPower = ReadNominalMaxAcApparentPower();
            minPower = 0.1 * maxPower;
        }

        /// <summary>
        /// The software version's low 12 bits must reach these values before the EEPROM
        /// apparent-power limit may be used. Which minimum applies depends on whether the power id
        /// is at least MinPowerId10kW.
        /// </summary>
        private const ushort MinVersionAcNomPower10Kw = 834;
        private const ushort MinVersionAcNomPower5Kw1Ph = 791;

        /// <summary>
        /// Throws NotSupportedException if the version is too old for the unit's size class. For
        /// example, version 0x1345 masks to 0x345 = 837, which passes the 834 minimum for a power
        /// id of 10100. With power id 5510 it is compared against 791 instead and also passes.
        /// </summary>
        private void CheckVersionForAcApparentPowerLimitation()
        {
            var powerId = ReadPowerId();
            var version = ReadSoftwareVersion();
            if (powerId >= MinPowerId10kW && (version & 0xFFF) < MinVersionAcNomPower10Kw ||
                powerId < MinPowerId10kW && (version & 0xFFF) < MinVersionAcNomPower5Kw1Ph)
                throw new NotSupportedException();
        }

        /// <summary>
        /// Minimum masked versions for the Cei021 frequency and reactive-power EEPROM parameters,
        /// split by the same 7000 power-id boundary.
        /// </summary>
        private const ushort MinVersionCei02110Kw = 836;
        private const ushort MinVersionCei0215Kw1Ph = 793;

        /// <summary>
        /// Used as a gate by the Cei021 read and write methods and as a probe by
        /// IsLockInOutVoltageOrPowerSupported. Any exception from ReadPowerId or
        /// ReadSoftwareVersion other than NotSupportedException passes straight through.
        /// </summary>
        private void CheckVersionForCei021()
        {
            var powerId = ReadPowerId();
            var version = ReadSoftwareVersion();
            if (powerId >= MinPowerId10kW && (version & 0xFFF) < MinVersionCei02110Kw ||
                powerId < MinPowerId10kW && (version & 0xFFF) < MinVersionCei0215Kw1Ph)
                throw new NotSupportedException();
        }

        private const ushort MinVersionTorD410Kw = 841;
        private const ushort MinVersionTorD45Kw = 806;

        /// <summary>
        /// Ids of at least 7000 need masked version 841. Ids from 4200 up to 7000 need 806. Ids
        /// below 4200 are rejected whatever the version, so a power id of 4000 always throws.
        /// </summary>
        private void CheckVersionForTorD4()
        {
            var powerId = ReadPowerId();
            var version = ReadSoftwareVersion();
            if (powerId >= MinPowerId10kW && (version & 0xFFF) < MinVersionTorD410Kw ||
                (powerId >= MinPowerId3Ph && powerId < MinPowerId10kW && (version & 0xFFF) < MinVersionTorD45Kw ||
                powerId < MinPowerId3Ph))
                throw new NotSupportedException();
        }

        /// <summary>
        /// Table numbers for the end-of-line data, used only as the power-id fallback, and for the
        /// versions table.
        /// </summary>
        private const byte SpfTableEolData = 2;
        private const byte SpfTableVersions = 7;
        /// <summary>
        /// Boundary for the 10 kW branch. Both fallback ids, 8300 and 10100, are at or above it, so
        /// both use the 10 kW EEPROM addresses and version minimums.
        /// </summary>
        public const uint MinPowerId10kW = 7000;
        public const uint MinPowerId3Ph = 4200;

        private const byte SpfTableControls = 75;

        /// <summary>
        /// Reactive-power mode is written through table 98 and read back as a whole structure from
        /// table 103.
        /// </summary>
        private const byte SpfTableEvuWrite = 98;
        private const byte SpfTableEvuRead = 103;

        private const ushort SpfTableErrorstate = 1025;

        /// <summary>
        /// EEPROM address of the 16-bit function-flag word that holds the LvQ, MvQ, LvPf and MvPf
        /// bits.
        /// </summary>
        private const ushort SpfEepromEvuFunctionFlags = 764;

        private const ushort SpfEepromAcNomPower = 0x036E;

        /// <summary>
        /// The 10 kW EEPROM layout uses 2-byte steps from 0x752 to 0x770. It includes the Q(U),
        /// lock-in/out power and voltage limit entries that the smaller layout lacks.
        /// </summary>
        private const ushort SpfEepromFRampStart10Kw = 0x752;
        private const ushort SpfEepromFRampEnd10Kw = 0x754;
        private const ushort SpfEepromFBoostLl10Kw = 0x756;
        private const ushort SpfEepromFBoostHl10Kw = 0x758;
        private const ushort SpfEepromFCheckTime10Kw = 0x75A;
        private const ushort SpfEepromFBoostTime10Kw = 0x75C;
        private const ushort SpfEepromULockIn10Kw = 0x75E;
        private const ushort SpfEepromULockOut10Kw = 0x760;
        private const ushort SpfEepromVNormalMin10Kw = 0x762;
        private const ushort SpfEepromVNormalMax10Kw = 0x764;

        private const ushort SpfEepromQMaxUvFactor10Kw = 0x766;
        private const ushort SpfEepromQMaxOvFactor10Kw = 0x768;

        private const ushort SpfEepromPLockIn10Kw = 0x76A;
        private const ushort SpfEepromPLockOut10Kw = 0x76C;

        private const ushort SpfEepromVMax10Kw = 0x76E;
        private const ushort SpfEepromVMin10Kw = 0x770;

        /// <summary>
        /// The smaller layout has only the six frequency entries and the two lock-in/out voltage
        /// entries. For that reason the Cei021 reactive-power read fills nothing else for these
        /// units.
        /// </summary>
        private const ushort SpfEepromFRampStart5Kw1Ph = 0x70E;
        private const ushort SpfEepromFRampEnd5Kw1Ph = 0x710;
        private const ushort SpfEepromFBoostLl5Kw1Ph = 0x712;
        private const ushort SpfEepromFBoostHl5Kw1Ph = 0x714;
        private const ushort SpfEepromFCheckTime5Kw1Ph = 0x716;
        private const ushort SpfEepromFBoostTime5Kw1Ph = 0x718;
        private const ushort SpfEepromULockIn5Kw1Ph = 0x71A;
        private const ushort SpfEepromULockOut5Kw1Ph = 0x71C;

        private readonly IContainer _container;

        /// <summary>
        /// The version check runs before any EEPROM access, so an old unit throws
        /// NotSupportedException without reading. ReadReactivePower relies on this to fall back to
        /// the nominal value.
        /// </summary>
        public double ReadMaxAcApparentPower()
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            CheckVersionForAcApparentPowerLimitation();

            return inverter.Transaction.WithRetry(SpfController.Strg, () => spf.ReadMemory<short>(SpfMemoryPage.Eeprom, SpfEepromAcNomPower));
        }

        /// <summary>
        /// The requested value is clamped only from above, to the nominal maximum. For example,
        /// 12000 on a 10100-id unit is written as 10000.
        /// </summary>
        public void WriteMaxAcApparentPower(double apparentPower)
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            CheckVersionForAcApparentPowerLimitation();

            var maxPower = ReadNominalMaxAcApparentPower();
            if (apparentPower > maxPower)
                apparentPower = maxPower;

            // The write and its read-back share one retried transaction, so a value the EEPROM did
            // not keep surfaces as SpfCommunicationException instead of returning normally.
            inverter.Transaction.WithRetry(SpfController.Strg, () =>
            {
                // Math.Round with zero digits uses banker's rounding, so 2500.5 becomes 2500 and
                // 2501.5 becomes 2502 before the cast to short.
                var value = (short)Math.Round(apparentPower, 0);
                spf.WriteMemory(SpfMemoryPage.Eeprom, SpfEepromAcNomPower, value);

                var readBack = spf.ReadMemory<short>(SpfMemoryPage.Eeprom, SpfEepromAcNomPower);
                if (readBack != value)
                    throw new SpfCommunicationException("unable to write parameters to eeprom");
            });
        }

        /// <summary>
        /// Serves as the low-level writer delegate handed to the ReactivePower helpers, and is also
        /// called directly for the TorD4 characteristic. The message is command 0x03, then the
        /// write table, the mode byte and the payload bytes, so its length is the payload plus 2.
        /// </summary>
        private bool WriteReactivePowerControl(byte mode, byte[] data)
        {
            var spf = _container.Resolve<Spf>();

            return _container.Resolve<Inverter>().Transaction.WithRetry(SpfController.Strg, () =>
            {
                var request = new SpfMsg((byte)(2 + data.Length)) { Command = 0x03 };
                request[0] = SpfTableEvuWrite;
                request[1] = mode;
                for (var i = 0; i < data.Length; ++i)
                    request[(byte)(2 + i)] = data[i];
                SpfMsg answer;
                spf.TransmitMessage(request, out answer);
                // Success is answer byte 0x11. In TorD4 mode an answer that echoes the write table
                // number also counts as success.
                return answer[0] == 0x11 || (request[1] == (byte)EvuMode.QuCharacteristicTorD4 && answer[0] == SpfTableEvuWrite);
            });
        }

        /// <summary>
        /// The second delegate passed to WithRetry returns default(EolData) from the errors. A
        /// failed read therefore yields the default article number, not an exception.
        /// </summary>
        private EolData ReadEolData()
        {
            var spf = _container.Resolve<Spf>();
            byte table = SpfTableEolData, index = 1;
            return _container.Resolve<Inverter>().Transaction.WithRetry(SpfController.Strg, () => spf.ReadTable<EolData>(table, index), errors => default(EolData));
        }

        /// <summary>
        /// Returns the raw id from the versions table when it is set. The values 0 and 0xFFFF are
        /// treated as unset, and the end-of-line article number is then used to pick 8300 or 10100.
        /// An article number not listed leaves the id at 0 or 0xFFFF.
        /// </summary>
        public uint ReadPowerId()
        {
            var spf = _container.Resolve<Spf>();
            return _container.Resolve<Inverter>().Transaction.WithRetry(SpfController.Strg, () =>
            {
                try
                {
                    byte table = SpfTableVersions, index = 4;
                    var powerId = spf.ReadTable<ushort>(table, index);
                    if (powerId == 0 || powerId == 0xFFFF)
                    {
                        // This opens its own retried transaction from inside the outer one. It
                        // runs only when the table value is unset.
                        var eolData = ReadEolData();
                        var number = eolData.GetArticleNo();
                        switch (number)
                        {
                            case 268462337:
                            case 268462339:
                                powerId = 8300;
                                break;
                            case 268462353: // Standard (8.3kW)
                            case 268462355: // VDE4105 Ver1.1 (8.3kW)
                                powerId = 8300;
                                break;
                            case 268464742: // Standard (10kW)
                            case 268464744: // VDE4105 Ver1.1 (10kW)
                                powerId = 10100;
                                break;
                            case 268464743: // EarthFault (10kW)
                            case 268464745: // EarthFault+VDE4105 Ver1.1 (10kW)
                                powerId = 10100;
                                break;
                            case 268530256: // Standard (10kW)
                            case 268568329: // VDE4105 Ver1.1 (10kW)
                                powerId = 10100;
                                break;
                            case 268530257: // EarthFault (10kW)
                            case 268568880: // EarthFault+VDE4105 Ver1.1 (10kW)
                                powerId = 10100;
                                break;
                            case 268530258: // Standard (8.3kW)
                            case 268533910: // VDE4105 Ver1.1 (8.3kW)
                                powerId = 8300;
                                break;
                            case 268530259: // EarthFault (8.3kW)
                            case 268568881: // EarthFault+VDE4105 Ver1.1 (8.3kW)
                                powerId = 8300;
                                break;
                            case 268533907: // Standard (10kW)
                            case 268568873: // VDE4105 Ver1.1 (10kW)
                                powerId = 10100;
                                break;
                            case 268533908: // EarthFault (10kW)
                                powerId = 10100;
                                break;
                            case 268568882:
                                powerId = 8300;
                                break;
                            case 268533909: // Standard (8.3kW)
                            case 268568337: // VDE4105 Ver1.1 (8.3kW)
                                powerId = 8300;
                                break;
                            case 268568336: // Standard (10kW)
                                powerId = 10100;
                                break;
                            case 268568338: // VDE4105 Ver1.1 (8.3kW)
                                powerId = 8300;
                                break;
                        }
                    }
                    return powerId;
                }
                catch (SpfDllException e)
                {
                    // An invalid-request result means the unit has no such table entry. It is
                    // turned into NotSupportedException so the version probes can catch it. All
                    // other Spf errors are rethrown unchanged.
                    if (e.ResultCode == SpfResultCode.SpfInvalidRequest)
                        throw new NotSupportedException();
                    throw;
                }
            });
        }

        /// <summary>
        /// The Lsr flags and version belong to another device type's interface and are not
        /// available here.
        /// </summary>
        public Swr2.LsrFunctionFlags ReadFunctionFlags()
        {
            throw new NotSupportedException();
        }

        public Swr2.LsrVersion ReadLsrApiVersion()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The raw 16-bit EEPROM word is cast directly to the flag enum, so unknown bits are kept
        /// as they are.
        /// </summary>
        private Ia4EvuFunctionFlags ReadEvuFunctionFlags()
        {
            var spf = _container.Resolve<Spf>();
            var swr1 = _container.Resolve<Inverter>();

            return swr1.Transaction.WithRetry(SpfController.Strg, () => (Ia4EvuFunctionFlags)spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromEvuFunctionFlags));
        }

        /// <summary>
        /// Writes the whole word with no read-back. Callers must read first and change only their
        /// own bits, as the Enable methods do.
        /// </summary>
        private void WriteEvuFunctionFlags(Ia4EvuFunctionFlags flags)
        {
            var spf = _container.Resolve<Spf>();
            var swr1 = _container.Resolve<Inverter>();

            swr1.Transaction.WithRetry(SpfController.Strg, () =>
            {
                spf.WriteMemory(SpfMemoryPage.Eeprom, SpfEepromEvuFunctionFlags, (ushort)flags);
            });
        }

        /// <summary>
        /// Read-modify-write that sets both LvQ and MvQ and keeps every other bit. There is no
        /// matching disable.
        /// </summary>
        public void EnableReactivePower()
        {
            var flags = ReadEvuFunctionFlags();
            flags |= Ia4EvuFunctionFlags.LvQ | Ia4EvuFunctionFlags.MvQ;
            WriteEvuFunctionFlags(flags);
        }

        /// <summary>
        /// Either bit alone counts as enabled.
        /// </summary>
        public bool IsReactivePowerEnabled()
        {
            var flags = ReadEvuFunctionFlags();
            return flags.HasFlag(Ia4EvuFunctionFlags.LvQ) || flags.HasFlag(Ia4EvuFunctionFlags.MvQ);
        }

        public bool IsPowerOverFrequencyEnabled()
        {
            var flags = ReadEvuFunctionFlags();
            return flags.HasFlag(Ia4EvuFunctionFlags.LvPf) || flags.HasFlag(Ia4EvuFunctionFlags.MvPf);
        }

        /// <summary>
        /// Sets or clears both LvPf and MvPf together and keeps the remaining flag bits.
        /// </summary>
        public void EnablePowerOverFrequency(bool enable = true)
        {
            var flags = ReadEvuFunctionFlags();
            if (enable)
            {
                flags |= Ia4EvuFunctionFlags.LvPf;
                flags |= Ia4EvuFunctionFlags.MvPf;
            }
            else
            {
                flags &= ~Ia4EvuFunctionFlags.LvPf;
                flags &= ~Ia4EvuFunctionFlags.MvPf;
            }
            WriteEvuFunctionFlags(flags);
        }

        /// <summary>
        /// The version gate and the power-id read run before the transaction because each opens its
        /// own. The id then picks the address set for all six reads. Delay time is always reported
        /// as unsupported.
        /// </summary>
        public PowerOverFrequencyConfiguration ReadPowerOverFrequencyCei021()
        {
            var spf = _container.Resolve<Spf>();
            var swr1 = _container.Resolve<Inverter>();

            CheckVersionForCei021();
            var powerId = ReadPowerId();

            return swr1.Transaction.WithRetry(SpfController.Strg, () =>
            {
                var pofc = new PowerOverFrequencyConfiguration { PfDelayTimeSupported = false };

                if (powerId >= MinPowerId10kW)
                {
                    pofc.PfRampStart = spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromFRampStart10Kw);
                    pofc.PfRampEnd = spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromFRampEnd10Kw);
                    pofc.PfBoostLowerLimit = spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromFBoostLl10Kw);
                    pofc.PfBoostUpperLimit = spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromFBoostHl10Kw);
                    pofc.PfCheckTime = spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromFCheckTime10Kw);
                    pofc.PfBoostTime = spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromFBoostTime10Kw);
                }
                else
                {
                    pofc.PfRampStart = spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromFRampStart5Kw1Ph);
                    pofc.PfRampEnd = spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromFRampEnd5Kw1Ph);
                    pofc.PfBoostLowerLimit = spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromFBoostLl5Kw1Ph);
                    pofc.PfBoostUpperLimit = spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromFBoostHl5Kw1Ph);
                    pofc.PfCheckTime = spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromFCheckTime5Kw1Ph);
                    pofc.PfBoostTime = spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromFBoostTime5Kw1Ph);
                }
                
                return pofc;
            });
        }

        /// <summary>
        /// Uses the same address choice as the read. The six values are written without read-back,
        /// in one retried transaction.
        /// </summary>
        public void WritePowerOverFrequencyCei021(PowerOverFrequencyConfiguration pofc)
        {
            var spf = _container.Resolve<Spf>();
            var swr1 = _container.Resolve<Inverter>();

            CheckVersionForCei021();
            var powerId = ReadPowerId();

            swr1.Transaction.WithRetry(SpfController.Strg, () =>
            {
                if (powerId >= MinPowerId10kW)
                {
                    spf.WriteMemory(SpfMemoryPage.Eeprom, SpfEepromFRampStart10Kw, pofc.PfRampStart);
                    spf.WriteMemory(SpfMemoryPage.Eeprom, SpfEepromFRampEnd10Kw, pofc.PfRampEnd);
                    spf.WriteMemory(SpfMemoryPage.Eeprom, SpfEepromFBoostLl10Kw, pofc.PfBoostLowerLimit);
                    spf.WriteMemory(SpfMemoryPage.Eeprom, SpfEepromFBoostHl10Kw, pofc.PfBoostUpperLimit);
                    spf.WriteMemory(SpfMemoryPage.Eeprom, SpfEepromFCheckTime10Kw, pofc.PfCheckTime);
                    spf.WriteMemory(SpfMemoryPage.Eeprom, SpfEepromFBoostTime10Kw, pofc.PfBoostTime);
                }
                else
                {
                    spf.WriteMemory(SpfMemoryPage.Eeprom, SpfEepromFRampStart5Kw1Ph, pofc.PfRampStart);
                    spf.WriteMemory(SpfMemoryPage.Eeprom, SpfEepromFRampEnd5Kw1Ph, pofc.PfRampEnd);
                    spf.WriteMemory(SpfMemoryPage.Eeprom, SpfEepromFBoostLl5Kw1Ph, pofc.PfBoostLowerLimit);
                    spf.WriteMemory(SpfMemoryPage.Eeprom, SpfEepromFBoostHl5Kw1Ph, pofc.PfBoostUpperLimit);
                    spf.WriteMemory(SpfMemoryPage.Eeprom, SpfEepromFCheckTime5Kw1Ph, pofc.PfCheckTime);
                    spf.WriteMemory(SpfMemoryPage.Eeprom, SpfEepromFBoostTime5Kw1Ph, pofc.PfBoostTime);
                }

                // Returning the input only lets the lambda match the value-returning WithRetry
                // overload. The method itself returns nothing.
                return pofc;
            });
        }

        /// <summary>
        /// Power-over-voltage control is not offered by this class. All four of its members throw.
        /// </summary>
        public bool IsPowerOverVoltageEnabled()
        {
            throw new NotSupportedException();
        }

        public void EnablePowerOverVoltage(bool enable = true)
        {
            throw new NotSupportedException();
        }

        public PowerOverVoltageConfiguration ReadPowerOverVoltage()
        {
            throw new NotSupportedException();
        }

        public void WritePowerOverVoltage(PowerOverVoltageConfiguration povc)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only the 10 kW layout fills the Q(U) voltages, Q factors and lock-in/out power. On
        /// smaller units these fields keep their default values.
        /// </summary>
        private ReactivePowerConfigurationCei021 ReadReactivePowerCei021()
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            CheckVersionForCei021();
            var powerId = ReadPowerId();

            return inverter.Transaction.WithRetry(SpfController.Strg, () =>
            {
                var rpcei021 = new ReactivePowerConfigurationCei021();

                if (powerId >= MinPowerId10kW)
                {
                    rpcei021.CosPhiLockInVoltage = spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromULockIn10Kw);
                    rpcei021.CosPhiLockOutVoltage = spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromULockOut10Kw);

                    // Q(U) voltages and Q factors are read as signed shorts, while lock-in/out
                    // voltages and powers are read as unsigned.
                    rpcei021.QuVoltageNormalMin = spf.ReadMemory<short>(SpfMemoryPage.Eeprom, SpfEepromVNormalMin10Kw);
                    rpcei021.QuVoltageNormalMax = spf.ReadMemory<short>(SpfMemoryPage.Eeprom, SpfEepromVNormalMax10Kw);
                    rpcei021.QuMaxQ = spf.ReadMemory<short>(SpfMemoryPage.Eeprom, SpfEepromQMaxUvFactor10Kw);
                    rpcei021.QuMinQ = spf.ReadMemory<short>(SpfMemoryPage.Eeprom, SpfEepromQMaxOvFactor10Kw);
                    rpcei021.QuLockInPower = spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromPLockIn10Kw);
                    rpcei021.QuLockOutPower = spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromPLockOut10Kw);
                    rpcei021.QuVoltageMin = spf.ReadMemory<short>(SpfMemoryPage.Eeprom, SpfEepromVMin10Kw);
                    rpcei021.QuVoltageMax = spf.ReadMemory<short>(SpfMemoryPage.Eeprom, SpfEepromVMax10Kw);
                }
                else
                {
                    rpcei021.CosPhiLockInVoltage = spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromULockIn5Kw1Ph);
                    rpcei021.CosPhiLockOutVoltage = spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, SpfEepromULockOut5Kw1Ph);
                }

                return rpcei021;
            });
        }

        #region Implementation of IFixedReactivePowerControlFeature

        /// <summary>
        /// First checks that the EEPROM flags allow reactive power. It then reads the mode
        /// structure from table 103 and converts its fixed-point fields by mode. Several modes read
        /// extra Cei021 EEPROM data or the power id, each in its own transaction.
        /// </summary>
        public FixedReactivePower ReadReactivePower()
        {
            var spf = _container.Resolve<Spf>();
            var swr1 = _container.Resolve<Inverter>();
            
            // A flag word of 0xFFFF or one without LvQ or MvQ yields None without touching table
            // 103.
            if (ReadAvailableReactivePowerFeatures() == ReactivePowerFeatures.None)
                return new FixedReactivePowerNone();

            var rpc = swr1.Transaction.WithRetry(SpfController.Strg, () =>
            {
                try
                {
                    return spf.ReadTable<ReactivePowerConfiguration>((ushort)SpfTableEvuRead);
                }
                catch (SpfDllException e)
                {
                    // A missing or inaccessible table is reported as NotSupportedException. Other
                    // Spf errors pass through.
                    if (e.ResultCode == SpfResultCode.SpfAddressNotAccessible || e.ResultCode == SpfResultCode.SpfInvalidRequest)
                        throw new NotSupportedException();
                    throw;
                }
            });
            // Prefers the EEPROM apparent-power limit. When the version check rejects it, the
            // value falls back to the nominal figure derived from the power id.
            double nominalAcApparentPower;
            try
            {
                nominalAcApparentPower = ReadMaxAcApparentPower();
            }
            catch (NotSupportedException)
            {
                nominalAcApparentPower = ReadNominalMaxAcApparentPower();
            }
            // These two values are computed up front for every mode, though only some branches use
            // them. Each reads the power id again.
            var maxDeltaCosPhiForCosPhi = ReadMaxDeltaCosPhiForCosPhi();
            var minCosPhiForQu = ReadDefaultMinCosPhiForQu();
            switch (rpc.mode)
            {
                case EvuMode.Q:
                    // Q is relative to the nominal power. For example, qSoll 3000 with nominal
                    // 10000 gives 0.3.
                    return new FixedReactivePowerQ
                    {
                        Q = Math.Round(rpc.qSoll / nominalAcApparentPower, 2)
                    };
                case EvuMode.CosPhi:
                    // DeltaCosPhi is scaled so that 0x7FFF is 1.0, and 3277 gives 0.1. NaN lock
                    // voltages mark a plain setting, which WriteReactivePower uses to pick the
                    // non-Cei021 writer.
                    return new FixedReactivePowerCosPhi
                    {
                        DeltaCosPhi = Math.Round(rpc.dcpSoll / (double)0x7FFF, 2),
                        LockInVoltage = double.NaN,
                        LockOutVoltage = double.NaN
                    };
                // Lock voltages are stored with 1024 as 1.0. For example, 1075/1024 = 1.0498,
                // which rounds to 1.05.
                case EvuMode.CosPhiCei021:
                    var rpcei0211cp = ReadReactivePowerCei021();
                    return new FixedReactivePowerCosPhi
                    {
                        DeltaCosPhi = Math.Round(rpc.dcpSoll / (double)0x7FFF, 2),
                        LockInVoltage = Math.Round(rpcei0211cp.CosPhiLockInVoltage / 1024.0, 2),
                        LockOutVoltage = Math.Round(rpcei0211cp.CosPhiLockOutVoltage / 1024.0, 2)
                    };
                // The two stored points become the only points of the characteristic. Power uses
                // 100 as 1.0, so 5000 gives 50.
                case EvuMode.CosPhiPCharacteristic:
                    var fr = FixedReactivePowerCosPhiPCharacteristic.CreateNoPoints(maxDeltaCosPhiForCosPhi);
                    fr.LockInVoltage = double.NaN;
                    fr.LockOutVoltage = double.NaN;
                    fr.Points.Add(new PowerDeltaCosPhiPoint(fr)
                    {
                        Power = Math.Round(rpc.p1 / 100.0, 2),
                        DeltaCosPhi = Math.Round(rpc.dcpP1 / (double)0x7FFF, 2)
                    });
                    fr.Points.Add(new PowerDeltaCosPhiPoint(fr)
                    {
                        Power = Math.Round(rpc.p2 / 100.0, 2),
                        DeltaCosPhi = Math.Round(rpc.dcpP2 / (double)0x7FFF, 2)
                    });
                    return fr;
                case EvuMode.CosPhiPCharacteristicCei021:
                    var rpcei0211cpp = ReadReactivePowerCei021();
                    var fr2 = FixedReactivePowerCosPhiPCharacteristic.CreateNoPoints(maxDeltaCosPhiForCosPhi);
                    fr2.LockInVoltage = Math.Round(rpcei0211cpp.CosPhiLockInVoltage / 1024.0, 2);
                    fr2.LockOutVoltage = Math.Round(rpcei0211cpp.CosPhiLockOutVoltage / 1024.0, 2);
                    fr2.Points.Add(new PowerDeltaCosPhiPoint(fr2)
                    {
                        Power = Math.Round(rpc.p1 / 100.0, 2),
                        DeltaCosPhi = Math.Round(rpc.dcpP1 / (double)0x7FFF, 2)
                    });
                    fr2.Points.Add(new PowerDeltaCosPhiPoint(fr2)
                    {
                        Power = Math.Round(rpc.p2 / 100.0, 2),
                        DeltaCosPhi = Math.Round(rpc.dcpP2 / (double)0x7FFF, 2)
                    });
                    return fr2;
                // This plain Q(U) mode has no mapping to the model and is reported as None.
                case EvuMode.QuCharacteristic:
                    return new FixedReactivePowerNone();
                // Q1 and Q2 come from sin(atan(x)) with x = raw × 0.4843 / 0x7FFF, which equals x
                // / sqrt(1 + x²). A raw value of 0x7FFF gives 0.4843 / 1.1111, which rounds to
                // 0.4359.
                case EvuMode.QuCharacteristicCei021:
                    var rpcei0211qu = ReadReactivePowerCei021();
                    return new FixedReactivePowerQuCharacteristic
                    {
                        VoltageNormal1 = Math.Round(rpcei0211qu.QuVoltageNormalMin / 1024.0, 2),
                        VoltageNormal2 = Math.Round(rpcei0211qu.QuVoltageNormalMax / 1024.0, 2),
                        Voltage1 = Math.Round(rpcei0211qu.QuVoltageMin / 1024.0, 2),
                        Voltage2 = Math.Round(rpcei0211qu.QuVoltageMax / 1024.0, 2),
                        Q1 = Math.Round(Math.Sin(Math.Atan(rpcei0211qu.QuMaxQ * 0.4843 / (double)0x7FFF)), 4),
                        Q2 = Math.Round(Math.Sin(Math.Atan(rpcei0211qu.QuMinQ * 0.4843 / (double)0x7FFF)), 4),
                        LockInPower = Math.Round(rpcei0211qu.QuLockInPower / 100.0, 2),
                        LockOutPower = Math.Round(rpcei0211qu.QuLockOutPower / 100.0, 2),
                        MinCosPhi = minCosPhiForQu,
                        DelayTime = double.NaN
                    };
                // Returns fixed curve voltages. These are the exact literals WriteReactivePower
                // checks to recognise TorD4, so writing back the value read here selects the same
                // mode. Ids of at least 7000 get a limit of 0.1 and MinCosPhi 0.9; others get 0.05
                // and 0.95.
                case EvuMode.QuCharacteristicTorD4:
                    var maxDeltaCosPhi = (ReadPowerId() >= MinPowerId10kW ? 0.1 : 0.05);
                    var maxRelativeReactivePower = Math.Round(Const.ConvertMaxDeltaCosPhiToMaxRelativeReactivePower(maxDeltaCosPhi), 4);
                    return new FixedReactivePowerQuCharacteristic
                    {
                        VoltageNormal1 = 1.02,
                        VoltageNormal2 =  1.05,
                        Voltage1 = 0.99,
                        Voltage2 = 1.08,
                        Q1 = maxRelativeReactivePower,
                        Q2 = -1 * maxRelativeReactivePower,
                        LockInPower = double.NaN,
                        LockOutPower = double.NaN,
                        MinCosPhi = 1 - maxDeltaCosPhi,
                        DelayTime = double.NaN
                    };
                default:
                    return new FixedReactivePowerNone();
            }
        }

        /// <summary>
        /// Dispatches on the runtime subtype and hands WriteReactivePowerControl to the matching
        /// ReactivePower helper. An unrecognised subtype returns false, and unsupported shapes
        /// throw NotSupportedException.
        /// </summary>
        public bool WriteReactivePower(FixedReactivePower reactivePower)
        {
            if (reactivePower is FixedReactivePowerNone)
                return ReactivePower.WriteReactivePowerNone(WriteReactivePowerControl);
            
            if (reactivePower is FixedReactivePowerCosPhi)
            {
                var cp = reactivePower as FixedReactivePowerCosPhi;
                // Both lock voltages must be numbers to use the Cei021 writer. If either is NaN,
                // the plain writer is used and the lock voltages are not written.
                return !double.IsNaN(cp.LockInVoltage) && !double.IsNaN(cp.LockOutVoltage) 
                    ? ReactivePower.WriteReactivePowerFixedCosPhiCei021(WriteReactivePowerControl, cp.DeltaCosPhi, cp.LockInVoltage, cp.LockOutVoltage) 
                    : ReactivePower.WriteReactivePowerFixedCosPhi(WriteReactivePowerControl, cp.DeltaCosPhi);
            }

            if (reactivePower is FixedReactivePowerCosPhiPCharacteristic)
            {
                var cppc = reactivePower as FixedReactivePowerCosPhiPCharacteristic;
                // Only two-point characteristics can be stored. Any other count throws before
                // anything is sent.
                if (cppc.Points.Count != 2)
                    throw new NotSupportedException();
                return !double.IsNaN(cppc.LockInVoltage) && !double.IsNaN(cppc.LockOutVoltage)
                    ? ReactivePower.WriteReactivePowerFixedCosPhiPCharacteristicCei021(WriteReactivePowerControl, cppc.Points[0].Power, cppc.Points[1].Power, cppc.Points[0].DeltaCosPhi, cppc.Points[1].DeltaCosPhi, cppc.LockInVoltage, cppc.LockOutVoltage)
                    : ReactivePower.WriteReactivePowerFixedCosPhiPCharacteristic(WriteReactivePowerControl, cppc.Points[0].Power, cppc.Points[1].Power, cppc.Points[0].DeltaCosPhi, cppc.Points[1].DeltaCosPhi);
            }

            if (reactivePower is FixedReactivePowerQ)
            {
                var q = reactivePower as FixedReactivePowerQ;
                return ReactivePower.WriteReactivePowerFixedQ(WriteReactivePowerControl, q.Q);
            }

            if (reactivePower is FixedReactivePowerQuCharacteristic)
            {
                var quc = reactivePower as FixedReactivePowerQuCharacteristic;
                // Lock-in/out powers select the Cei021 writer, which is always given ±0.4843 as
                // the Q factors. The Q1, Q2 and MinCosPhi in the model are not passed on.
                if (!double.IsNaN(quc.LockInPower) && !double.IsNaN(quc.LockOutPower))
                    return ReactivePower.WriteReactivePowerFixedQuCharacteristicCei021(WriteReactivePowerControl, quc.VoltageNormal1, quc.VoltageNormal2, quc.Voltage1, quc.Voltage2, 0.4843, -0.4843, quc.LockInPower, quc.LockOutPower);
                // The comparison is exact, so the fields must hold these literals, as
                // ReadReactivePower sets them for TorD4. The payload is sent as fixed bytes, so
                // the model's Q values do not affect what is written.
                if (quc.VoltageNormal1 == 1.02 && quc.VoltageNormal2 == 1.05 && quc.Voltage1 == 0.99 && quc.Voltage2 == 1.08 && double.IsNaN(quc.LockInPower) && double.IsNaN(quc.LockOutPower))
                    return WriteReactivePowerControl((byte)EvuMode.QuCharacteristicTorD4, new byte[] { 0x14, 0x04, 0x33, 0x04, 0x52, 0x04, 0xF6, 0x03 });
                throw new NotSupportedException();
            }

            return false;
        }

        /// <summary>
        /// Sends command 0x03 to the controls table with the final byte 1. The answer is copied
        /// into a byte array, and a first byte of 1 means success. Disconnect differs only in the
        /// final byte 0.
        /// </summary>
        public bool Connect()
        {
            var spf = _container.Resolve<Spf>();

            return _container.Resolve<Inverter>().Transaction.WithRetry(SpfController.Strg, () =>
            {
                var request = new SpfMsg(4) { Command = 0x03 };
                request[0] = SpfTableControls;
                request[1] = 0xBB;
                request[2] = 2;
                request[3] = 1;
                SpfMsg answer;
                spf.TransmitMessage(request, out answer);
                var answer2 = new byte[answer.Length];
                answer.CopyTo(answer2, 0);
                return answer2[0] == 1;
            });
        }

        public bool Disconnect()
        {
            var spf = _container.Resolve<Spf>();

            return _container.Resolve<Inverter>().Transaction.WithRetry(SpfController.Strg, () =>
            {
                var request = new SpfMsg(4) { Command = 0x03 };
                request[0] = SpfTableControls;
                request[1] = 0xBB;
                request[2] = 2;
                request[3] = 0;
                SpfMsg answer;
                spf.TransmitMessage(request, out answer);
                var answer2 = new byte[answer.Length];
                answer.CopyTo(answer2, 0);
                return answer2[0] == 1;
            });
        }

        /// <summary>
        /// Sends command 0x07 and counts the call as successful only when the answer's first two
        /// bytes echo the request's first two bytes.
        /// </summary>
        public bool ResetErrorState()
        {
            var spf = _container.Resolve<Spf>();

            return _container.Resolve<Inverter>().Transaction.WithRetry(SpfController.Strg, () =>
            {
                var request = new SpfMsg(4) { Command = 0x07 };
                request[0] = 0x04;
                request[1] = 0x01;
                request[2] = 0x00;
                request[3] = 0x00;
                SpfMsg answer;
                spf.TransmitMessage(request, out answer);
                var answer2 = new byte[answer.Length];
                answer.CopyTo(answer2, 0);
                return answer2[0] == 0x04 && answer2[1] == 0x01;
            });
        }

        public bool IsDelayReactionTimeForQuSupported()
        {
            return false;
        }

        /// <summary>
        /// Derived from the same power-id limit as the cos phi settings. For example, a limit of
        /// 0.1 gives 0.9.
        /// </summary>
        public double ReadDefaultMinCosPhiForQu()
        {
            return Math.Round(1 - ReadMaxDeltaCosPhiForQ(), 2);
        }

        /// <summary>
        /// A flag word with all 16 bits set is treated as offering nothing, even though LvQ and MvQ
        /// would read as set. Otherwise either Q bit makes reactive power available.
        /// </summary>
        public ReactivePowerFeatures ReadAvailableReactivePowerFeatures()
        {
            var flags = ReadEvuFunctionFlags();
            if (flags == (Ia4EvuFunctionFlags)0xFFFF)
                return ReactivePowerFeatures.None;
            var features = ReactivePowerFeatures.None;
            if (flags.HasFlag(Ia4EvuFunctionFlags.LvQ) || flags.HasFlag(Ia4EvuFunctionFlags.MvQ))
                features |= ReactivePowerFeatures.Available;
            return features;
        }

        public double ReadMaxDeltaCosPhiForCosPhi()
        {
            return Const.GetMaxDeltaCosPhiForPowerId(ReadPowerId());
        }

        /// <summary>
        /// The Q limit is the same as the cos phi limit, as both come from the power id.
        /// </summary>
        public double ReadMaxDeltaCosPhiForQ()
        {
            return ReadMaxDeltaCosPhiForCosPhi();
        }

        public bool IsFourPointCosPhiPCharacteristicSupported()
        {
            return false;
        }

        public bool IsMinCosPhiForQuSupported()
        {
            return false;
        }

        /// <summary>
        /// Runs the Cei021 version gate only as a probe. Exceptions other than
        /// NotSupportedException, such as communication errors, still propagate.
        /// </summary>
        public bool IsLockInOutVoltageOrPowerSupported()
        {
            try
            {
                CheckVersionForCei021();
            }
            catch (NotSupportedException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Probes the TorD4 gate, so power ids below 4200 always report false.
        /// </summary>
        public bool IsQuForTorD4Supported()
        {
            try
            {
                CheckVersionForTorD4();
            }
            catch (NotSupportedException)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region Implementation of IPowerControlFeature

        /// <summary>
        /// Plant-level and active-power limits are not offered. Only the apparent-power limit
        /// exists, as ReadPowerLimitationSupport reports.
        /// </summary>
        public double ReadMaxAcActivePowerPlantAtGridConnectionPoint()
        {
            throw new NotSupportedException();
        }

        public void WriteMaxAcActivePowerPlantAtGridConnectionPoint(double activePowerPlantAtGridConnectionPoint)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reports apparent-power limitation only when the version check passes. Other errors from
        /// the power-id or version reads still propagate.
        /// </summary>
        public PowerLimitationSupport ReadPowerLimitationSupport()
        {
            try
            {
                CheckVersionForAcApparentPowerLimitation();
            }
            catch (NotSupportedException)
            {
                return PowerLimitationSupport.None;
            }
            return PowerLimitationSupport.ApparentPower;
        }

        public double ReadMaxAcActivePower()
        {
            throw new NotSupportedException();
        }

        public void WriteMaxAcActivePower(double activePower)
        {
            throw new NotSupportedException();
        }

        public void ReadMaxAcActivePowerRange(out double minPower, out double maxPower)
        {
            throw new NotSupportedException();
        }

        #endregion

    }
}

/*
 * Reads and writes the grid-code settings of an inverter's power controller: power reduction over
 * frequency and over voltage, fault ride-through, the start-up ramp, fixed and
 * characteristic-based reactive power, the reactive power fallback, external power reduction
 * timing and active power limits. SwrMain holds one Lsr instance built in the constructor. Most
 * public methods first ask that instance for the table version, take the branch whose table layout
 * matches it, and translate between that layout and the contract type. Writes whose layouts hold
 * fields the contract does not carry read the stored table first and copy those fields into the
 * new layout object, so only what the caller supplied is replaced. The power ID and the Version1
 * function flags bypass Lsr and are read through Spf inside a retried transaction on the Strg
 * controller, and SwrMain caches neither these nor the version, so each call asks again.
 */
using System;
using System.Linq;
using CAsoft.IO.Spf;
using LANRONIX.Annotations;
using LANRONIX.Device.Contracts;
using LANRONIX.Device.Lsr;
using LightCore;

namespace LANRONIX.Device.Swr2
{
    /// <summary>
    /// Grid-code settings of the power controller, reached through the Strg controller. Almost
    /// every method first asks for the Lsr table version and picks the matching layout. Writes read
    /// the current table first so that fields the caller does not supply keep their stored values.
    /// </summary>
    [UsedImplicitly]
    class SwrMain : IFixedReactivePowerControlFeature, IPowerControlFeature
    {
        /// <summary>
        /// Table that ReadPowerId reads the power ID from, at entry 4.
        /// </summary>
        private const byte SpfTableVersions = 7;
        /// <summary>
        /// Table number handed to Lsr in the constructor.
        /// </summary>
        private const byte SpfTableLsrLanronix = 176;
        /// <summary>
        /// EEPROM address of the function flags, used only with table Version1.
        /// </summary>
        private const ushort SpfEepromLsrFunctionFlags = 0x62C;

        /// <summary>
        /// Used to resolve Spf and Inverter in ReadFunctionFlags and ReadPowerId, and handed to Lsr
        /// once in the constructor. Those resolutions happen on each call instead of being stored
        /// in fields.
        /// </summary>
        private readonly IContainer _container;
        /// <summary>
        /// Every versioned table read and write in the class goes through this one instance. It is
        /// created once in the constructor and never replaced, so all methods address the same
        /// controller and table number.
        /// </summary>
        private readonly LANRONIX.Device.Lsr.Lsr _lsr;

        /// <summary>
        /// Only stores the container and builds the Lsr wrapper. SwrMain reads no version here, so
        /// the layout choice is made anew inside each method call.
        /// </summary>
        public SwrMain(IContainer container)
        {
            _container = container;
            // All table access below goes through this Lsr instance, bound to the Strg controller
            // and table SpfTableLsrLanronix.
            _lsr = new Device.Lsr.Lsr(container, SpfController.Strg, SpfTableLsrLanronix);
        }

        /// <summary>
        /// Passes the table version through unchanged. It is the same value every version-dependent
        /// method below compares against, so a caller can use it to predict which layout a method
        /// will pick.
        /// </summary>
        public LsrVersion ReadLsrApiVersion()
        {
            return _lsr.GetLsrVersion();
        }

        /// <summary>
        /// Only Version1 keeps the function flags in EEPROM, read here as a 32-bit value with retry
        /// on the Strg controller. All later versions use the defaults from Lsr, so the EEPROM is
        /// never read for them.
        /// </summary>
        public LsrFunctionFlags ReadFunctionFlags()
        {
            // Only the exact value Version1 takes the EEPROM path; any other version goes to the
            // defaults at the end of the method.
            var lsrVersion = _lsr.GetLsrVersion();

            if (lsrVersion == LsrVersion.Version1)
            {
                // Spf and Inverter are resolved from the container on every call rather than kept
                // in fields, so this path does not go through Lsr at all.
                var spf = _container.Resolve<Spf>();
                var inverter = _container.Resolve<Inverter>();

                // WithRetry runs the lambda as a transaction on the Strg controller and hands back
                // its result. The 32-bit word read from EEPROM address SpfEepromLsrFunctionFlags
                // is converted to LsrFunctionFlags by numeric value, so the bit pattern stored in
                // EEPROM is the flag set returned.
                return inverter.Transaction.WithRetry(SpfController.Strg,
                    () => (LsrFunctionFlags)spf.ReadMemory<uint>(SpfMemoryPage.Eeprom, SpfEepromLsrFunctionFlags));
            }

            // ReadAvailableReactivePowerFeatures calls this method, so for these versions its
            // ReactivePowerByEvu test depends only on what Lsr reports as the default flags.
            return _lsr.GetDefaultFunctionFlags();
        }

        public bool IsPowerOverFrequencyReductionEnabled()
        {
            // The version is fetched once, and that single value drives every comparison below.
            var lsrVersion = _lsr.GetLsrVersion();

            // The version checks run from oldest to newest with <, so the first matching range
            // wins. Version15 and anything newer fall through to the last call. A new table
            // version needs its own check inserted in order, and the same pattern holds in every
            // method below.
            if (lsrVersion < LsrVersion.Version5)
                return _lsr.GetPf().Enabled;

            // Versions 5 to 8 use the Pfv5 layout.
            if (lsrVersion < LsrVersion.Version9)
                return _lsr.GetPfv5().Enabled;

            // Versions 9 to 13 use the Pfv9 layout.
            if (lsrVersion < LsrVersion.Version14)
                return _lsr.GetPfv9().Enabled;

            // Only Version14 reaches this getter, since the checks above have already taken
            // everything below 14.
            if (lsrVersion < LsrVersion.Version15)
                return _lsr.GetPfv14().Enabled;

            return _lsr.GetPfv15().Enabled;
        }

        /// <summary>
        /// Below Version9 there is no increase function, so false is returned instead of throwing.
        /// </summary>
        public bool IsPowerOverFrequencyIncreaseEnabled()
        {
            var lsrVersion = _lsr.GetLsrVersion();

            // Neither Pf nor Pfv5 has an IncreaseEnabled field, so the whole range below 9 is
            // answered from the version alone, without reading a frequency table.
            if (lsrVersion < LsrVersion.Version9)
                return false;

            // Versions 9 to 13 take IncreaseEnabled from Pfv9; Version14 alone takes it from Pfv14
            // below.
            if (lsrVersion < LsrVersion.Version14)
                return _lsr.GetPfv9().IncreaseEnabled;

            if (lsrVersion < LsrVersion.Version15)
                return _lsr.GetPfv14().IncreaseEnabled;

            return _lsr.GetPfv15().IncreaseEnabled;
        }

        /// <summary>
        /// Read-modify-write: each branch reads the table for the controller's version and writes
        /// it back with only the enable flags replaced. Every other field has to be copied
        /// explicitly, because a field left out of the initializer would be written with its
        /// default. enableIncrease is ignored below Version9, where the table has no increase flag.
        /// </summary>
        public void EnablePowerOverFrequency(bool enableReduction, bool enableIncrease)
        {
            // A single version read selects one of five layouts. Each branch ends in a return or
            // is the last block, so exactly one Get and one Set call run per invocation.
            var lsrVersion = _lsr.GetLsrVersion();

            if (lsrVersion < LsrVersion.Version5)
            {
                // pf supplies every field except Enabled, which takes enableReduction. The stored
                // table is read immediately before the write, so the copied values are the
                // controller's current ones, not values from any earlier read by the caller.
                var pf = _lsr.GetPf();
                _lsr.SetPf(new LsrConfigPf
                {
                    Enabled = enableReduction,
                    HoldPowerOnFrequencyDecrease = pf.HoldPowerOnFrequencyDecrease,
                    NominalFrequency = pf.NominalFrequency,
                    NominalMaxFrequency = pf.NominalMaxFrequency,
                    NominalMinFrequency = pf.NominalMinFrequency,
                    ReductionEndFrequency = pf.ReductionEndFrequency,
                    ReductionStartFrequency = pf.ReductionStartFrequency,
                    UseFastPowerReduction = pf.UseFastPowerReduction,
                    UseRampOnFrequencyReturn = pf.UseRampOnFrequencyReturn,
                    WaitTimeOnFrequencyReturn = pf.WaitTimeOnFrequencyReturn
                });
                // Returning here is what keeps the later checks from also matching, because a
                // version below 5 satisfies every < test further down.
                return;
            }

            if (lsrVersion < LsrVersion.Version9)
            {
                // Pfv5 carries one field more than Pf, DelayReactionTime, and it is copied from
                // the stored table like the rest.
                var pfv5 = _lsr.GetPfv5();
                _lsr.SetPfv5(new LsrConfigPfv5
                {
                    Enabled = enableReduction,
                    HoldPowerOnFrequencyDecrease = pfv5.HoldPowerOnFrequencyDecrease,
                    NominalFrequency = pfv5.NominalFrequency,
                    NominalMaxFrequency = pfv5.NominalMaxFrequency,
                    NominalMinFrequency = pfv5.NominalMinFrequency,
                    ReductionEndFrequency = pfv5.ReductionEndFrequency,
                    ReductionStartFrequency = pfv5.ReductionStartFrequency,
                    UseFastPowerReduction = pfv5.UseFastPowerReduction,
                    UseRampOnFrequencyReturn = pfv5.UseRampOnFrequencyReturn,
                    WaitTimeOnFrequencyReturn = pfv5.WaitTimeOnFrequencyReturn,
                    DelayReactionTime = pfv5.DelayReactionTime
                });
                return;
            }

            if (lsrVersion < LsrVersion.Version14)
            {
                // From Pfv9 on the table has increase settings. IncreaseEnabled takes
                // enableIncrease, while IncreaseStartFrequency, IncreaseStatic and
                // UseBatteryOnFrequencyIncrease keep their stored values.
                var pfv9 = _lsr.GetPfv9();
                _lsr.SetPfv9(new LsrConfigPfv9
                {
                    Enabled = enableReduction,
                    IncreaseEnabled = enableIncrease,
                    IncreaseStartFrequency = pfv9.IncreaseStartFrequency,
                    IncreaseStatic = pfv9.IncreaseStatic,
                    UseBatteryOnFrequencyIncrease = pfv9.UseBatteryOnFrequencyIncrease,
                    HoldPowerOnFrequencyDecrease = pfv9.HoldPowerOnFrequencyDecrease,
                    NominalFrequency = pfv9.NominalFrequency,
                    NominalMaxFrequency = pfv9.NominalMaxFrequency,
                    NominalMinFrequency = pfv9.NominalMinFrequency,
                    ReductionEndFrequency = pfv9.ReductionEndFrequency,
                    ReductionStartFrequency = pfv9.ReductionStartFrequency,
                    UseFastPowerReduction = pfv9.UseFastPowerReduction,
                    UseRampOnFrequencyReturn = pfv9.UseRampOnFrequencyReturn,
                    WaitTimeOnFrequencyReturn = pfv9.WaitTimeOnFrequencyReturn,
                    DelayReactionTime = pfv9.DelayReactionTime
                });
                return;
            }

            if (lsrVersion < LsrVersion.Version15)
            {
                // Pfv14 adds ReductionStatic to the Pfv9 fields, and it is copied unchanged;
                // enableReduction and enableIncrease remain the only inputs.
                var pfv14 = _lsr.GetPfv14();
                _lsr.SetPfv14(new LsrConfigPfv14
                {
                    Enabled = enableReduction,
                    IncreaseEnabled = enableIncrease,
                    IncreaseStartFrequency = pfv14.IncreaseStartFrequency,
                    IncreaseStatic = pfv14.IncreaseStatic,
                    UseBatteryOnFrequencyIncrease = pfv14.UseBatteryOnFrequencyIncrease,
                    HoldPowerOnFrequencyDecrease = pfv14.HoldPowerOnFrequencyDecrease,
                    NominalFrequency = pfv14.NominalFrequency,
                    NominalMaxFrequency = pfv14.NominalMaxFrequency,
                    NominalMinFrequency = pfv14.NominalMinFrequency,
                    ReductionEndFrequency = pfv14.ReductionEndFrequency,
                    ReductionStartFrequency = pfv14.ReductionStartFrequency,
                    ReductionStatic = pfv14.ReductionStatic,
                    UseFastPowerReduction = pfv14.UseFastPowerReduction,
                    UseRampOnFrequencyReturn = pfv14.UseRampOnFrequencyReturn,
                    WaitTimeOnFrequencyReturn = pfv14.WaitTimeOnFrequencyReturn,
                    DelayReactionTime = pfv14.DelayReactionTime
                });
                return;
            }

            {
                // Pfv15 has no UseBatteryOnFrequencyIncrease and adds ReferencePowerLower and
                // ReferencePowerUpper, both copied from the stored table.
                var conf = _lsr.GetPfv15();
                _lsr.SetPfv15(new LsrConfigPfv15
                {
                    Enabled = enableReduction,
                    IncreaseEnabled = enableIncrease,
                    IncreaseStartFrequency = conf.IncreaseStartFrequency,
                    IncreaseStatic = conf.IncreaseStatic,
                    HoldPowerOnFrequencyDecrease = conf.HoldPowerOnFrequencyDecrease,
                    NominalFrequency = conf.NominalFrequency,
                    NominalMaxFrequency = conf.NominalMaxFrequency,
                    NominalMinFrequency = conf.NominalMinFrequency,
                    ReductionEndFrequency = conf.ReductionEndFrequency,
                    ReductionStartFrequency = conf.ReductionStartFrequency,
                    ReductionStatic = conf.ReductionStatic,
                    UseFastPowerReduction = conf.UseFastPowerReduction,
                    UseRampOnFrequencyReturn = conf.UseRampOnFrequencyReturn,
                    WaitTimeOnFrequencyReturn = conf.WaitTimeOnFrequencyReturn,
                    DelayReactionTime = conf.DelayReactionTime,
                    ReferencePowerLower = conf.ReferencePowerLower,
                    ReferencePowerUpper = conf.ReferencePowerUpper
                });
            }
        }

        /// <summary>
        /// Maps the stored frequency table for the controller's version onto
        /// PowerOverFrequencyConfiguration. PfIncreaseSupported and PfDelayTimeSupported tell the
        /// caller which fields hold stored values; where a flag is false, the matching fields hold
        /// the fixed values or defaults set here, not controller data. The two enable flags are not
        /// filled in here; IsPowerOverFrequencyReductionEnabled and
        /// IsPowerOverFrequencyIncreaseEnabled report them.
        /// </summary>
        public PowerOverFrequencyConfiguration ReadPowerOverFrequency()
        {
            var lsrVersion = _lsr.GetLsrVersion();

            if (lsrVersion < LsrVersion.Version5)
            {
                // WaitTimeOnFrequencyReturn is a float and PfCheckTime is a ushort. Math.Round
                // rounds halves to even, so 2.5 gives 2 and 3.5 gives 4.
                var pf = _lsr.GetPf();

                // Before Version9 the table has no increase settings. IncreaseStatic 0.02 and
                // IncreaseStartFrequency 49.5 are reported as fixed values, with
                // PfIncreaseSupported false. Below Version5 PfDelayTime is left unset and
                // PfDelayTimeSupported is false.
                return new PowerOverFrequencyConfiguration
                {
                    FrequencyLowerLimit = pf.NominalMinFrequency,
                    FrequencyUpperLimit = pf.NominalMaxFrequency,
                    FrequencyRampStart = pf.ReductionStartFrequency,
                    FrequencyRampEnd = pf.ReductionEndFrequency,
                    PfCheckTime = (ushort) Math.Round(pf.WaitTimeOnFrequencyReturn),
                    IncreaseStatic = 0.02f,
                    IncreaseStartFrequency = 49.5f,
                    UseBatteryOnFrequencyIncrease = false,
                    PfIncreaseSupported = false,
                    PfDelayTimeSupported = false,
                    HoldPowerOnFrequencyDecrease = pf.HoldPowerOnFrequencyDecrease,
                    UseRampOnFrequencyReturn = pf.UseRampOnFrequencyReturn
                };
            }

            // Versions 5 to 8: DelayReactionTime is reported as PfDelayTime and
            // PfDelayTimeSupported turns true, while the increase fields still carry the same
            // fixed values as below Version5.
            if (lsrVersion < LsrVersion.Version9)
            {
                var pfv5 = _lsr.GetPfv5();

                return new PowerOverFrequencyConfiguration
                {
                    FrequencyLowerLimit = pfv5.NominalMinFrequency,
                    FrequencyUpperLimit = pfv5.NominalMaxFrequency,
                    FrequencyRampStart = pfv5.ReductionStartFrequency,
                    FrequencyRampEnd = pfv5.ReductionEndFrequency,
                    PfCheckTime = (ushort) Math.Round(pfv5.WaitTimeOnFrequencyReturn),
                    PfDelayTime = pfv5.DelayReactionTime,
                    IncreaseStatic = 0.02f,
                    IncreaseStartFrequency = 49.5f,
                    UseBatteryOnFrequencyIncrease = false,
                    PfIncreaseSupported = false,
                    PfDelayTimeSupported = true,
                    HoldPowerOnFrequencyDecrease = pfv5.HoldPowerOnFrequencyDecrease,
                    UseRampOnFrequencyReturn = pfv5.UseRampOnFrequencyReturn
                };
            }

            // Versions 9 to 13: the increase settings now come from the table.
            // IncreaseStartFrequency is cast to float and UseBatteryOnFrequencyIncrease to bool to
            // fit the contract's types.
            if (lsrVersion < LsrVersion.Version14)
            {
                var pfv9 = _lsr.GetPfv9();

                // The controller stores IncreaseStatic in percent and the contract holds a
                // fraction, so a stored 2 reads as 0.02. WritePowerOverFrequency multiplies by 100
                // to undo this.
                return new PowerOverFrequencyConfiguration
                {
                    FrequencyLowerLimit = pfv9.NominalMinFrequency,
                    FrequencyUpperLimit = pfv9.NominalMaxFrequency,
                    FrequencyRampStart = pfv9.ReductionStartFrequency,
                    FrequencyRampEnd = pfv9.ReductionEndFrequency,
                    PfCheckTime = (ushort) Math.Round(pfv9.WaitTimeOnFrequencyReturn),
                    PfDelayTime = pfv9.DelayReactionTime,
                    IncreaseStatic = (float) pfv9.IncreaseStatic / 100f,
                    IncreaseStartFrequency = (float) pfv9.IncreaseStartFrequency,
                    UseBatteryOnFrequencyIncrease = (bool) pfv9.UseBatteryOnFrequencyIncrease,
                    PfDelayTimeSupported = true,
                    PfIncreaseSupported = true,
                    HoldPowerOnFrequencyDecrease = pfv9.HoldPowerOnFrequencyDecrease,
                    UseRampOnFrequencyReturn = pfv9.UseRampOnFrequencyReturn
                };
            }

            // Version14 alone, the first layout with ReductionStatic.
            if (lsrVersion < LsrVersion.Version15)
            {
                var pfv14 = _lsr.GetPfv14();

                // From Version14 the slope is reported as Statics, which is the stored
                // ReductionStatic divided by 100 (5 becomes 0.05). FrequencyRampEnd is not filled
                // in on this path.
                return new PowerOverFrequencyConfiguration
                {
                    FrequencyLowerLimit = pfv14.NominalMinFrequency,
                    FrequencyUpperLimit = pfv14.NominalMaxFrequency,
                    FrequencyRampStart = pfv14.ReductionStartFrequency,
                    Statics = pfv14.ReductionStatic / 100f,
                    PfCheckTime = (ushort) Math.Round(pfv14.WaitTimeOnFrequencyReturn),
                    PfDelayTime = pfv14.DelayReactionTime,
                    IncreaseStatic = (float) pfv14.IncreaseStatic / 100f,
                    IncreaseStartFrequency = (float) pfv14.IncreaseStartFrequency,
                    UseBatteryOnFrequencyIncrease = (bool) pfv14.UseBatteryOnFrequencyIncrease,
                    PfDelayTimeSupported = true,
                    PfIncreaseSupported = true,
                    HoldPowerOnFrequencyDecrease = pfv14.HoldPowerOnFrequencyDecrease,
                    UseRampOnFrequencyReturn = pfv14.UseRampOnFrequencyReturn
                };
            }

            {
                var conf = _lsr.GetPfv15();

                // Version15 and every later version land here. This layout has no battery flag, so
                // UseBatteryOnFrequencyIncrease keeps its default. It adds the two reference power
                // values.
                return new PowerOverFrequencyConfiguration
                {
                    FrequencyLowerLimit = conf.NominalMinFrequency,
                    FrequencyUpperLimit = conf.NominalMaxFrequency,
                    FrequencyRampStart = conf.ReductionStartFrequency,
                    Statics = conf.ReductionStatic / 100f,
                    PfCheckTime = (ushort) Math.Round(conf.WaitTimeOnFrequencyReturn),
                    PfDelayTime = conf.DelayReactionTime,
                    IncreaseStatic = (float) conf.IncreaseStatic / 100f,
                    IncreaseStartFrequency = (float) conf.IncreaseStartFrequency,
                    PfDelayTimeSupported = true,
                    PfIncreaseSupported = true,
                    HoldPowerOnFrequencyDecrease = conf.HoldPowerOnFrequencyDecrease,
                    UseRampOnFrequencyReturn = conf.UseRampOnFrequencyReturn,
                    ReferencePowerLower = conf.ReferencePowerLower,
                    ReferencePowerUpper = conf.ReferencePowerUpper
                };
            }
        }

        /// <summary>
        /// Writes the curve settings from pofc. Enabled, IncreaseEnabled, NominalFrequency,
        /// UseFastPowerReduction and, where the layout has it, UseBatteryOnFrequencyIncrease are
        /// kept as the controller has them. Each branch reads the current table first so that these
        /// fields survive the write.
        /// </summary>
        public void WritePowerOverFrequency(PowerOverFrequencyConfiguration pofc)
        {
            // Uses the same version ranges as ReadPowerOverFrequency, so a configuration that is
            // read, changed and written back passes through one layout. Each branch returns right
            // after its write.
            var lsrVersion = _lsr.GetLsrVersion();

            // Below Version9 the increase settings in pofc are ignored, and below Version5
            // PfDelayTime is ignored as well.
            if (lsrVersion < LsrVersion.Version5)
            {
                // pf is read only to keep Enabled, NominalFrequency and UseFastPowerReduction. The
                // four frequencies from pofc are narrowed to float by explicit casts.
                var pf = _lsr.GetPf();
                // PfCheckTime goes back into WaitTimeOnFrequencyReturn as a whole number. Because
                // the read rounds, a stored 2.5 reads as PfCheckTime 2 and an unchanged write then
                // stores 2.0.
                _lsr.SetPf(new LsrConfigPf
                {
                    Enabled = pf.Enabled,
                    HoldPowerOnFrequencyDecrease = pofc.HoldPowerOnFrequencyDecrease,
                    NominalFrequency = pf.NominalFrequency,
                    NominalMaxFrequency = (float) pofc.FrequencyUpperLimit,
                    NominalMinFrequency = (float) pofc.FrequencyLowerLimit,
                    ReductionEndFrequency = (float) pofc.FrequencyRampEnd,
                    ReductionStartFrequency = (float) pofc.FrequencyRampStart,
                    UseFastPowerReduction = pf.UseFastPowerReduction,
                    UseRampOnFrequencyReturn = pofc.UseRampOnFrequencyReturn,
                    WaitTimeOnFrequencyReturn = pofc.PfCheckTime
                });
                return;
            }

            if (lsrVersion < LsrVersion.Version9)
            {
                // Versions 5 to 8 also take PfDelayTime from pofc into DelayReactionTime, narrowed
                // to float.
                var pfv5 = _lsr.GetPfv5();
                _lsr.SetPfv5(new LsrConfigPfv5
                {
                    Enabled = pfv5.Enabled,
                    HoldPowerOnFrequencyDecrease = pofc.HoldPowerOnFrequencyDecrease,
                    NominalFrequency = pfv5.NominalFrequency,
                    NominalMaxFrequency = (float) pofc.FrequencyUpperLimit,
                    NominalMinFrequency = (float) pofc.FrequencyLowerLimit,
                    ReductionEndFrequency = (float) pofc.FrequencyRampEnd,
                    ReductionStartFrequency = (float) pofc.FrequencyRampStart,
                    UseFastPowerReduction = pfv5.UseFastPowerReduction,
                    UseRampOnFrequencyReturn = pofc.UseRampOnFrequencyReturn,
                    WaitTimeOnFrequencyReturn = pofc.PfCheckTime,
                    DelayReactionTime = (float) pofc.PfDelayTime
                });
                return;
            }

            if (lsrVersion < LsrVersion.Version14)
            {
                // IncreaseStartFrequency and IncreaseStatic now come from pofc, while the increase
                // enable flag stays as EnablePowerOverFrequency last set it.
                var pfv9 = _lsr.GetPfv9();
                // IncreaseStatic goes back to percent: 0.02 is written as 2.
                _lsr.SetPfv9(new LsrConfigPfv9
                {
                    Enabled = pfv9.Enabled,
                    IncreaseEnabled = pfv9.IncreaseEnabled,
                    IncreaseStartFrequency = pofc.IncreaseStartFrequency,
                    IncreaseStatic = pofc.IncreaseStatic * 100f,
                    UseBatteryOnFrequencyIncrease = pfv9.UseBatteryOnFrequencyIncrease,
                    HoldPowerOnFrequencyDecrease = pofc.HoldPowerOnFrequencyDecrease,
                    NominalFrequency = pfv9.NominalFrequency,
                    NominalMaxFrequency = (float) pofc.FrequencyUpperLimit,
                    NominalMinFrequency = (float) pofc.FrequencyLowerLimit,
                    ReductionEndFrequency = (float) pofc.FrequencyRampEnd,
                    ReductionStartFrequency = (float) pofc.FrequencyRampStart,
                    UseFastPowerReduction = pfv9.UseFastPowerReduction,
                    UseRampOnFrequencyReturn = pofc.UseRampOnFrequencyReturn,
                    WaitTimeOnFrequencyReturn = pofc.PfCheckTime,
                    DelayReactionTime = (float) pofc.PfDelayTime
                });
                return;
            }

            if (lsrVersion < LsrVersion.Version15)
            {
                var pfv14 = _lsr.GetPfv14();
                // Statics is written back as percent, so 0.05 becomes 5. FrequencyRampEnd from
                // pofc is written alongside it.
                _lsr.SetPfv14(new LsrConfigPfv14
                {
                    Enabled = pfv14.Enabled,
                    IncreaseEnabled = pfv14.IncreaseEnabled,
                    IncreaseStartFrequency = pofc.IncreaseStartFrequency,
                    IncreaseStatic = pofc.IncreaseStatic * 100f,
                    UseBatteryOnFrequencyIncrease = pfv14.UseBatteryOnFrequencyIncrease,
                    HoldPowerOnFrequencyDecrease = pofc.HoldPowerOnFrequencyDecrease,
                    NominalFrequency = pfv14.NominalFrequency,
                    NominalMaxFrequency = (float) pofc.FrequencyUpperLimit,
                    NominalMinFrequency = (float) pofc.FrequencyLowerLimit,
                    ReductionEndFrequency = (float) pofc.FrequencyRampEnd,
                    ReductionStartFrequency = (float) pofc.FrequencyRampStart,
                    ReductionStatic = (float) pofc.Statics * 100f,
                    UseFastPowerReduction = pfv14.UseFastPowerReduction,
                    UseRampOnFrequencyReturn = pofc.UseRampOnFrequencyReturn,
                    WaitTimeOnFrequencyReturn = pofc.PfCheckTime,
                    DelayReactionTime = (float) pofc.PfDelayTime
                });
                return;
            }

            {
                // Version15 and later take the Version14 mapping plus ReferencePowerLower and
                // ReferencePowerUpper from pofc. This layout has no battery flag, so conf
                // contributes only the two enable flags, NominalFrequency and
                // UseFastPowerReduction.
                var conf = _lsr.GetPfv15();
                _lsr.SetPfv15(new LsrConfigPfv15
                {
                    Enabled = conf.Enabled,
                    IncreaseEnabled = conf.IncreaseEnabled,
                    IncreaseStartFrequency = pofc.IncreaseStartFrequency,
                    IncreaseStatic = pofc.IncreaseStatic * 100f,
                    HoldPowerOnFrequencyDecrease = pofc.HoldPowerOnFrequencyDecrease,
                    NominalFrequency = conf.NominalFrequency,
                    NominalMaxFrequency = (float) pofc.FrequencyUpperLimit,
                    NominalMinFrequency = (float) pofc.FrequencyLowerLimit,
                    ReductionEndFrequency = (float) pofc.FrequencyRampEnd,
                    ReductionStartFrequency = (float) pofc.FrequencyRampStart,
                    ReductionStatic = (float) pofc.Statics * 100f,
                    UseFastPowerReduction = conf.UseFastPowerReduction,
                    UseRampOnFrequencyReturn = pofc.UseRampOnFrequencyReturn,
                    WaitTimeOnFrequencyReturn = pofc.PfCheckTime,
                    DelayReactionTime = (float) pofc.PfDelayTime,
                    ReferencePowerLower = pofc.ReferencePowerLower,
                    ReferencePowerUpper = pofc.ReferencePowerUpper
                });
            }
        }

        /// <summary>
        /// Returns true for every version and power ID. ReadRoCoF and WriteRoCoF test it before
        /// their fixed behaviour.
        /// </summary>
        public bool IsRoCoFSupported()
        {
            return true;
        }

        /// <summary>
        /// Nothing is read from the controller. The result is always disabled, with every value
        /// zero.
        /// </summary>
        public Contracts.RoCoFConfiguration ReadRoCoF()
        {
            if (!IsRoCoFSupported())
            {
                throw new NotSupportedException();
            }
            return new Contracts.RoCoFConfiguration
            {
                EnableRoCoF = false,
                LimitValueDfDt_Hzs = 0,
                ShutterReleaseDelay_s = 0,
                MediationTime_s = 0
            };
        }

        /// <summary>
        /// Nothing is written to the controller; the configuration is accepted and has no effect.
        /// </summary>
        public void WriteRoCoF(Contracts.RoCoFConfiguration rocofc)
        {
            if (!IsRoCoFSupported())
            {
                throw new NotSupportedException();
            }
            return;
        }

        /// <summary>
        /// Versions 7 to 9 support fault ride-through only for power IDs 36000, 36001 and 36010.
        /// From Version10 every power ID is supported. The power ID is read from the controller on
        /// every call, even when the version alone decides.
        /// </summary>
        public bool IsLvrtHvrtSupported()
        {
            // Both the version and the power ID are fetched before any decision, so each call
            // costs a version query plus one retried Spf transaction.
            var lsrVersion = _lsr.GetLsrVersion();
            var powerId = ReadPowerId();

            // From Version7, the three power IDs in the switch qualify without reaching the
            // general threshold. An ID outside the switch, or any ID below Version7, falls through
            // to the version test below.
            if (lsrVersion >= LsrVersion.Version7)
            {
                switch (powerId)
                {
                    case 36000:
                    case 36001:
                    case 36010:
                        return true;
                }
            }

            // Example: Version8 with power ID 36000 returns true in the switch; Version8 with any
            // other ID returns false here; Version10 or newer returns true for every ID.
            return (lsrVersion >= LsrVersion.Version10);
        }

        /// <summary>
        /// Maps the fault ride-through table for the controller's version onto
        /// LvrtHvrtConfiguration, renaming fields on the way: ThresholdLvrt and ThresholdHvrt
        /// become the entry thresholds, LowerVoltageLvrt and UpperVoltageHvrt the exit thresholds,
        /// AddIqBeforeFrt becomes AddReactivePowerBeforeFaultToKfactorCharacteristic,
        /// ReturnGradientAndTime becomes RampTime and VoltageDipViaUnom becomes
        /// VoltageRefIsNominalVoltage. DeadBandCounter is stored in every layout but not reported.
        /// </summary>
        public LvrtHvrtConfiguration ReadLvrtHvrt()
        {
            // IsLvrtHvrtSupported rejects versions 7 to 9 with other power IDs. Versions below 7
            // throw either way.
            if (!IsLvrtHvrtSupported())
            {
                throw new NotSupportedException();
            }

            // The version is queried again here, separately from the query inside
            // IsLvrtHvrtSupported.
            var version = _lsr.GetLsrVersion();
            if (version < LsrVersion.Version7)
            {
                throw new NotSupportedException();
            }

            // Versions 7 to 11 use the first layout. RestrictedThresholdFrt comes with Version12.
            // The current limits, dynamic limits, FrtDetection1s and LimitIqBeforeFrt come with
            // Version13. Fields that a layout lacks keep their defaults in the result.
            if (version < LsrVersion.Version12)
            {
                var conf = _lsr.GetLvrtHvrt();
                return new LvrtHvrtConfiguration
                {
                    EnableLvrt = conf.EnableLvrt,
                    EnableHvrt = conf.EnableHvrt,
                    KFactorLvrt = conf.KFactorLvrt,
                    KFactorHvrt = conf.KFactorHvrt,
                    AddReactivePowerBeforeFaultToKfactorCharacteristic = conf.AddIqBeforeFrt,
                    FillUpWithActiveCurrent = conf.FillUpWithActiveCurrent,
                    EntryThresholdLvrt = conf.ThresholdLvrt,
                    EntryThresholdHvrt = conf.ThresholdHvrt,
                    ExitThresholdLvrt = conf.LowerVoltageLvrt,
                    ExitThresholdHvrt = conf.UpperVoltageHvrt,
                    RampTime = conf.ReturnGradientAndTime,
                    VoltageRefIsNominalVoltage = conf.VoltageDipViaUnom
                };
            }

            if (version < LsrVersion.Version13)
            {
                // Version12 alone: the first layout's fields plus RestrictedThresholdFrt.
                var conf = _lsr.GetLvrtHvrtv12();
                return new LvrtHvrtConfiguration
                {
                    EnableLvrt = conf.EnableLvrt,
                    EnableHvrt = conf.EnableHvrt,
                    KFactorLvrt = conf.KFactorLvrt,
                    KFactorHvrt = conf.KFactorHvrt,
                    AddReactivePowerBeforeFaultToKfactorCharacteristic = conf.AddIqBeforeFrt,
                    FillUpWithActiveCurrent = conf.FillUpWithActiveCurrent,
                    EntryThresholdLvrt = conf.ThresholdLvrt,
                    EntryThresholdHvrt = conf.ThresholdHvrt,
                    ExitThresholdLvrt = conf.LowerVoltageLvrt,
                    ExitThresholdHvrt = conf.UpperVoltageHvrt,
                    RampTime = conf.ReturnGradientAndTime,
                    VoltageRefIsNominalVoltage = conf.VoltageDipViaUnom,
                    RestrictedThresholdFrt = conf.RestrictedThresholdFrt
                };
            }

            {
                // Version13 and later. RestrictedThresholdFrtLeave also first appears in this
                // layout, next to the fields listed above.
                var conf = _lsr.GetLvrtHvrtv13();
                return new LvrtHvrtConfiguration
                {
                    EnableLvrt = conf.EnableLvrt,
                    EnableHvrt = conf.EnableHvrt,
                    KFactorLvrt = conf.KFactorLvrt,
                    KFactorHvrt = conf.KFactorHvrt,
                    AddReactivePowerBeforeFaultToKfactorCharacteristic = conf.AddIqBeforeFrt,
                    FillUpWithActiveCurrent = conf.FillUpWithActiveCurrent,
                    EntryThresholdLvrt = conf.ThresholdLvrt,
                    EntryThresholdHvrt = conf.ThresholdHvrt,
                    ExitThresholdLvrt = conf.LowerVoltageLvrt,
                    ExitThresholdHvrt = conf.UpperVoltageHvrt,
                    RampTime = conf.ReturnGradientAndTime,
                    VoltageRefIsNominalVoltage = conf.VoltageDipViaUnom,
                    RestrictedThresholdFrt = conf.RestrictedThresholdFrt,
                    RestrictedThresholdFrtLeave = conf.RestrictedThresholdFrtLeave,
                    MaxCurrentHvrt = conf.MaxCurrentHvrt,
                    MaxCurrentLvrt = conf.MaxCurrentLvrt,
                    MaxDynamicLimitHvrt = conf.MaxDynamicLimitHvrt,
                    MaxDynamicLimitLvrt = conf.MaxDynamicLimitLvrt,
                    FrtDetection1s = conf.FrtDetection1s,
                    LimitIqBeforeFrt = conf.LimitIqBeforeFrt
                };
            }
        }

        /// <summary>
        /// Only the version is checked here, not the power ID. DeadBandCounter and
        /// VoltageDipViaUnom are kept from the controller. VoltageRefIsNominalVoltage in lhc is not
        /// written.
        /// </summary>
        public void WriteLvrtHvrt(LvrtHvrtConfiguration lhc)
        {
            // Uses the same layout ranges as ReadLvrtHvrt. Since the power ID is not consulted, a
            // controller at Versions 7 to 9 with a power ID outside the supported list accepts
            // this write, while ReadLvrtHvrt on the same controller throws.
            var version = _lsr.GetLsrVersion();
            if (version < LsrVersion.Version7)
            {
                throw new NotSupportedException();
            }

            if (version < LsrVersion.Version12)
            {
                // Read before the write so that DeadBandCounter and VoltageDipViaUnom survive it.
                var conf = _lsr.GetLvrtHvrt();
                // The field names are the reverse of ReadLvrtHvrt's mapping: EntryThresholdLvrt
                // goes to ThresholdLvrt, ExitThresholdLvrt to LowerVoltageLvrt, RampTime to
                // ReturnGradientAndTime, and so on.
                _lsr.SetLvrtHvrt(new LsrConfigLvrtHvrt
                {
                    EnableLvrt = lhc.EnableLvrt,
                    ThresholdLvrt = lhc.EntryThresholdLvrt,
                    LowerVoltageLvrt = lhc.ExitThresholdLvrt,
                    KFactorLvrt = lhc.KFactorLvrt,
                    EnableHvrt = lhc.EnableHvrt,
                    ThresholdHvrt = lhc.EntryThresholdHvrt,
                    UpperVoltageHvrt = lhc.ExitThresholdHvrt,
                    KFactorHvrt = lhc.KFactorHvrt,
                    ReturnGradientAndTime = lhc.RampTime,
                    AddIqBeforeFrt = lhc.AddReactivePowerBeforeFaultToKfactorCharacteristic,
                    FillUpWithActiveCurrent = lhc.FillUpWithActiveCurrent,
                    DeadBandCounter = conf.DeadBandCounter,
                    VoltageDipViaUnom = conf.VoltageDipViaUnom
                });
                return;
            }

            if (version < LsrVersion.Version13)
            {
                // Version12 alone: RestrictedThresholdFrt now comes from lhc as well.
                var conf = _lsr.GetLvrtHvrtv12();
                _lsr.SetLvrtHvrtv12(new LsrConfigLvrtHvrtv12
                {
                    EnableLvrt = lhc.EnableLvrt,
                    ThresholdLvrt = lhc.EntryThresholdLvrt,
                    LowerVoltageLvrt = lhc.ExitThresholdLvrt,
                    KFactorLvrt = lhc.KFactorLvrt,
                    EnableHvrt = lhc.EnableHvrt,
                    ThresholdHvrt = lhc.EntryThresholdHvrt,
                    UpperVoltageHvrt = lhc.ExitThresholdHvrt,
                    KFactorHvrt = lhc.KFactorHvrt,
                    ReturnGradientAndTime = lhc.RampTime,
                    AddIqBeforeFrt = lhc.AddReactivePowerBeforeFaultToKfactorCharacteristic,
                    FillUpWithActiveCurrent = lhc.FillUpWithActiveCurrent,
                    RestrictedThresholdFrt = lhc.RestrictedThresholdFrt,
                    DeadBandCounter = conf.DeadBandCounter,
                    VoltageDipViaUnom = conf.VoltageDipViaUnom
                });
                return;
            }

            {
                // Version13 and later: RestrictedThresholdFrtLeave and every current,
                // dynamic-limit and detection field come from lhc.
                var conf = _lsr.GetLvrtHvrtv13();
                _lsr.SetLvrtHvrtv13(new LsrConfigLvrtHvrtv13
                {
                    EnableLvrt = lhc.EnableLvrt,
                    ThresholdLvrt = lhc.EntryThresholdLvrt,
                    LowerVoltageLvrt = lhc.ExitThresholdLvrt,
                    KFactorLvrt = lhc.KFactorLvrt,
                    EnableHvrt = lhc.EnableHvrt,
                    ThresholdHvrt = lhc.EntryThresholdHvrt,
                    UpperVoltageHvrt = lhc.ExitThresholdHvrt,
                    KFactorHvrt = lhc.KFactorHvrt,
                    ReturnGradientAndTime = lhc.RampTime,
                    AddIqBeforeFrt = lhc.AddReactivePowerBeforeFaultToKfactorCharacteristic,
                    FillUpWithActiveCurrent = lhc.FillUpWithActiveCurrent,
                    RestrictedThresholdFrt = lhc.RestrictedThresholdFrt,
                    RestrictedThresholdFrtLeave = lhc.RestrictedThresholdFrtLeave,
                    MaxCurrentLvrt = lhc.MaxCurrentLvrt,
                    MaxCurrentHvrt = lhc.MaxCurrentHvrt,
                    MaxDynamicLimitLvrt = lhc.MaxDynamicLimitLvrt,
                    MaxDynamicLimitHvrt = lhc.MaxDynamicLimitHvrt,
                    FrtDetection1s = lhc.FrtDetection1s,
                    LimitIqBeforeFrt = lhc.LimitIqBeforeFrt,
                    DeadBandCounter = conf.DeadBandCounter,
                    VoltageDipViaUnom = conf.VoltageDipViaUnom
                });
            }
        }

        /// <summary>
        /// Version1 is not supported and throws. Versions 2 to 7 use the Pu layout, 8 to 14 use
        /// Puv8, and 15 and newer use Puv15.
        /// </summary>
        public bool IsPowerOverVoltageEnabled()
        {
            // No power-over-voltage layout exists for Version1, so that exact version throws
            // before any table is read. EnablePowerOverVoltage, ReadPowerOverVoltage and
            // WritePowerOverVoltage apply the same rule.
            var lsrVersion = _lsr.GetLsrVersion();

            if (lsrVersion == LsrVersion.Version1)
                throw new NotSupportedException();

            if (lsrVersion < LsrVersion.Version8)
                return _lsr.GetPu().Enabled;

            if (lsrVersion < LsrVersion.Version15)
                return _lsr.GetPuv8().Enabled;

            return _lsr.GetPuv15().Enabled;
        }

        /// <summary>
        /// Copies every stored field and replaces only Enabled. enable defaults to true, so a call
        /// without arguments switches the reduction on.
        /// </summary>
        public void EnablePowerOverVoltage(bool enable = true)
        {
            var lsrVersion = _lsr.GetLsrVersion();

            if (lsrVersion == LsrVersion.Version1)
                throw new NotSupportedException();

            if (lsrVersion < LsrVersion.Version8)
            {
                // pu supplies every curve field; only Enabled takes the argument.
                var pu = _lsr.GetPu();
                _lsr.SetPu(new LsrConfigPu
                {
                    ReductionStartVoltage = pu.ReductionStartVoltage,
                    ReductionEndVoltage = pu.ReductionEndVoltage,
                    ReductionOffVoltage = pu.ReductionOffVoltage,
                    WaitTimeOnVoltageReturn = pu.WaitTimeOnVoltageReturn,
                    HoldPowerOnVoltageDecrease = pu.HoldPowerOnVoltageDecrease,
                    UseRampOnVoltageReturn = pu.UseRampOnVoltageReturn,
                    Enabled = enable
                });
                return;
            }

            if (lsrVersion < LsrVersion.Version15)
            {
                // Puv8 adds SettlingTime, copied from the stored table.
                var puv8 = _lsr.GetPuv8();
                _lsr.SetPuv8(new LsrConfigPuv8
                {
                    ReductionStartVoltage = puv8.ReductionStartVoltage,
                    ReductionEndVoltage = puv8.ReductionEndVoltage,
                    ReductionOffVoltage = puv8.ReductionOffVoltage,
                    WaitTimeOnVoltageReturn = puv8.WaitTimeOnVoltageReturn,
                    HoldPowerOnVoltageDecrease = puv8.HoldPowerOnVoltageDecrease,
                    UseRampOnVoltageReturn = puv8.UseRampOnVoltageReturn,
                    SettlingTime = puv8.SettlingTime,
                    Enabled = enable
                });
                return;
            }

            {
                // Puv15 adds ReferencePower, copied in the same way.
                var puv15 = _lsr.GetPuv15();
                _lsr.SetPuv15(new LsrConfigPuv15
                {
                    ReductionStartVoltage = puv15.ReductionStartVoltage,
                    ReductionEndVoltage = puv15.ReductionEndVoltage,
                    ReductionOffVoltage = puv15.ReductionOffVoltage,
                    WaitTimeOnVoltageReturn = puv15.WaitTimeOnVoltageReturn,
                    HoldPowerOnVoltageDecrease = puv15.HoldPowerOnVoltageDecrease,
                    UseRampOnVoltageReturn = puv15.UseRampOnVoltageReturn,
                    SettlingTime = puv15.SettlingTime,
                    Enabled = enable,
                    ReferencePower = puv15.ReferencePower
                });
            }
        }

        /// <summary>
        /// SettlingTimeSupported is false below Version8, and SettlingTime is then left unset.
        /// ReferencePower is filled in only from Version15.
        /// </summary>
        public PowerOverVoltageConfiguration ReadPowerOverVoltage()
        {
            var lsrVersion = _lsr.GetLsrVersion();

            if (lsrVersion == LsrVersion.Version1)
                throw new NotSupportedException();

            // The same version ranges as IsPowerOverVoltageEnabled: Pu for 2 to 7, Puv8 for 8 to
            // 14 and Puv15 from 15.
            if (lsrVersion < LsrVersion.Version8)
            {
                var pu = _lsr.GetPu();
                return new PowerOverVoltageConfiguration
                {
                    ReductionStartVoltage = pu.ReductionStartVoltage,
                    ReductionEndVoltage = pu.ReductionEndVoltage,
                    ReductionOffVoltage = pu.ReductionOffVoltage,
                    WaitTimeOnVoltageReturn = pu.WaitTimeOnVoltageReturn,
                    HoldPowerOnVoltageDecrease = pu.HoldPowerOnVoltageDecrease,
                    UseRampOnVoltageReturn = pu.UseRampOnVoltageReturn,
                    SettlingTimeSupported = false
                };
            }

            if (lsrVersion < LsrVersion.Version15)
            {
                var puv8 = _lsr.GetPuv8();
                return new PowerOverVoltageConfiguration
                {
                    ReductionStartVoltage = puv8.ReductionStartVoltage,
                    ReductionEndVoltage = puv8.ReductionEndVoltage,
                    ReductionOffVoltage = puv8.ReductionOffVoltage,
                    WaitTimeOnVoltageReturn = puv8.WaitTimeOnVoltageReturn,
                    SettlingTime = puv8.SettlingTime,
                    HoldPowerOnVoltageDecrease = puv8.HoldPowerOnVoltageDecrease,
                    UseRampOnVoltageReturn = puv8.UseRampOnVoltageReturn,
                    SettlingTimeSupported = true
                };
            }

            {
                var puv15 = _lsr.GetPuv15();
                return new PowerOverVoltageConfiguration
                {
                    ReductionStartVoltage = puv15.ReductionStartVoltage,
                    ReductionEndVoltage = puv15.ReductionEndVoltage,
                    ReductionOffVoltage = puv15.ReductionOffVoltage,
                    WaitTimeOnVoltageReturn = puv15.WaitTimeOnVoltageReturn,
                    SettlingTime = puv15.SettlingTime,
                    HoldPowerOnVoltageDecrease = puv15.HoldPowerOnVoltageDecrease,
                    UseRampOnVoltageReturn = puv15.UseRampOnVoltageReturn,
                    SettlingTimeSupported = true,
                    ReferencePower = puv15.ReferencePower
                };
            }
        }

        /// <summary>
        /// Enabled is kept from the controller, and only EnablePowerOverVoltage changes it.
        /// SettlingTime from povc is ignored below Version8, and ReferencePower below Version15.
        /// </summary>
        public void WritePowerOverVoltage(PowerOverVoltageConfiguration povc)
        {
            var lsrVersion = _lsr.GetLsrVersion();

            if (lsrVersion == LsrVersion.Version1)
                throw new NotSupportedException();

            if (lsrVersion < LsrVersion.Version8)
            {
                // pu is read only for Enabled; the six curve fields are replaced from povc.
                var pu = _lsr.GetPu();
                _lsr.SetPu(new LsrConfigPu
                {
                    ReductionStartVoltage = povc.ReductionStartVoltage,
                    ReductionEndVoltage = povc.ReductionEndVoltage,
                    ReductionOffVoltage = povc.ReductionOffVoltage,
                    WaitTimeOnVoltageReturn = povc.WaitTimeOnVoltageReturn,
                    HoldPowerOnVoltageDecrease = povc.HoldPowerOnVoltageDecrease,
                    UseRampOnVoltageReturn = povc.UseRampOnVoltageReturn,
                    Enabled = pu.Enabled
                });
                return;
            }

            if (lsrVersion < LsrVersion.Version15)
            {
                // Versions 8 to 14 also take SettlingTime from povc.
                var puv8 = _lsr.GetPuv8();
                _lsr.SetPuv8(new LsrConfigPuv8
                {
                    ReductionStartVoltage = povc.ReductionStartVoltage,
                    ReductionEndVoltage = povc.ReductionEndVoltage,
                    ReductionOffVoltage = povc.ReductionOffVoltage,
                    WaitTimeOnVoltageReturn = povc.WaitTimeOnVoltageReturn,
                    SettlingTime = povc.SettlingTime,
                    HoldPowerOnVoltageDecrease = povc.HoldPowerOnVoltageDecrease,
                    UseRampOnVoltageReturn = povc.UseRampOnVoltageReturn,
                    Enabled = puv8.Enabled
                });
                return;
            }

            {
                // Version15 and later add ReferencePower from povc; Enabled still comes from the
                // stored table.
                var puv15 = _lsr.GetPuv15();
                _lsr.SetPuv15(new LsrConfigPuv15
                {
                    ReductionStartVoltage = povc.ReductionStartVoltage,
                    ReductionEndVoltage = povc.ReductionEndVoltage,
                    ReductionOffVoltage = povc.ReductionOffVoltage,
                    WaitTimeOnVoltageReturn = povc.WaitTimeOnVoltageReturn,
                    SettlingTime = povc.SettlingTime,
                    HoldPowerOnVoltageDecrease = povc.HoldPowerOnVoltageDecrease,
                    UseRampOnVoltageReturn = povc.UseRampOnVoltageReturn,
                    Enabled = puv15.Enabled,
                    ReferencePower = povc.ReferencePower
                });
            }
        }

        /// <summary>
        /// No version check: the wake-up ramp is read the same way for every version.
        /// </summary>
        public StartUpRampConfiguration ReadStartUpRamp()
        {
            // Fields map one to one: AlwaysRamp to OnEveryStart, RampAfterGridError to
            // OnlyAfterGridError, and RampTime unchanged.
            var config = _lsr.GetWakeUpRamp();
            return new StartUpRampConfiguration
            {
                OnEveryStart = config.AlwaysRamp,
                OnlyAfterGridError = config.RampAfterGridError,
                RampTime = config.RampTime
            };
        }

        /// <summary>
        /// All three fields are taken from surc, so no stored value is kept.
        /// </summary>
        public void WriteStartUpRamp(StartUpRampConfiguration surc)
        {
            // The reverse of the read's mapping. No version is consulted, so the same layout is
            // sent to every controller.
            _lsr.SetWakeUpRamp(new LsrConfigWakeUpRamp
            {
                AlwaysRamp = surc.OnEveryStart,
                RampAfterGridError = surc.OnlyAfterGridError,
                RampTime = surc.RampTime
            });
        }

        /// <summary>
        /// Reads with the mode stored in the controller.
        /// </summary>
        public FixedReactivePower ReadReactivePower(ReactivePowerStrategy strategy)
        {
            // Passing null takes the two-argument overload's final else branch, which reads both
            // stored modes from the controller.
            return ReadReactivePower(strategy, null);
        }

        /// <summary>
        /// Picks the reactive power mode that applies to the strategy, then reads that mode's
        /// settings from the layout matching the table version and returns them as one
        /// FixedReactivePower subtype. From Version10 the strategy is passed to Lsr by casting
        /// through byte to LsrReactivePowerStrategy, so the two strategy enums have to keep equal
        /// numeric values for the right stored set to be read.
        /// </summary>
        public FixedReactivePower ReadReactivePower(ReactivePowerStrategy strategy, LsrMode? lsrMode)
        {
            var lsrVersion = _lsr.GetLsrVersion();

            // Below Version10 the getters take no strategy, so only Default is accepted and any
            // other strategy throws.
            if (lsrVersion < LsrVersion.Version10 && strategy != ReactivePowerStrategy.Default)
            {
                throw new NotSupportedException();
            }

            // Starts with both mode fields at their defaults; at most one of them is set below
            // when the caller supplies a mode.
            LsrInfoMode modeInfo = new LsrInfoMode();
            // A mode given by the caller replaces the mode stored in the controller. This lets the
            // characteristic of a mode be read whether or not that mode is active. With no mode,
            // or with a strategy other than Default and Fallback, both modes are read from the
            // controller.
            if (strategy == ReactivePowerStrategy.Default && lsrMode != null)
            {
                modeInfo.DefaultMode = lsrMode.Value;
            }
            else if (strategy == ReactivePowerStrategy.Fallback && lsrMode != null)
            {
                modeInfo.FallbackMode = lsrMode.Value;
            }
            else
            {
                // One read returns the stored modes for both strategies.
                modeInfo = _lsr.GetLsrMode();
            }

            // With a caller-supplied mode only one of DefaultMode and FallbackMode is filled in.
            // It is the one chosen here by the same strategy, so the unfilled field is never used.
            var mode = (strategy == ReactivePowerStrategy.Default)
                ? modeInfo.DefaultMode
                : modeInfo.FallbackMode;

            // Every case ends in a return or a throw, so the mode alone decides which result type
            // comes back.
            switch (mode)
            {
                // EvuFixQ and EvuCosPhi map to the same empty result as None.
                case LsrMode.None:
                case LsrMode.EvuFixQ:
                case LsrMode.EvuCosPhi:
                    return new FixedReactivePowerNone();
                case LsrMode.FixCosPhi:
                    if (lsrVersion < LsrVersion.Version10)
                    {
                        if (strategy != ReactivePowerStrategy.Default)
                        {
                            throw new NotSupportedException();
                        }
                        // Below Version10 there is one fixed cos phi value, read without a
                        // strategy and converted to double.
                        return new FixedReactivePowerCosPhi
                        {
                            DeltaCosPhi = (double) _lsr.GetFixCosPhi()
                        };
                    }
                    // From Version10 the value stored for the strategy that was passed in is read.
                    return new FixedReactivePowerCosPhi
                    {
                        DeltaCosPhi = (double) _lsr.GetFixCosPhiv10((LsrReactivePowerStrategy) (byte) strategy)
                    };
                case LsrMode.FixQ:
                    if (lsrVersion < LsrVersion.Version10)
                    {
                        // Below Version10 there is one fixed Q, read without a strategy; the check
                        // at the top has already limited the strategy to Default.
                        return new FixedReactivePowerQ {Q = (double) _lsr.GetFixQ()};
                    }
                    // From Version10 the Q stored for the given strategy is read.
                    return new FixedReactivePowerQ
                    {
                        Q = (double) _lsr.GetFixQv10((LsrReactivePowerStrategy) (byte) strategy)
                    };
                // The cos phi(P) layouts hold two points in Version1 and four from Version2. A
                // settling time is added from Version8, and storage is per strategy from
                // Version10.
                case LsrMode.VariableCosPhiPu:
                    // Read before the version split because every cos phi(P) branch passes it as
                    // the limit of the characteristic.
                    var maxDeltaCosPhi = ReadMaxDeltaCosPhiForCosPhi();
                    // Version1: two points and both lock voltages, no settling time.
                    if (lsrVersion == LsrVersion.Version1)
                    {
                        var lsrConfig = _lsr.GetCosPhiPu();
                        // CreateNoPoints gives an empty characteristic limited by maxDeltaCosPhi;
                        // the points are then added one at a time in table order, slot 1 first.
                        var characteristic =
                            FixedReactivePowerCosPhiPCharacteristic.CreateNoPoints(maxDeltaCosPhi);
                        // A stored lock-in or lock-out voltage of zero is reported as NaN.
                        // WriteReactivePower turns NaN back into zero, so the value survives a
                        // read and write unchanged.
                        characteristic.LockInVoltage = lsrConfig.LockInVoltage == 0 ? double.NaN : lsrConfig.LockInVoltage;
                        characteristic.LockOutVoltage = lsrConfig.LockOutVoltage == 0 ? double.NaN : lsrConfig.LockOutVoltage;
                        // Each point is constructed with its owning characteristic and then filled
                        // from one table slot.
                        characteristic.Points.Add(new PowerDeltaCosPhiPoint(characteristic)
                        {
                            Power = lsrConfig.Power1,
                            DeltaCosPhi = lsrConfig.CosPhi1
                        });
                        characteristic.Points.Add(new PowerDeltaCosPhiPoint(characteristic)
                        {
                            Power = lsrConfig.Power2,
                            DeltaCosPhi = lsrConfig.CosPhi2
                        });
                        return characteristic;
                    }
                    // Versions 2 to 7: four points and no settling time, so SettlingTime keeps its
                    // default.
                    if (lsrVersion < LsrVersion.Version8)
                    {
                        var lsrConfig = _lsr.GetCosPhiPUv2();
                        var characteristic =
                            FixedReactivePowerCosPhiPCharacteristic.CreateNoPoints(maxDeltaCosPhi);
                        characteristic.LockInVoltage = lsrConfig.LockInVoltage == 0 ? double.NaN : lsrConfig.LockInVoltage;
                        characteristic.LockOutVoltage = lsrConfig.LockOutVoltage == 0 ? double.NaN : lsrConfig.LockOutVoltage;
                        characteristic.Points.Add(new PowerDeltaCosPhiPoint(characteristic)
                        {
                            Power = lsrConfig.Power1,
                            DeltaCosPhi = lsrConfig.CosPhi1
                        });
                        characteristic.Points.Add(new PowerDeltaCosPhiPoint(characteristic)
                        {
                            Power = lsrConfig.Power2,
                            DeltaCosPhi = lsrConfig.CosPhi2
                        });
                        characteristic.Points.Add(new PowerDeltaCosPhiPoint(characteristic)
                        {
                            Power = lsrConfig.Power3,
                            DeltaCosPhi = lsrConfig.CosPhi3
                        });
                        characteristic.Points.Add(new PowerDeltaCosPhiPoint(characteristic)
                        {
                            Power = lsrConfig.Power4,
                            DeltaCosPhi = lsrConfig.CosPhi4
                        });
                        return characteristic;
                    }
                    // Versions 8 and 9: four points plus SettlingTime.
                    if (lsrVersion < LsrVersion.Version10)
                    {
                        var lsrConfig = _lsr.GetCosPhiPUv8();
                        var characteristic =
                            FixedReactivePowerCosPhiPCharacteristic.CreateNoPoints(maxDeltaCosPhi);
                        characteristic.LockInVoltage = lsrConfig.LockInVoltage == 0 ? double.NaN : lsrConfig.LockInVoltage;
                        characteristic.LockOutVoltage = lsrConfig.LockOutVoltage == 0 ? double.NaN : lsrConfig.LockOutVoltage;
                        characteristic.Points.Add(new PowerDeltaCosPhiPoint(characteristic)
                        {
                            Power = lsrConfig.Power1,
                            DeltaCosPhi = lsrConfig.CosPhi1
                        });
                        characteristic.Points.Add(new PowerDeltaCosPhiPoint(characteristic)
                        {
                            Power = lsrConfig.Power2,
                            DeltaCosPhi = lsrConfig.CosPhi2
                        });
                        characteristic.Points.Add(new PowerDeltaCosPhiPoint(characteristic)
                        {
                            Power = lsrConfig.Power3,
                            DeltaCosPhi = lsrConfig.CosPhi3
                        });
                        characteristic.Points.Add(new PowerDeltaCosPhiPoint(characteristic)
                        {
                            Power = lsrConfig.Power4,
                            DeltaCosPhi = lsrConfig.CosPhi4
                        });
                        characteristic.SettlingTime = lsrConfig.SettlingTime;
                        return characteristic;
                    }
                    else
                    {
                        // Version10 and later: the same fields as Version8, read for the given
                        // strategy.
                        var lsrConfig = _lsr.GetCosPhiPUv10((LsrReactivePowerStrategy) (byte) strategy);
                        var characteristic =
                            FixedReactivePowerCosPhiPCharacteristic.CreateNoPoints(maxDeltaCosPhi);
                        characteristic.LockInVoltage = lsrConfig.LockInVoltage == 0 ? double.NaN : lsrConfig.LockInVoltage;
                        characteristic.LockOutVoltage = lsrConfig.LockOutVoltage == 0 ? double.NaN : lsrConfig.LockOutVoltage;
                        characteristic.Points.Add(new PowerDeltaCosPhiPoint(characteristic)
                        {
                            Power = lsrConfig.Power1,
                            DeltaCosPhi = lsrConfig.CosPhi1
                        });
                        characteristic.Points.Add(new PowerDeltaCosPhiPoint(characteristic)
                        {
                            Power = lsrConfig.Power2,
                            DeltaCosPhi = lsrConfig.CosPhi2
                        });
                        characteristic.Points.Add(new PowerDeltaCosPhiPoint(characteristic)
                        {
                            Power = lsrConfig.Power3,
                            DeltaCosPhi = lsrConfig.CosPhi3
                        });
                        characteristic.Points.Add(new PowerDeltaCosPhiPoint(characteristic)
                        {
                            Power = lsrConfig.Power4,
                            DeltaCosPhi = lsrConfig.CosPhi4
                        });
                        characteristic.SettlingTime = lsrConfig.SettlingTime;
                        return characteristic;
                    }
                // The QuP layouts grow with the version: MinCosPhi from 2, DelayReactionTime from
                // 5, deadbands from 8, KFactor from 9, and nominal Q values with per-strategy
                // storage from 10.
                case LsrMode.VariableQuP:
                    // Only the Version1 branch uses this value, because that layout has no
                    // MinCosPhi; later layouts supply their own. It is still read for every
                    // version.
                    var defaultMinCosPhi = ReadDefaultMinCosPhiForQu();
                    // Version1 layout. Q1 and Q2 take the undervoltage and overvoltage Q, Voltage1
                    // and Voltage2 the minimum and maximum voltage, and VoltageNormal1 and
                    // VoltageNormal2 the nominal band. Lock powers stored as zero come back as
                    // NaN, the same rule as for the lock voltages above.
                    if (lsrVersion == LsrVersion.Version1)
                    {
                        var lsrConfig = _lsr.GetQuP();
                        return new FixedReactivePowerQuCharacteristic
                        {
                            Q1 = lsrConfig.UndervoltageQ,
                            Q2 = lsrConfig.OvervoltageQ,
                            Voltage1 = lsrConfig.MinVoltage,
                            Voltage2 = lsrConfig.MaxVoltage,
                            VoltageNormal1 = lsrConfig.NominalMinVoltage,
                            VoltageNormal2 = lsrConfig.NominalMaxVoltage,
                            LockInPower = lsrConfig.LockInPower == 0 ? double.NaN : lsrConfig.LockInPower,
                            LockOutPower = lsrConfig.LockOutPower == 0 ? double.NaN : lsrConfig.LockOutPower,
                            MinCosPhi = defaultMinCosPhi,
                            DelayTime = lsrConfig.DelayTime,
                            HoldOn = lsrConfig.HoldOn
                        };
                    }
                    if (lsrVersion < LsrVersion.Version5)
                    {
                        // MinCosPhi is rounded to three decimals because the table value is a
                        // float. 0.9f widens to 0.8999999762 as a double and rounds back to 0.9.
                        var lsrConfig = _lsr.GetQuPv2();
                        return new FixedReactivePowerQuCharacteristic
                        {
                            Q1 = lsrConfig.UndervoltageQ,
                            Q2 = lsrConfig.OvervoltageQ,
                            Voltage1 = lsrConfig.MinVoltage,
                            Voltage2 = lsrConfig.MaxVoltage,
                            VoltageNormal1 = lsrConfig.NominalMinVoltage,
                            VoltageNormal2 = lsrConfig.NominalMaxVoltage,
                            LockInPower = lsrConfig.LockInPower == 0 ? double.NaN : lsrConfig.LockInPower,
                            LockOutPower = lsrConfig.LockOutPower == 0 ? double.NaN : lsrConfig.LockOutPower,
                            MinCosPhi = Math.Round(lsrConfig.MinCosPhi, 3),
                            DelayTime = lsrConfig.DelayTime,
                            HoldOn = lsrConfig.HoldOn
                        };
                    }
                    // Versions 5 to 7 add DelayReactionTime.
                    if (lsrVersion < LsrVersion.Version8)
                    {
                        var lsrConfig = _lsr.GetQuPv5();
                        return new FixedReactivePowerQuCharacteristic
                        {
                            Q1 = lsrConfig.UndervoltageQ,
                            Q2 = lsrConfig.OvervoltageQ,
                            Voltage1 = lsrConfig.MinVoltage,
                            Voltage2 = lsrConfig.MaxVoltage,
                            VoltageNormal1 = lsrConfig.NominalMinVoltage,
                            VoltageNormal2 = lsrConfig.NominalMaxVoltage,
                            LockInPower = lsrConfig.LockInPower == 0 ? double.NaN : lsrConfig.LockInPower,
                            LockOutPower = lsrConfig.LockOutPower == 0 ? double.NaN : lsrConfig.LockOutPower,
                            MinCosPhi = Math.Round(lsrConfig.MinCosPhi, 3),
                            DelayTime = lsrConfig.DelayTime,
                            DelayReactionTime = lsrConfig.DelayReactionTime,
                            HoldOn = lsrConfig.HoldOn
                        };
                    }
                    // Version8 adds NegativeDeadband and PositiveDeadband.
                    if (lsrVersion < LsrVersion.Version9)
                    {
                        var lsrConfig = _lsr.GetQuPv8();
                        return new FixedReactivePowerQuCharacteristic
                        {
                            Q1 = lsrConfig.UndervoltageQ,
                            Q2 = lsrConfig.OvervoltageQ,
                            Voltage1 = lsrConfig.MinVoltage,
                            Voltage2 = lsrConfig.MaxVoltage,
                            VoltageNormal1 = lsrConfig.NominalMinVoltage,
                            VoltageNormal2 = lsrConfig.NominalMaxVoltage,
                            LockInPower = lsrConfig.LockInPower == 0 ? double.NaN : lsrConfig.LockInPower,
                            LockOutPower = lsrConfig.LockOutPower == 0 ? double.NaN : lsrConfig.LockOutPower,
                            MinCosPhi = Math.Round(lsrConfig.MinCosPhi, 3),
                            DelayTime = lsrConfig.DelayTime,
                            DelayReactionTime = lsrConfig.DelayReactionTime,
                            NegativeDeadband = lsrConfig.NegativeDeadband,
                            PositiveDeadband = lsrConfig.PositiveDeadband,
                            HoldOn = lsrConfig.HoldOn
                        };
                    }
                    // Version9 adds KFactor.
                    if (lsrVersion < LsrVersion.Version10)
                    {
                        var lsrConfig = _lsr.GetQuPv9();
                        return new FixedReactivePowerQuCharacteristic
                        {
                            Q1 = lsrConfig.UndervoltageQ,
                            Q2 = lsrConfig.OvervoltageQ,
                            Voltage1 = lsrConfig.MinVoltage,
                            Voltage2 = lsrConfig.MaxVoltage,
                            VoltageNormal1 = lsrConfig.NominalMinVoltage,
                            VoltageNormal2 = lsrConfig.NominalMaxVoltage,
                            LockInPower = lsrConfig.LockInPower == 0 ? double.NaN : lsrConfig.LockInPower,
                            LockOutPower = lsrConfig.LockOutPower == 0 ? double.NaN : lsrConfig.LockOutPower,
                            MinCosPhi = Math.Round(lsrConfig.MinCosPhi, 3),
                            DelayTime = lsrConfig.DelayTime,
                            DelayReactionTime = lsrConfig.DelayReactionTime,
                            NegativeDeadband = lsrConfig.NegativeDeadband,
                            PositiveDeadband = lsrConfig.PositiveDeadband,
                            HoldOn = lsrConfig.HoldOn,
                            KFactor = lsrConfig.KFactor
                        };
                    }
                    else
                    {
                        // Version10 and later are read per strategy; UndervoltageNominalQ and
                        // OvervoltageNominalQ appear as QNormal1 and QNormal2.
                        var lsrConfig = _lsr.GetQuPv10((LsrReactivePowerStrategy) (byte) strategy);
                        return new FixedReactivePowerQuCharacteristic
                        {
                            Q1 = lsrConfig.UndervoltageQ,
                            Q2 = lsrConfig.OvervoltageQ,
                            Voltage1 = lsrConfig.MinVoltage,
                            Voltage2 = lsrConfig.MaxVoltage,
                            VoltageNormal1 = lsrConfig.NominalMinVoltage,
                            VoltageNormal2 = lsrConfig.NominalMaxVoltage,
                            LockInPower = lsrConfig.LockInPower == 0 ? double.NaN : lsrConfig.LockInPower,
                            LockOutPower = lsrConfig.LockOutPower == 0 ? double.NaN : lsrConfig.LockOutPower,
                            MinCosPhi = Math.Round(lsrConfig.MinCosPhi, 3),
                            DelayTime = lsrConfig.DelayTime,
                            DelayReactionTime = lsrConfig.DelayReactionTime,
                            NegativeDeadband = lsrConfig.NegativeDeadband,
                            PositiveDeadband = lsrConfig.PositiveDeadband,
                            HoldOn = lsrConfig.HoldOn,
                            KFactor = lsrConfig.KFactor,
                            QNormal1 = lsrConfig.UndervoltageNominalQ,
                            QNormal2 = lsrConfig.OvervoltageNominalQ
                        };
                    }
                // The Q(P) characteristic exists only from Version10.
                case LsrMode.VariableQPU:
                    if (lsrVersion < LsrVersion.Version10)
                    {
                        throw new NotSupportedException();
                    }
                    // Limit for the Q(P) characteristic, taken from the Q-specific minimum cos
                    // phi.
                    var maxDeltaCosPhiForQ = ReadMaxDeltaCosPhiForQ();
                    // The Q(P) table is always read per strategy, since it exists only from
                    // Version10.
                    var config = _lsr.GetQPU((LsrReactivePowerStrategy) (byte) strategy);
                    // Duplicate powers are collapsed by keeping the first point in table order,
                    // and the rest are sorted by ascending power. Example: stored powers 0.5, 0.2,
                    // 0.5 give 0.2 followed by the first 0.5. The characteristic built below
                    // therefore never holds two Q values for one power.
                    var list = config.PowerQArray.Select(p => (PowerQPoint) p).GroupBy(p => p.Power)
                        .Select(p => p.First())
                        .OrderBy(p => p.Power).ToList();
                    // Lock powers use the same zero-to-NaN rule as the other characteristics, and
                    // the table's DelayTime is reported as SettlingTime.
                    return new FixedReactivePowerQpCharacteristic(maxDeltaCosPhiForQ, list)
                    {
                        LockInPower = config.LockInPower == 0 ? double.NaN : config.LockInPower,
                        LockOutPower = config.LockOutPower == 0 ? double.NaN : config.LockOutPower,
                        SettlingTime = config.DelayTime
                    };
                default:
                    // Modes not listed above throw rather than return an empty result.
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Returns true when the type was recognised and written, and false for any other
        /// FixedReactivePower type. Below Version10 only the Default strategy is accepted.
        /// </summary>
        public bool WriteReactivePower(ReactivePowerStrategy strategy, FixedReactivePower reactivePower)
        {
            // The strategy check comes before any type test, so an unsupported strategy throws for
            // every FixedReactivePower type, including those that would otherwise return false.
            var lsrVersion = _lsr.GetLsrVersion();

            if (lsrVersion < LsrVersion.Version10 && strategy != ReactivePowerStrategy.Default)
            {
                throw new NotSupportedException();
            }

            // The type tests run in this order and the first match wins. A type that matches none
            // of them returns false and nothing is written.
            if (reactivePower is FixedReactivePowerNone)
            {
                // Below Version10 the reset takes no strategy; the check at the top has already
                // limited the strategy to Default.
                if (lsrVersion < LsrVersion.Version10)
                {
                    // None clears the fixed modes instead of writing values.
                    _lsr.ResetAllFixedModes();
                }
                else
                {
                    // From Version10 the reset is given the strategy, so it addresses that
                    // strategy's fixed modes.
                    _lsr.ResetAllFixedModesv10((LsrReactivePowerStrategy) (byte) strategy);
                }
                return true;
            }
            if (reactivePower is FixedReactivePowerCosPhi)
            {
                // The as-cast cannot give null here, because the is-test above succeeded.
                var cosPhi = reactivePower as FixedReactivePowerCosPhi;
                if (lsrVersion < LsrVersion.Version10)
                {
                    // The (decimal) conversion throws OverflowException for NaN, infinity or
                    // values beyond the decimal range, before the controller is touched.
                    _lsr.SetFixCosPhi((decimal) cosPhi.DeltaCosPhi);
                }
                else
                {
                    // From Version10 the value goes to the given strategy's slot.
                    _lsr.SetFixCosPhiv10((LsrReactivePowerStrategy) (byte) strategy, (decimal) cosPhi.DeltaCosPhi);
                }
                return true;
            }
            if (reactivePower is FixedReactivePowerCosPhiPCharacteristic)
            {
                var cosPhiPCharacteristic = reactivePower as FixedReactivePowerCosPhiPCharacteristic;
                // Version1 has no settling time slot, so the characteristic's SettlingTime is not
                // written here.
                if (lsrVersion == LsrVersion.Version1)
                {
                    // Version1 stores exactly two points; any other count throws before anything
                    // is written.
                    if (cosPhiPCharacteristic.Points.Count != 2)
                        throw new NotSupportedException();

                    // Points are taken by index, not sorted by power, so Points[0] goes to slot 1
                    // and Points[1] to slot 2 as the list holds them. Each double is narrowed to
                    // float.
                    _lsr.SetCosPhiPu(new LsrConfigCosPhiPu
                    {
                        CosPhi1 = (float) cosPhiPCharacteristic.Points[0].DeltaCosPhi,
                        CosPhi2 = (float) cosPhiPCharacteristic.Points[1].DeltaCosPhi,
                        Power1 = (float) cosPhiPCharacteristic.Points[0].Power,
                        Power2 = (float) cosPhiPCharacteristic.Points[1].Power,
                        LockInVoltage = double.IsNaN(cosPhiPCharacteristic.LockInVoltage) ? 0 : (float) cosPhiPCharacteristic.LockInVoltage,
                        LockOutVoltage = double.IsNaN(cosPhiPCharacteristic.LockOutVoltage) ? 0 : (float) cosPhiPCharacteristic.LockOutVoltage
                    });
                }
                else if (lsrVersion < LsrVersion.Version8)
                {
                    // From Version2 only two or four points are accepted. Any other count throws
                    // before anything is written.
                    if (cosPhiPCharacteristic.Points.Count != 2 && cosPhiPCharacteristic.Points.Count != 4)
                        throw new NotSupportedException();

                    // A two-point characteristic is spread over the four controller slots. The
                    // first point is repeated in slots 1 to 3 and the second goes to slot 4.
                    // Example: points (0.2, a) and (1.0, b) are written as powers 0.2, 0.2, 0.2,
                    // 1.0 with values a, a, a, b. Reading it back yields four points, not two.
                    if (cosPhiPCharacteristic.Points.Count == 2)
                    {
                        // Versions 2 to 7 have no settling time slot either, so SettlingTime is
                        // not written in either count branch.
                        _lsr.SetCosPhiPUv2(new LsrConfigCosPhiPUv2
                        {
                            CosPhi1 = (float) cosPhiPCharacteristic.Points[0].DeltaCosPhi,
                            CosPhi2 = (float) cosPhiPCharacteristic.Points[0].DeltaCosPhi,
                            CosPhi3 = (float) cosPhiPCharacteristic.Points[0].DeltaCosPhi,
                            CosPhi4 = (float) cosPhiPCharacteristic.Points[1].DeltaCosPhi,
                            Power1 = (float) cosPhiPCharacteristic.Points[0].Power,
                            Power2 = (float) cosPhiPCharacteristic.Points[0].Power,
                            Power3 = (float) cosPhiPCharacteristic.Points[0].Power,
                            Power4 = (float) cosPhiPCharacteristic.Points[1].Power,
                            LockInVoltage = double.IsNaN(cosPhiPCharacteristic.LockInVoltage) ? 0 : (float) cosPhiPCharacteristic.LockInVoltage,
                            LockOutVoltage = double.IsNaN(cosPhiPCharacteristic.LockOutVoltage) ? 0 : (float) cosPhiPCharacteristic.LockOutVoltage
                        });
                    }
                    // A four-point characteristic maps one to one by index. The count check above
                    // guarantees that exactly one of the two count branches runs.
                    if (cosPhiPCharacteristic.Points.Count == 4)
                    {
                        _lsr.SetCosPhiPUv2(new LsrConfigCosPhiPUv2
                        {
                            CosPhi1 = (float) cosPhiPCharacteristic.Points[0].DeltaCosPhi,
                            CosPhi2 = (float) cosPhiPCharacteristic.Points[1].DeltaCosPhi,
                            CosPhi3 = (float) cosPhiPCharacteristic.Points[2].DeltaCosPhi,
                            CosPhi4 = (float) cosPhiPCharacteristic.Points[3].DeltaCosPhi,
                            Power1 = (float) cosPhiPCharacteristic.Points[0].Power,
                            Power2 = (float) cosPhiPCharacteristic.Points[1].Power,
                            Power3 = (float) cosPhiPCharacteristic.Points[2].Power,
                            Power4 = (float) cosPhiPCharacteristic.Points[3].Power,
                            LockInVoltage = double.IsNaN(cosPhiPCharacteristic.LockInVoltage) ? 0 : (float) cosPhiPCharacteristic.LockInVoltage,
                            LockOutVoltage = double.IsNaN(cosPhiPCharacteristic.LockOutVoltage) ? 0 : (float) cosPhiPCharacteristic.LockOutVoltage
                        });
                    }
                }
                else if (lsrVersion < LsrVersion.Version10)
                {
                    // Versions 8 and 9 accept the same point counts as the Version2 layout.
                    if (cosPhiPCharacteristic.Points.Count != 2 && cosPhiPCharacteristic.Points.Count != 4)
                        throw new NotSupportedException();

                    // Same spreading as in the Version2 layout: the first point fills slots 1 to 3
                    // and the second fills slot 4.
                    if (cosPhiPCharacteristic.Points.Count == 2)
                    {
                        _lsr.SetCosPhiPUv8(new LsrConfigCosPhiPUv8
                        {
                            CosPhi1 = (float) cosPhiPCharacteristic.Points[0].DeltaCosPhi,
                            CosPhi2 = (float) cosPhiPCharacteristic.Points[0].DeltaCosPhi,
                            CosPhi3 = (float) cosPhiPCharacteristic.Points[0].DeltaCosPhi,
                            CosPhi4 = (float) cosPhiPCharacteristic.Points[1].DeltaCosPhi,
                            Power1 = (float) cosPhiPCharacteristic.Points[0].Power,
                            Power2 = (float) cosPhiPCharacteristic.Points[0].Power,
                            Power3 = (float) cosPhiPCharacteristic.Points[0].Power,
                            Power4 = (float) cosPhiPCharacteristic.Points[1].Power,
                            LockInVoltage = double.IsNaN(cosPhiPCharacteristic.LockInVoltage) ? 0 : (float) cosPhiPCharacteristic.LockInVoltage,
                            LockOutVoltage = double.IsNaN(cosPhiPCharacteristic.LockOutVoltage) ? 0 : (float) cosPhiPCharacteristic.LockOutVoltage,
                            SettlingTime = (float) cosPhiPCharacteristic.SettlingTime
                        });
                    }
                    if (cosPhiPCharacteristic.Points.Count == 4)
                    {
                        // Four points by index, as in the Version2 layout, with SettlingTime
                        // narrowed to float.
                        _lsr.SetCosPhiPUv8(new LsrConfigCosPhiPUv8
                        {
                            CosPhi1 = (float) cosPhiPCharacteristic.Points[0].DeltaCosPhi,
                            CosPhi2 = (float) cosPhiPCharacteristic.Points[1].DeltaCosPhi,
                            CosPhi3 = (float) cosPhiPCharacteristic.Points[2].DeltaCosPhi,
                            CosPhi4 = (float) cosPhiPCharacteristic.Points[3].DeltaCosPhi,
                            Power1 = (float) cosPhiPCharacteristic.Points[0].Power,
                            Power2 = (float) cosPhiPCharacteristic.Points[1].Power,
                            Power3 = (float) cosPhiPCharacteristic.Points[2].Power,
                            Power4 = (float) cosPhiPCharacteristic.Points[3].Power,
                            LockInVoltage = double.IsNaN(cosPhiPCharacteristic.LockInVoltage) ? 0 : (float) cosPhiPCharacteristic.LockInVoltage,
                            LockOutVoltage = double.IsNaN(cosPhiPCharacteristic.LockOutVoltage) ? 0 : (float) cosPhiPCharacteristic.LockOutVoltage,
                            SettlingTime = (float) cosPhiPCharacteristic.SettlingTime
                        });
                    }
                }
                else
                {
                    if (cosPhiPCharacteristic.Points.Count != 2 && cosPhiPCharacteristic.Points.Count != 4)
                        throw new NotSupportedException();

                    // Same spreading of two points over four slots as in the older layouts.
                    if (cosPhiPCharacteristic.Points.Count == 2)
                    {
                        // Version10 reuses the Version8 layout type, and the strategy selects
                        // which set is written.
                        _lsr.SetCosPhiPUv10((LsrReactivePowerStrategy) (byte) strategy, new LsrConfigCosPhiPUv8
                        {
                            CosPhi1 = (float) cosPhiPCharacteristic.Points[0].DeltaCosPhi,
                            CosPhi2 = (float) cosPhiPCharacteristic.Points[0].DeltaCosPhi,
                            CosPhi3 = (float) cosPhiPCharacteristic.Points[0].DeltaCosPhi,
                            CosPhi4 = (float) cosPhiPCharacteristic.Points[1].DeltaCosPhi,
                            Power1 = (float) cosPhiPCharacteristic.Points[0].Power,
                            Power2 = (float) cosPhiPCharacteristic.Points[0].Power,
                            Power3 = (float) cosPhiPCharacteristic.Points[0].Power,
                            Power4 = (float) cosPhiPCharacteristic.Points[1].Power,
                            LockInVoltage = double.IsNaN(cosPhiPCharacteristic.LockInVoltage) ? 0 : (float) cosPhiPCharacteristic.LockInVoltage,
                            LockOutVoltage = double.IsNaN(cosPhiPCharacteristic.LockOutVoltage) ? 0 : (float) cosPhiPCharacteristic.LockOutVoltage,
                            SettlingTime = (float) cosPhiPCharacteristic.SettlingTime
                        });
                    }
                    if (cosPhiPCharacteristic.Points.Count == 4)
                    {
                        // Four points by index for the given strategy, again using the Version8
                        // layout type.
                        _lsr.SetCosPhiPUv10((LsrReactivePowerStrategy) (byte) strategy, new LsrConfigCosPhiPUv8
                        {
                            CosPhi1 = (float) cosPhiPCharacteristic.Points[0].DeltaCosPhi,
                            CosPhi2 = (float) cosPhiPCharacteristic.Points[1].DeltaCosPhi,
                            CosPhi3 = (float) cosPhiPCharacteristic.Points[2].DeltaCosPhi,
                            CosPhi4 = (float) cosPhiPCharacteristic.Points[3].DeltaCosPhi,
                            Power1 = (float) cosPhiPCharacteristic.Points[0].Power,
                            Power2 = (float) cosPhiPCharacteristic.Points[1].Power,
                            Power3 = (float) cosPhiPCharacteristic.Points[2].Power,
                            Power4 = (float) cosPhiPCharacteristic.Points[3].Power,
                            LockInVoltage = double.IsNaN(cosPhiPCharacteristic.LockInVoltage) ? 0 : (float) cosPhiPCharacteristic.LockInVoltage,
                            LockOutVoltage = double.IsNaN(cosPhiPCharacteristic.LockOutVoltage) ? 0 : (float) cosPhiPCharacteristic.LockOutVoltage,
                            SettlingTime = (float) cosPhiPCharacteristic.SettlingTime
                        });
                    }
                }
                // Reached from every version branch; a point count that was not accepted has
                // already thrown.
                return true;
            }
            if (reactivePower is FixedReactivePowerQ)
            {
                var q = reactivePower as FixedReactivePowerQ;
                if (lsrVersion < LsrVersion.Version10)
                {
                    // Q goes through the same decimal conversion as the fixed cos phi above, with
                    // the same OverflowException for NaN or infinity.
                    _lsr.SetFixQ((decimal) q.Q);
                }
                else
                {
                    _lsr.SetFixQv10((LsrReactivePowerStrategy) (byte) strategy, (decimal) q.Q);
                }
                return true;
            }
            if (reactivePower is FixedReactivePowerQuCharacteristic)
            {
                var quCharacteristic = reactivePower as FixedReactivePowerQuCharacteristic;
                // A nominal voltage that is zero, negative or NaN is written as 1, since NaN > 0
                // is false. Version1 has no MinCosPhi field, so the characteristic's MinCosPhi is
                // not written there.
                if (lsrVersion == LsrVersion.Version1)
                {
                    // Example: VoltageNormal1 of 0.95 is written as 0.95f, while 0, -1 or NaN is
                    // written as 1f. NaN lock powers are written as 0, the reverse of the read.
                    _lsr.SetQuP(new LsrConfigQuP
                    {
                        UndervoltageQ = (float) quCharacteristic.Q1,
                        OvervoltageQ = (float) quCharacteristic.Q2,
                        MinVoltage = (float) quCharacteristic.Voltage1,
                        MaxVoltage = (float) quCharacteristic.Voltage2,
                        NominalMinVoltage = quCharacteristic.VoltageNormal1 > 0 ? (float) quCharacteristic.VoltageNormal1 : 1f,
                        NominalMaxVoltage = quCharacteristic.VoltageNormal2 > 0 ? (float) quCharacteristic.VoltageNormal2 : 1f,
                        LockInPower = double.IsNaN(quCharacteristic.LockInPower) ? 0 : (float) quCharacteristic.LockInPower,
                        LockOutPower = double.IsNaN(quCharacteristic.LockOutPower) ? 0 : (float) quCharacteristic.LockOutPower,
                        HoldOn = quCharacteristic.HoldOn,
                        DelayTime = (float) quCharacteristic.DelayTime
                    });
                }
                else if (lsrVersion < LsrVersion.Version5)
                {
                    // Versions 2 to 4 add MinCosPhi, narrowed to float; ReadReactivePower rounds
                    // it back to three decimals.
                    _lsr.SetQuPv2(new LsrConfigQuPv2
                    {
                        UndervoltageQ = (float) quCharacteristic.Q1,
                        OvervoltageQ = (float) quCharacteristic.Q2,
                        MinVoltage = (float) quCharacteristic.Voltage1,
                        MaxVoltage = (float) quCharacteristic.Voltage2,
                        NominalMinVoltage = quCharacteristic.VoltageNormal1 > 0 ? (float) quCharacteristic.VoltageNormal1 : 1f,
                        NominalMaxVoltage = quCharacteristic.VoltageNormal2 > 0 ? (float) quCharacteristic.VoltageNormal2 : 1f,
                        LockInPower = double.IsNaN(quCharacteristic.LockInPower) ? 0 : (float) quCharacteristic.LockInPower,
                        LockOutPower = double.IsNaN(quCharacteristic.LockOutPower) ? 0 : (float) quCharacteristic.LockOutPower,
                        MinCosPhi = (float) quCharacteristic.MinCosPhi,
                        HoldOn = quCharacteristic.HoldOn,
                        DelayTime = (float) quCharacteristic.DelayTime
                    });
                }
                else if (lsrVersion < LsrVersion.Version8)
                {
                    // Versions 5 to 7 add DelayReactionTime.
                    _lsr.SetQuPv5(new LsrConfigQuPv5
                    {
                        UndervoltageQ = (float) quCharacteristic.Q1,
                        OvervoltageQ = (float) quCharacteristic.Q2,
                        MinVoltage = (float) quCharacteristic.Voltage1,
                        MaxVoltage = (float) quCharacteristic.Voltage2,
                        NominalMinVoltage = quCharacteristic.VoltageNormal1 > 0 ? (float) quCharacteristic.VoltageNormal1 : 1f,
                        NominalMaxVoltage = quCharacteristic.VoltageNormal2 > 0 ? (float) quCharacteristic.VoltageNormal2 : 1f,
                        LockInPower = double.IsNaN(quCharacteristic.LockInPower) ? 0 : (float) quCharacteristic.LockInPower,
                        LockOutPower = double.IsNaN(quCharacteristic.LockOutPower) ? 0 : (float) quCharacteristic.LockOutPower,
                        MinCosPhi = (float) quCharacteristic.MinCosPhi,
                        HoldOn = quCharacteristic.HoldOn,
                        DelayTime = (float) quCharacteristic.DelayTime,
                        DelayReactionTime = (float) quCharacteristic.DelayReactionTime
                    });
                }
                else if (lsrVersion < LsrVersion.Version9)
                {
                    // Version8 adds both deadbands.
                    _lsr.SetQuPv8(new LsrConfigQuPv8
                    {
                        UndervoltageQ = (float) quCharacteristic.Q1,
                        OvervoltageQ = (float) quCharacteristic.Q2,
                        MinVoltage = (float) quCharacteristic.Voltage1,
                        MaxVoltage = (float) quCharacteristic.Voltage2,
                        NominalMinVoltage = quCharacteristic.VoltageNormal1 > 0 ? (float) quCharacteristic.VoltageNormal1 : 1f,
                        NominalMaxVoltage = quCharacteristic.VoltageNormal2 > 0 ? (float) quCharacteristic.VoltageNormal2 : 1f,
                        LockInPower = double.IsNaN(quCharacteristic.LockInPower) ? 0 : (float) quCharacteristic.LockInPower,
                        LockOutPower = double.IsNaN(quCharacteristic.LockOutPower) ? 0 : (float) quCharacteristic.LockOutPower,
                        MinCosPhi = (float) quCharacteristic.MinCosPhi,
                        HoldOn = quCharacteristic.HoldOn,
                        DelayTime = (float) quCharacteristic.DelayTime,
                        DelayReactionTime = (float) quCharacteristic.DelayReactionTime,
                        NegativeDeadband = (float) quCharacteristic.NegativeDeadband,
                        PositiveDeadband = (float) quCharacteristic.PositiveDeadband
                    });
                }
                else if (lsrVersion < LsrVersion.Version10)
                {
                    // Version9 adds KFactor.
                    _lsr.SetQuPv9(new LsrConfigQuPv9
                    {
                        UndervoltageQ = (float) quCharacteristic.Q1,
                        OvervoltageQ = (float) quCharacteristic.Q2,
                        MinVoltage = (float) quCharacteristic.Voltage1,
                        MaxVoltage = (float) quCharacteristic.Voltage2,
                        NominalMinVoltage = quCharacteristic.VoltageNormal1 > 0 ? (float) quCharacteristic.VoltageNormal1 : 1f,
                        NominalMaxVoltage = quCharacteristic.VoltageNormal2 > 0 ? (float) quCharacteristic.VoltageNormal2 : 1f,
                        LockInPower = double.IsNaN(quCharacteristic.LockInPower) ? 0 : (float) quCharacteristic.LockInPower,
                        LockOutPower = double.IsNaN(quCharacteristic.LockOutPower) ? 0 : (float) quCharacteristic.LockOutPower,
                        MinCosPhi = (float) quCharacteristic.MinCosPhi,
                        HoldOn = quCharacteristic.HoldOn,
                        DelayTime = (float) quCharacteristic.DelayTime,
                        DelayReactionTime = (float) quCharacteristic.DelayReactionTime,
                        NegativeDeadband = (float) quCharacteristic.NegativeDeadband,
                        PositiveDeadband = (float) quCharacteristic.PositiveDeadband,
                        KFactor = (float) quCharacteristic.KFactor
                    });
                }
                else
                {
                    // From Version10 the QuP settings are written per strategy, including the two
                    // nominal Q values.
                    _lsr.SetQuPv10((LsrReactivePowerStrategy) (byte) strategy, new LsrConfigQuPv10
                    {
                        UndervoltageQ = (float) quCharacteristic.Q1,
                        OvervoltageQ = (float) quCharacteristic.Q2,
                        MinVoltage = (float) quCharacteristic.Voltage1,
                        MaxVoltage = (float) quCharacteristic.Voltage2,
                        NominalMinVoltage = quCharacteristic.VoltageNormal1 > 0 ? (float) quCharacteristic.VoltageNormal1 : 1f,
                        NominalMaxVoltage = quCharacteristic.VoltageNormal2 > 0 ? (float) quCharacteristic.VoltageNormal2 : 1f,
                        LockInPower = double.IsNaN(quCharacteristic.LockInPower) ? 0 : (float) quCharacteristic.LockInPower,
                        LockOutPower = double.IsNaN(quCharacteristic.LockOutPower) ? 0 : (float) quCharacteristic.LockOutPower,
                        MinCosPhi = (float) quCharacteristic.MinCosPhi,
                        HoldOn = quCharacteristic.HoldOn,
                        DelayTime = (float) quCharacteristic.DelayTime,
                        DelayReactionTime = (float) quCharacteristic.DelayReactionTime,
                        NegativeDeadband = (float) quCharacteristic.NegativeDeadband,
                        PositiveDeadband = (float) quCharacteristic.PositiveDeadband,
                        KFactor = (float) quCharacteristic.KFactor,
                        UndervoltageNominalQ = (float) quCharacteristic.QNormal1,
                        OvervoltageNominalQ = (float) quCharacteristic.QNormal2
                    });
                }
                return true;
            }
            if (reactivePower is FixedReactivePowerQpCharacteristic)
            {
                var qpCharacteristic = reactivePower as FixedReactivePowerQpCharacteristic;
                // Q(P) has no layout below Version10, so this throws there even with the Default
                // strategy.
                if (lsrVersion < LsrVersion.Version10)
                {
                    throw new NotSupportedException();
                }
                // The points are handed to LsrConfigQPU as they stand here. ReadReactivePower
                // collapses duplicate powers and sorts the rest, so a written list may read back
                // shorter and reordered. SettlingTime is stored as DelayTime and read back from
                // it.
                _lsr.SetQPU((LsrReactivePowerStrategy) (byte) strategy, new LsrConfigQPU(qpCharacteristic.Points)
                {
                    LockInPower = double.IsNaN(qpCharacteristic.LockInPower) ? 0 : (float) qpCharacteristic.LockInPower,
                    LockOutPower = double.IsNaN(qpCharacteristic.LockOutPower) ? 0 : (float) qpCharacteristic.LockOutPower,
                    DelayTime = (float) qpCharacteristic.SettlingTime
                });
                return true;
            }
            // Reached only for a subtype none of the type tests above recognises; the caller has
            // to check the result to know whether anything was stored.
            return false;
        }

        /// <summary>
        /// Reads entry 4 of table SpfTableVersions as a 32-bit value, retried on the Strg
        /// controller. Every call is a controller transaction, and the value is not cached here.
        /// </summary>
        public uint ReadPowerId()
        {
            // Same resolution as in ReadFunctionFlags: Spf and Inverter come from the container on
            // each call.
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            return inverter.Transaction.WithRetry(SpfController.Strg,
                () => spf.ReadTable<uint>(SpfTableVersions, (byte) 4));
        }

        /// <summary>
        /// Matches the QuP layouts: DelayReactionTime appears with Version5.
        /// </summary>
        public bool IsDelayReactionTimeForQuSupported()
        {
            return (_lsr.GetLsrVersion() >= LsrVersion.Version5);
        }

        /// <summary>
        /// Deadbands appear with the Version8 QuP layout.
        /// </summary>
        public bool IsDeadbandForQuSupported()
        {
            return (_lsr.GetLsrVersion() >= LsrVersion.Version8);
        }

        /// <summary>
        /// KFactor appears with the Version9 QuP layout.
        /// </summary>
        public bool IsKFactorForQuSupported()
        {
            return (_lsr.GetLsrVersion() >= LsrVersion.Version9);
        }

        /// <summary>
        /// Nominal Q values appear with the per-strategy Version10 QuP layout.
        /// </summary>
        public bool IsQNormalForQuSupported()
        {
            return (_lsr.GetLsrVersion() >= LsrVersion.Version10);
        }

        /// <summary>
        /// Fallback strategies exist from Version10, matching the strategy check in
        /// ReadReactivePower.
        /// </summary>
        public bool IsExternalControlFallbackStrategySupported()
        {
            var lsrVersion = _lsr.GetLsrVersion();
            var powerId = ReadPowerId();

            return (lsrVersion >= LsrVersion.Version10);
        }

        /// <summary>
        /// Same threshold as ReadSettlingTimeForExtReactivePowerControl, which throws below
        /// Version8.
        /// </summary>
        public bool IsSettlingTimeForExtReactivePowerControlSupported()
        {
            return (_lsr.GetLsrVersion() >= LsrVersion.Version8);
        }

        /// <summary>
        /// Matches the VariableQPU branch, which throws below Version10.
        /// </summary>
        public bool IsReactivePowerQpCharacteristicSupported()
        {
            var lsrVersion = _lsr.GetLsrVersion();
            var powerId = ReadPowerId();

            return (lsrVersion >= LsrVersion.Version10);
        }

        /// <summary>
        /// Settling time appears with the Version8 cos phi(P) layout.
        /// </summary>
        public bool IsSettlingTimeForCosPhiPCharacteristicSupported()
        {
            return (_lsr.GetLsrVersion() >= LsrVersion.Version8);
        }

        /// <summary>
        /// Version1 derives the value from the power ID: a maximum delta of 0.1 gives 0.9. Later
        /// versions take the absolute directive default rounded to three decimals, so a stored -0.9
        /// reads as 0.9.
        /// </summary>
        public double ReadDefaultMinCosPhiForQu()
        {
            var lsrVersion = _lsr.GetLsrVersion();
            if (lsrVersion == LsrVersion.Version1)
            {
                return Math.Round(1 - LANRONIX.Device.Lsr.Const.GetMaxDeltaCosPhiForPowerId(ReadPowerId()), 3);
            }

            return Math.Round(Math.Abs(_lsr.GetMinCosPhi().DirectiveDefaultMinCosPhiForQU), 3);
        }

        /// <summary>
        /// Available is set only when ReactivePowerByEvu is among the flags. From Version2 on these
        /// flags come from GetDefaultFunctionFlags rather than the EEPROM.
        /// </summary>
        public ReactivePowerFeatures ReadAvailableReactivePowerFeatures()
        {
            // Starts from None, so without the ReactivePowerByEvu flag the result has no feature
            // bits.
            var capabilities = ReactivePowerFeatures.None;
            {
                var functionFlags = ReadFunctionFlags();
                // HasFlag tests this one bit only; other function flags do not change the result.
                if (functionFlags.HasFlag(LsrFunctionFlags.ReactivePowerByEvu))
                    capabilities |= ReactivePowerFeatures.Available;
            }

            return capabilities;
        }

        public double ReadNominalMaxAcApparentPower()
        {
            // The limit from Lsr is cast to double; no version check applies.
            return (double)_lsr.GetAcMaxApparentPowerLimit();
        }

        /// <summary>
        /// Maximum deviation from cos phi 1: a minimum cos phi of 0.9 gives 0.1, as an absolute
        /// value rounded to three decimals. Version1 takes the value from the power ID without
        /// rounding.
        /// </summary>
        public double ReadMaxDeltaCosPhiForCosPhi()
        {
            var lsrVersion = _lsr.GetLsrVersion();
            if (lsrVersion == LsrVersion.Version1)
            {
                // Version1 uses the same power ID lookup as ReadDefaultMinCosPhiForQu, but returns
                // the deviation itself.
                return LANRONIX.Device.Lsr.Const.GetMaxDeltaCosPhiForPowerId(ReadPowerId());
            }
            var minCosPhi = _lsr.GetMinCosPhi();
            // Example: InverterMinCosPhiForCosPhi of 0.95 gives 0.05. ReadReactivePower uses this
            // value as the limit of every cos phi(P) characteristic it builds.
            return Math.Round(Math.Abs(1 - minCosPhi.InverterMinCosPhiForCosPhi), 3);
        }

        /// <summary>
        /// Same as ReadMaxDeltaCosPhiForCosPhi, but based on the Q-specific minimum cos phi.
        /// </summary>
        public double ReadMaxDeltaCosPhiForQ()
        {
            var lsrVersion = _lsr.GetLsrVersion();
            if (lsrVersion == LsrVersion.Version1)
            {
                return LANRONIX.Device.Lsr.Const.GetMaxDeltaCosPhiForPowerId(ReadPowerId());
            }
            var minCosPhi = _lsr.GetMinCosPhi();
            // Example: InverterMinCosPhiForQ of 0.9 gives 0.1. ReadReactivePower passes it as the
            // limit of the Q(P) characteristic.
            return Math.Round(Math.Abs(1 - minCosPhi.InverterMinCosPhiForQ), 3);
        }

        /// <summary>
        /// Versions 8 and 9 have a single value. From Version10 the value exists per strategy, and
        /// only the Default one is read here.
        /// </summary>
        public double ReadSettlingTimeForExtReactivePowerControl()
        {
            var lsrVersion = _lsr.GetLsrVersion();
            if (lsrVersion < LsrVersion.Version8)
            {
                throw new NotSupportedException();
            }
            if (lsrVersion < LsrVersion.Version10)
            {
                return _lsr.GetSettlingTimeForExtReactivePowerControl();
            }
            return _lsr.GetSettlingTimeForExtReactivePowerControlv10(LsrReactivePowerStrategy.Default);
        }

        /// <summary>
        /// From Version10 only the Default strategy's value is written. The double is narrowed to
        /// float.
        /// </summary>
        public void WriteSettlingTimeForExtReactivePowerControl(double settlingTime)
        {
            var lsrVersion = _lsr.GetLsrVersion();
            if (lsrVersion < LsrVersion.Version8)
            {
                throw new NotSupportedException();
            }
            if (lsrVersion < LsrVersion.Version10)
            {
                _lsr.SetSettlingTimeForExtReactivePowerControl((float) settlingTime);
            }
            else
            {
                _lsr.SetSettlingTimeForExtReactivePowerControlv10(LsrReactivePowerStrategy.Default, (float) settlingTime);
            }
        }

        /// <summary>
        /// The controller stores the timeout in seconds as a float, so a stored 90 becomes a
        /// TimeSpan of 90 seconds.
        /// </summary>
        public TimeSpan ReadReactivePowerFallbackTimeout()
        {
            var lsrVersion = _lsr.GetLsrVersion();
            if (lsrVersion < LsrVersion.Version10)
            {
                throw new NotSupportedException();
            }
            // Timeout is widened from float to double for TimeSpan.FromSeconds.
            return TimeSpan.FromSeconds(_lsr.GetFallback().Timeout);
        }

        /// <summary>
        /// Read-modify-write keeps Enable. TotalSeconds is narrowed to float, so 1.5 minutes is
        /// written as 90.
        /// </summary>
        public void WriteReactivePowerFallbackTimeout(TimeSpan timeout)
        {
            var lsrVersion = _lsr.GetLsrVersion();
            if (lsrVersion < LsrVersion.Version10)
            {
                throw new NotSupportedException();
            }
            // The fallback table is read, only Timeout is changed on that object, and the whole
            // object is written back; WriteReactivePowerFallbackSelection does the same for
            // Enable.
            var conf = _lsr.GetFallback();
            conf.Timeout = (float) timeout.TotalSeconds;
            _lsr.SetFallback(conf);
        }

        /// <summary>
        /// Cast by numeric value, so ReactivePowerStrategySelection and LsrConfigFallback.Selection
        /// must keep matching numbers.
        /// </summary>
        public ReactivePowerStrategySelection ReadReactivePowerFallbackSelection()
        {
            var lsrVersion = _lsr.GetLsrVersion();
            if (lsrVersion < LsrVersion.Version10)
            {
                throw new NotSupportedException();
            }
            return (ReactivePowerStrategySelection) _lsr.GetFallback().Enable;
        }

        /// <summary>
        /// Read first so that Timeout is kept.
        /// </summary>
        public void WriteReactivePowerFallbackSelection(ReactivePowerStrategySelection selection)
        {
            var lsrVersion = _lsr.GetLsrVersion();
            if (lsrVersion < LsrVersion.Version10)
            {
                throw new NotSupportedException();
            }
            var conf = _lsr.GetFallback();
            // The cast uses the numeric value of selection, the reverse of
            // ReadReactivePowerFallbackSelection.
            conf.Enable = (LsrConfigFallback.Selection) selection;
            _lsr.SetFallback(conf);
        }

        /// <summary>
        /// Four-point layouts start at Version2, while Version1 accepts exactly two points.
        /// </summary>
        public bool IsFourPointCosPhiPCharacteristicSupported()
        {
            return (_lsr.GetLsrVersion() >= LsrVersion.Version2);
        }

        /// <summary>
        /// The Version1 QuP layout has no MinCosPhi; ReadDefaultMinCosPhiForQu derives one from the
        /// power ID instead.
        /// </summary>
        public bool IsMinCosPhiForQuSupported() 
        {
            return (_lsr.GetLsrVersion() >= LsrVersion.Version2);
        }

        /// <summary>
        /// Returns true for every version; the cos phi(P), Q(U) and Q(P) reads and writes above map
        /// the lock-in and lock-out values, with zero stored for NaN.
        /// </summary>
        public bool IsLockInOutVoltageOrPowerSupported()
        {
            return true;
        }

        public bool IsQuForTorD4Supported()
        {
            // Returns true for every version and power ID.
            return true;
        }

        /// <summary>
        /// Not available on this device; always throws.
        /// </summary>
        public double ReadMaxAcActivePowerPlantAtGridConnectionPoint()
        {
            throw new NotSupportedException();
        }

        public void WriteMaxAcActivePowerPlantAtGridConnectionPoint(double activePowerPlantAtGridConnectionPoint)
        {
            // Throws for any input, like the matching read.
            throw new NotSupportedException();
        }

        public double ReadMaxAcActivePower()
        {
            // The limit from Lsr is cast to double; no version check applies.
            return (double) _lsr.GetAcActivePowerLimit();
        }

        /// <summary>
        /// The (decimal) conversion throws OverflowException for NaN, infinity or values beyond the
        /// decimal range, before the controller is touched.
        /// </summary>
        public void WriteMaxAcActivePower(double activePower)
        {
            _lsr.SetAcActivePowerLimit((decimal) activePower);
        }

        /// <summary>
        /// Below Version4 this throws. Versions 4 to 8 store only Time. Pt1 and gradient settings
        /// start at Version9, and low-priority values at Version10.
        /// </summary>
        public ExternalPowerReductionTimeConfiguration ReadExternalPowerReductionTime()
        {
            var lsrVersion = _lsr.GetLsrVersion();
            if (lsrVersion < LsrVersion.Version4)
            {
                throw new NotSupportedException();
            }
            if (lsrVersion < LsrVersion.Version9)
            {
                // Versions 4 to 8 have only Time; IsPt1OrGradientSupported and
                // IsLowPrioritySupported keep their defaults.
                var time = _lsr.GetExternalPowerReductionTime();
                return new ExternalPowerReductionTimeConfiguration { Time = (float) time };
            }
            if (lsrVersion < LsrVersion.Version10)
            {
                // If both Pt1Mode and GradientMode are set, Pt1 takes precedence. If neither is
                // set, the mode is None.
                var conf = _lsr.GetExternalPowerReductionTimev9();
                return new ExternalPowerReductionTimeConfiguration
                {
                    IsPt1OrGradientSupported = true,
                    Time = conf.Time,
                    Pt1Time = conf.Pt1Time,
                    Gradient = conf.Gradient,
                    Mode = conf.Pt1Mode
                        ? ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.Pt1
                        : conf.GradientMode
                            ? ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.LinearGradient
                            : ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.None
                };
            }
            {
                // Version10 and later add Pt1LowPriorityTime and GradientLowPriority, and
                // IsLowPrioritySupported becomes true.
                var conf = _lsr.GetExternalPowerReductionTimev10();
                return new ExternalPowerReductionTimeConfiguration
                {
                    IsPt1OrGradientSupported = true,
                    IsLowPrioritySupported = true,
                    Time = conf.Time,
                    Pt1Time = conf.Pt1Time,
                    Gradient = conf.Gradient,
                    Pt1LowPriorityTime = conf.Pt1LowPriorityTime,
                    GradientLowPriority = conf.GradientLowPriority,
                    Mode = conf.Pt1Mode
                        ? ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.Pt1
                        : conf.GradientMode
                            ? ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.LinearGradient
                            : ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.None
                };
            }
        }

        /// <summary>
        /// Mode None writes both flags as false. Versions 4 to 8 write only Time and ignore the
        /// other fields. Low-priority values are written only from Version10.
        /// </summary>
        public void WriteExternalPowerReductionTime(ExternalPowerReductionTimeConfiguration configuration)
        {
            var lsrVersion = _lsr.GetLsrVersion();
            if (lsrVersion < LsrVersion.Version4)
            {
                throw new NotSupportedException();
            }
            if (lsrVersion < LsrVersion.Version9)
            {
                // Time is converted to decimal, which throws OverflowException for NaN or
                // infinity.
                _lsr.SetExternalPowerReductionTime((decimal) configuration.Time);
            }
            else if (lsrVersion < LsrVersion.Version10)
            {
                // Mode is split into two flags. LinearGradient sets only GradientMode and Pt1 sets
                // only Pt1Mode, so at most one flag is written as true and a later read returns
                // the same mode.
                _lsr.SetExternalPowerReductionTimev9(new LsrConfigExternalPowerReductionTimev9()
                {
                    Time = configuration.Time,
                    Gradient = configuration.Gradient,
                    Pt1Time = configuration.Pt1Time,
                    GradientMode =
                        configuration.Mode == ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.LinearGradient,
                    Pt1Mode = configuration.Mode == ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.Pt1
                });
            }
            else
            {
                // Version10 and later also write GradientLowPriority and Pt1LowPriorityTime from
                // configuration.
                _lsr.SetExternalPowerReductionTimev10(new LsrConfigExternalPowerReductionTimev10()
                {
                    Time = configuration.Time,
                    Gradient = configuration.Gradient,
                    GradientLowPriority = configuration.GradientLowPriority,
                    Pt1Time = configuration.Pt1Time,
                    Pt1LowPriorityTime = configuration.Pt1LowPriorityTime,
                    GradientMode =
                        configuration.Mode == ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.LinearGradient,
                    Pt1Mode = configuration.Mode == ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.Pt1
                });
            }
        }

        /// <summary>
        /// The relative limits are scaled by the nominal apparent power. Example: with 10000 and
        /// the fallback range, minPower is 1000 and maxPower is 10000.
        /// </summary>
        public void ReadMaxAcActivePowerRange(out double minPower, out double maxPower)
        {
            // The apparent power is read before the range, whose Min and Max are fractions of it.
            var nominalMaxAcApparentPower = ReadNominalMaxAcApparentPower();
            LsrInfoMinMaxRelativeAcActivePowerLimit range;
            // Only NotSupportedException falls back to the range 0.1 to 1. Any other exception
            // propagates.
            try
            {
                range = _lsr.GetMinMaxRelativeAcActivePowerLimit();
            }
            catch (NotSupportedException)
            {
                range = new LsrInfoMinMaxRelativeAcActivePowerLimit
                {
                    Min = 0.1f,
                    Max = 1f
                };
            }
            // Example: an apparent power of 8000 with a stored range of 0.2 to 0.9 gives minPower
            // 1600 and maxPower 7200.
            minPower = nominalMaxAcApparentPower * range.Min;
            maxPower = nominalMaxAcApparentPower * range.Max;
        }
    }
}

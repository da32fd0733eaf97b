/*
 * Exposes the power stage's reactive power settings through the power control feature interfaces
 * by reading and writing SPF tables inside the inverter's transaction. Each device read fetches
 * the packed ReactivePowerConfiguration record from table 117 at index 1 and converts the field it
 * needs. Writes go to table 98 through WriteReactivePowerControl, which is handed as a callback to
 * the ReactivePower helpers along with the values. Every call resolves Spf and the Inverter from
 * the container afresh and runs inside a retry on ZwrPowerStage1, so no device state is kept
 * between calls. Features the stage lacks either report false or None, or throw
 * NotSupportedException.
 */
using System;
using System.Runtime.InteropServices;
using CAsoft.IO.Spf;
using LightCore;
using LANRONIX.Annotations;
using LANRONIX.Device.Contracts;

namespace LANRONIX.Device.Zwr
{
    /// <summary>
    /// Packed with no padding and laid out in declared order, so each field sits at the sum of the
    /// sizes before it: country at byte 0, qSoll at 4, dcpMax at 24, p1 at 34, features at 38 and
    /// _mode at 39, 40 bytes in all. The private fields hold their place in that layout, so
    /// reordering, resizing or removing any field shifts every field after it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ReactivePowerConfiguration
    {
        public readonly uint country;
        public readonly float qSoll;
        public readonly int powerId;
        private readonly int _qSollAbsolut;
        public readonly int pMax;
        private readonly int _p;
        public readonly short dcpMax;
        private readonly short _dcpSoll;
        public readonly short dcpSoll;
        public readonly short dcpP1;
        public readonly short dcpP2;
        public readonly ushort p1;
        public readonly ushort p2;
        public readonly byte features;
        private readonly byte _mode;

        /// <summary>
        /// Only 1, 2 and 4 are recognised, so 0, 3 and any other byte, including combinations such
        /// as 5, read as EvuMode.None.
        /// </summary>
        public EvuMode Mode
        {
            get
            {
                switch (_mode)
                {
                    case 1: return EvuMode.Q;
                    case 2: return EvuMode.CosPhi;
                    case 4: return EvuMode.CosPhiPCharacteristic;
                    default: return EvuMode.None;
                }
            }
        }
    }

    [UsedImplicitly]
    internal class ZwrMasterPowerStage : IFixedReactivePowerControlFeature, IPowerControlFeature
    {
        /// <summary>
        /// Written into the first byte of every request that WriteReactivePowerControl sends.
        /// </summary>
        private const byte SpfTableEvuWrite = 98;
        /// <summary>
        /// Every configuration query reads this table at index 1 into ReactivePowerConfiguration.
        /// </summary>
        private const byte SpfTableLanronixRead = 117;

        /// <summary>
        /// This is the only state the class holds; Spf and Inverter are resolved from it on each
        /// call rather than cached.
        /// </summary>
        private readonly IContainer _container;

        public ZwrMasterPowerStage(IContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Builds a command 3 message laid out as table number, mode, then the data bytes, and
        /// treats a reply whose first byte is 17 as success; the whole exchange is retried through
        /// the transaction. For example, mode 2 with 4 data bytes gives a 6-byte message: 98, 2,
        /// then the four bytes. The length and indices are cast to byte, so data must stay within
        /// 253 bytes.
        /// </summary>
        private bool WriteReactivePowerControl(byte mode, byte[] data)
        {
            var spf = _container.Resolve<Spf>();
            var transaction = _container.Resolve<Inverter>().Transaction;
            return transaction.WithRetry(SpfController.ZwrPowerStage1, delegate
            {
                var request = new SpfMsg((byte)(1 + 1 + data.Length))
                {
                    Command = 3,
                };
                request[0] = SpfTableEvuWrite;
                request[1] = mode;
                for (var idx = 0; idx < data.Length; idx++)
                { request[(byte)(2 + idx)] = data[idx]; }
                SpfMsg response;
                spf.TransmitMessage(request, out response);
                return response[0] == 17;
            });
        }

        /// <summary>
        /// Builds the FixedReactivePower subtype that matches the record's mode.
        /// ReadMaxDeltaCosPhiForCosPhi reads the record a second time, so this makes two device
        /// reads even when the mode does not need the delta limit.
        /// </summary>
        public FixedReactivePower ReadReactivePower()
        {
            var spf = _container.Resolve<Spf>();
            var transaction = _container.Resolve<Inverter>().Transaction;
            var configuration = transaction.WithRetry(SpfController.ZwrPowerStage1, delegate
            {
                return spf.ReadTable<ReactivePowerConfiguration>(SpfTableLanronixRead, (byte)1);
            });
            var maxDeltaCosPhiForCosPhi = ReadMaxDeltaCosPhiForCosPhi();
            switch (configuration.Mode)
            {
                case EvuMode.Q:
                {
                    // qSoll is stored in hundredths: 4250 gives 42.5.
                    return new FixedReactivePowerQ
                    {
                        Q = Math.Round(configuration.qSoll / 100.0, 2),
                    };
                }
                case EvuMode.CosPhi:
                {
                    // Delta cos phi values are fractions of 32767: dcpSoll 16384 gives 0.50002,
                    // which rounds to 0.5.
                    return new FixedReactivePowerCosPhi
                    {
                        DeltaCosPhi = Math.Round(configuration.dcpSoll / 32767.0, 2),
                    };
                }
                case EvuMode.CosPhiPCharacteristic:
                {
                    // The characteristic is capped by the device's maximum delta and then gets
                    // exactly the two points the record holds, p1 before p2. Powers are in
                    // hundredths, so a p1 of 5000 gives 50.
                    var characteristic = FixedReactivePowerCosPhiPCharacteristic.CreateNoPoints(maxDeltaCosPhiForCosPhi);
                    characteristic.Points.Add(new PowerDeltaCosPhiPoint(characteristic)
                    {
                        Power = Math.Round(configuration.p1 / 100.0, 2),
                        DeltaCosPhi = Math.Round(configuration.dcpP1 / 32767.0, 2),
                    });
                    characteristic.Points.Add(new PowerDeltaCosPhiPoint(characteristic)
                    {
                        Power = Math.Round(configuration.p2 / 100.0, 2),
                        DeltaCosPhi = Math.Round(configuration.dcpP2 / 32767.0, 2),
                    });

                    return characteristic;
                }
            }

            // Reached for EvuMode.None, which is also the result for any mode byte that is not
            // recognised.
            return new FixedReactivePowerNone();
        }

        /// <summary>
        /// Dispatches on the concrete type and lets the ReactivePower helpers encode the values,
        /// passing WriteReactivePowerControl as the sender. Returns that sender's success flag, or
        /// false for a type not handled here.
        /// </summary>
        public bool WriteReactivePower(FixedReactivePower reactivePower)
        {
            if (reactivePower is FixedReactivePowerNone)
            {
                return ReactivePower.WriteReactivePowerNone(WriteReactivePowerControl);
            }

            if (reactivePower is FixedReactivePowerCosPhi)
            {
                var cosPhi = reactivePower as FixedReactivePowerCosPhi;
                return ReactivePower.WriteReactivePowerFixedCosPhi(WriteReactivePowerControl, cosPhi.DeltaCosPhi);
            }

            if (reactivePower is FixedReactivePowerCosPhiPCharacteristic)
            {
                var cosPhiPCharacteristic = reactivePower as FixedReactivePowerCosPhiPCharacteristic;

                // The device record holds just two points, so any other count, including an empty
                // list, is rejected before anything is sent.
                if (cosPhiPCharacteristic.Points.Count != 2)
                {
                    throw new NotSupportedException();
                }

                // Both powers are passed first and then both deltas, each in point order.
                return ReactivePower.WriteReactivePowerFixedCosPhiPCharacteristic(
                    WriteReactivePowerControl,
                    cosPhiPCharacteristic.Points[0].Power,
                    cosPhiPCharacteristic.Points[1].Power,
                    cosPhiPCharacteristic.Points[0].DeltaCosPhi,
                    cosPhiPCharacteristic.Points[1].DeltaCosPhi);
            }

            if (reactivePower is FixedReactivePowerQ)
            {
                var q = reactivePower as FixedReactivePowerQ;
                return ReactivePower.WriteReactivePowerFixedQ(WriteReactivePowerControl, q.Q);
            }

            // QuCharacteristic values are rejected with an exception rather than answered with
            // false.
            if (reactivePower is FixedReactivePowerQuCharacteristic)
            {
                throw new NotSupportedException();
            }

            return false;
        }

        /// <summary>
        /// Capability queries like this one answer without touching the device and tell callers
        /// which optional settings the stage lacks.
        /// </summary>
        public bool IsDelayReactionTimeForQuSupported()
        {
            return false;
        }

        /// <summary>
        /// Derived from the shared delta limit: a dcpMax of 3277 gives a delta of 0.1, so the
        /// default minimum cos phi is 0.9.
        /// </summary>
        public double ReadDefaultMinCosPhiForQu()
        {
            return Math.Round(1 - ReadMaxDeltaCosPhiForQ(), 2);
        }

        /// <summary>
        /// Only bit 0x02 of features is checked. With it clear, as in 0x05, the result is None;
        /// with it set, as in 0x02 or 0x03, the result is Available.
        /// </summary>
        public ReactivePowerFeatures ReadAvailableReactivePowerFeatures()
        {
            var spf = _container.Resolve<Spf>();
            var transaction = _container.Resolve<Inverter>().Transaction;
            var configuration = transaction.WithRetry(SpfController.ZwrPowerStage1, delegate
            {
                return spf.ReadTable<ReactivePowerConfiguration>(SpfTableLanronixRead, (byte)1);
            });
            if ((configuration.features & 0x02) != 0x02) { return ReactivePowerFeatures.None; }
            return ReactivePowerFeatures.Available;
        }

        /// <summary>
        /// Returns pMax as stored, without the hundredths scaling applied to the point powers.
        /// </summary>
        public double ReadNominalMaxAcApparentPower()
        {
            var spf = _container.Resolve<Spf>();
            var transaction = _container.Resolve<Inverter>().Transaction;
            var configuration = transaction.WithRetry(SpfController.ZwrPowerStage1, delegate
            {
                return spf.ReadTable<ReactivePowerConfiguration>(SpfTableLanronixRead, (byte)1);
            });
            return configuration.pMax;
        }

        /// <summary>
        /// dcpMax is scaled like the other delta values: 6553 / 32767 is 0.19999, which rounds to
        /// 0.2.
        /// </summary>
        public double ReadMaxDeltaCosPhiForCosPhi()
        {
            var spf = _container.Resolve<Spf>();
            var transaction = _container.Resolve<Inverter>().Transaction;
            var configuration = transaction.WithRetry(SpfController.ZwrPowerStage1, delegate
            {
                return spf.ReadTable<ReactivePowerConfiguration>(SpfTableLanronixRead, (byte)1);
            });
            return Math.Round(configuration.dcpMax / 32767.0, 2);
        }

        /// <summary>
        /// The stage has one delta limit, shared by the Q and cos phi modes.
        /// </summary>
        public double ReadMaxDeltaCosPhiForQ()
        {
            return ReadMaxDeltaCosPhiForCosPhi();
        }

        /// <summary>
        /// The country code is the upper 16 bits of country, and the lower 16 bits are dropped:
        /// 0x00310000 gives 0x31.
        /// </summary>
        public CountryCode ReadCountryCode()
        {
            var spf = _container.Resolve<Spf>();
            var transaction = _container.Resolve<Inverter>().Transaction;
            var configuration = transaction.WithRetry(SpfController.ZwrPowerStage1, delegate
            {
                return spf.ReadTable<ReactivePowerConfiguration>(SpfTableLanronixRead, (byte)1);
            });
            return (CountryCode)(configuration.country >> 16);
        }

        /// <summary>
        /// maxPower comes from ReadMaxAcApparentPower, which throws NotSupportedException, so this
        /// method throws before either output is set. The formula sets minPower to 10 % of
        /// maxPower, so 1000 would give 100.
        /// </summary>
        public void ReadMaxAcApparentPowerRange(out double minPower, out double maxPower)
        {
            maxPower = ReadMaxAcApparentPower();
            minPower = 0.10 * maxPower;
        }

        public double ReadMaxAcApparentPower()
        {
            throw new NotSupportedException();
        }

        public void WriteMaxAcApparentPower(double apparentPower)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Fixed value returned without a device read.
        /// </summary>
        public uint ReadPowerId()
        {
            return 100000;
        }

        /// <summary>
        /// Over-frequency and over-voltage settings are not offered by this stage; each of these
        /// methods throws NotSupportedException.
        /// </summary>
        public bool IsPowerOverFrequencyEnabled()
        {
            throw new NotSupportedException();
        }

        public void EnablePowerOverFrequency(bool enable = true)
        {
            throw new NotSupportedException();
        }

        public PowerOverFrequencyConfiguration ReadPowerOverFrequencyCei021()
        {
            throw new NotSupportedException();
        }

        public void WritePowerOverFrequencyCei021(PowerOverFrequencyConfiguration pofc)
        {
            throw new NotSupportedException();
        }

        public PowerOverVoltageConfiguration ReadPowerOverVoltage()
        {
            throw new NotSupportedException();
        }

        public bool IsPowerOverVoltageEnabled()
        {
            throw new NotSupportedException();
        }

        public void EnablePowerOverVoltage(bool enable = true)
        {
            throw new NotSupportedException();
        }

        public void WritePowerOverVoltage(PowerOverVoltageConfiguration povc)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Connection control, error reset and the function flag and version queries are
        /// unavailable in the same way.
        /// </summary>
        public bool Connect()
        {
            throw new NotSupportedException();
        }

        public bool Disconnect()
        {
            throw new NotSupportedException();
        }

        public bool ResetErrorState()
        {
            throw new NotSupportedException();
        }

        public Swr2.LsrFunctionFlags ReadFunctionFlags()
        {
            throw new NotSupportedException();
        }

        public Swr2.LsrVersion ReadLsrApiVersion()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only the two-point characteristic is supported, which matches the point count check in
        /// WriteReactivePower.
        /// </summary>
        public bool IsFourPointCosPhiPCharacteristicSupported()
        {
            return false;
        }

        public bool IsMinCosPhiForQuSupported()
        {
            return false;
        }

        public bool IsLockInOutVoltageOrPowerSupported()
        {
            return false;
        }

        public bool IsQuForTorD4Supported()
        {
            return false;
        }

        public double ReadMaxAcActivePowerPlantAtGridConnectionPoint()
        {
            throw new NotSupportedException();
        }

        public void WriteMaxAcActivePowerPlantAtGridConnectionPoint(double activePowerPlantAtGridConnectionPoint)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No active power limitation is reported, and the active power methods that follow throw
        /// NotSupportedException.
        /// </summary>
        public PowerLimitationSupport ReadPowerLimitationSupport()
        {
            return PowerLimitationSupport.None;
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
    }
}

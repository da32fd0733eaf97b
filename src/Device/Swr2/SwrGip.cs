/*
 * Speaks the grid interface protection protocol over SPF, sending parameter and configuration
 * requests to table 0xb0 and self-test requests to table 0xb1. Each request begins with the same
 * password byte and a command byte, followed by any arguments. Every method resolves Spf and
 * Inverter from the container on each call and runs its exchange inside
 * inverter.Transaction.WithRetry for SpfController.Ens. It then checks the reply's length and
 * content and decodes it; a mismatch throws SpfDllException with FormatDataMismatch from inside
 * the lambda. The self-test trip methods and IsLocked call ReadApiInfo first, and a trip is sent
 * only while the self-test state is Ready.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using CAsoft.IO.Spf;
using LightCore;
using LANRONIX.Annotations;
using LANRONIX.Device.Contracts;
using LANRONIX.Tools;

namespace LANRONIX.Device.Swr2
{
    [UsedImplicitly]
    internal class SwrGip :
        IGridInterfaceProtectionFeature,
        IGridInterfaceProtectionSelfTestFeature
    {
        const byte SpfTableGipLanronix = 0xb0;
        const byte SpfTableGipSelftest = 0xb1;

        /// <summary>
        /// First byte of every request to either table.
        /// </summary>
        const byte SpfPwByte = 0xbb;

        /// <summary>
        /// Reply EnableSelfTest expects when enabling; when disabling it expects one less, 0x00.
        /// </summary>
        const byte SpfSelfTestDone = 0x01;

        /// <summary>
        /// Queried on every call, so each method uses whatever Spf and Inverter the container
        /// supplies at that moment.
        /// </summary>
        readonly IContainer _container;

        public SwrGip(IContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Writes the state, then reads it back up to five times, sleeping 500 ms after each
        /// mismatch, about 2.5 s in all. If no read matches, it throws SpfCommunicationException
        /// wrapping a FormatDataMismatch error. Exceptions from EnableConfiguration or
        /// IsConfigurationEnabled pass through unchanged.
        /// </summary>
        public void EnableConfigurationAndWaitForSuccess(bool enable = true)
        {
            EnableConfiguration(enable);

            var success = false;
            for (int retry = 0; retry < 5; retry++)
            {
                success = IsConfigurationEnabled() == enable;

                if (success)
                {
                    break;
                }

                Thread.Sleep(500);
            }

            if (!success)
            {
                throw new SpfCommunicationException(
                    new SpfDllException(
                        SpfResultCode.FormatDataMismatch,
                        "invalid result"));
            }
        }

        /// <summary>
        /// The device must echo the requested state as one byte, 0x01 for enable and 0x00 for
        /// disable, or the lambda throws. Nothing here waits for the state to take effect;
        /// EnableConfigurationAndWaitForSuccess adds that polling.
        /// </summary>
        public void EnableConfiguration(bool enable = true)
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            inverter.Transaction.WithRetry(SpfController.Ens, () =>
            {
                var result = spf.WriteReadTable(SpfTableGipLanronix, new byte[]
                {
                    SpfPwByte,
                    (byte)GipCommand.SetConfigState,
                    (byte)(enable ? 0x01 : 0x00)
                });

                if (result.Length != 1 ||
                    result[0] != (enable ? 0x01 : 0x00))
                {
                    throw new SpfDllException(
                        SpfResultCode.FormatDataMismatch,
                        "invalid result");
                }
            });
        }

        /// <summary>
        /// Accepts a single byte of 0 or 1 and maps 1 to true; 2 or more throws rather than
        /// counting as true.
        /// </summary>
        public bool IsConfigurationEnabled()
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            return inverter.Transaction.WithRetry(SpfController.Ens, () =>
            {
                var result = spf.WriteReadTable(SpfTableGipLanronix, new byte[]
                {
                    SpfPwByte,
                    (byte)GipCommand.IsInConfigState
                });

                if (result.Length != 1 ||
                    result[0] > 0x01)
                {
                    throw new SpfDllException(
                        SpfResultCode.FormatDataMismatch,
                        "invalid result");
                }

                return result[0] == 0x01;
            });
        }

        /// <summary>
        /// Exactly 8 reply bytes are converted into GipApiInfo.
        /// </summary>
        public GipApiInfo ReadApiInfo()
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            return inverter.Transaction.WithRetry(SpfController.Ens, () =>
            {
                var result = spf.WriteReadTable(SpfTableGipLanronix, new byte[]
                {
                    SpfPwByte,
                    (byte)GipCommand.GetApiInfo
                });

                if (result.Length != 8)
                {
                    throw new SpfDllException(
                        SpfResultCode.FormatDataMismatch,
                        "invalid result");
                }

                return SpfTools.ConvertByteArrayToStruct<GipApiInfo>(result);
            });
        }

        /// <summary>
        /// Exactly 64 bytes are converted into GipRanges, the type GipParameter.FromRaw takes its
        /// bounds from.
        /// </summary>
        public GipRanges ReadRanges()
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            return inverter.Transaction.WithRetry(SpfController.Ens, () =>
            {
                var result = spf.WriteReadTable(SpfTableGipLanronix, new byte[]
                {
                    SpfPwByte,
                    (byte)GipCommand.GetRanges
                });

                if (result.Length != 64)
                {
                    throw new SpfDllException(
                        SpfResultCode.FormatDataMismatch,
                        "invalid result");
                }

                return SpfTools.ConvertByteArrayToStruct<GipRanges>(result);
            });
        }

        /// <summary>
        /// Replies of 20, 27, 29 or 31 bytes are accepted and copied into a zero-filled 31-byte
        /// buffer, so fields past the received bytes read as zero. For example, a 27-byte reply
        /// leaves bytes 27 to 30 at zero. Any other length throws.
        /// </summary>
        public GipTargetCounts ReadTargetCounts()
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            return inverter.Transaction.WithRetry(SpfController.Ens, () =>
            {
                var result = spf.WriteReadTable(SpfTableGipLanronix, new byte[]
                {
                    SpfPwByte,
                    (byte)GipCommand.GetMaxNoOfParameters
                });

                if (result.Length == 20 ||
                    result.Length == 27 ||
                    result.Length == 29 ||
                    result.Length == 31) // Seems like everybody adds a byte now and then...
                {
                    var buffer = new byte[31];
                    result.CopyTo(buffer, 0);

                    return SpfTools.ConvertByteArrayToStruct<GipTargetCounts>(buffer);
                }

                throw new SpfDllException(
                    SpfResultCode.FormatDataMismatch,
                    "invalid result");
            });
        }

        /// <summary>
        /// 0xFF is reported as zero parameters; any other byte is the count as sent, e.g. 0x05
        /// gives 5.
        /// </summary>
        public byte ReadNoOfParameters()
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            return inverter.Transaction.WithRetry(SpfController.Ens, () =>
            {
                var result = spf.WriteReadTable(SpfTableGipLanronix, new byte[]
                {
                    SpfPwByte,
                    (byte)GipCommand.GetActualNoOfParameters
                });

                if (result.Length != 1)
                {
                    throw new SpfDllException(
                        SpfResultCode.FormatDataMismatch,
                        "invalid result");
                }

                return result[0] == byte.MaxValue ? (byte)0x00 : result[0];
            });
        }

        /// <summary>
        /// Sends the index unchecked as the third byte and converts exactly 12 reply bytes into
        /// GipRawParameter.
        /// </summary>
        public GipRawParameter ReadParameter(byte index)
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            return inverter.Transaction.WithRetry(SpfController.Ens, () =>
            {
                var result = spf.WriteReadTable(SpfTableGipLanronix, new byte[]
                {
                    SpfPwByte,
                    (byte)GipCommand.GetParameterWithIndex,
                    index
                });

                if (result.Length != 12)
                {
                    throw new SpfDllException(
                        SpfResultCode.FormatDataMismatch,
                        "invalid result");
                }

                return SpfTools.ConvertByteArrayToStruct<GipRawParameter>(result);
            });
        }

        /// <summary>
        /// Succeeds only if the single reply byte equals GipResultCode.ClearParametersDone.
        /// </summary>
        public void ClearParameters()
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            inverter.Transaction.WithRetry(SpfController.Ens, () =>
            {
                var result = spf.WriteReadTable(SpfTableGipLanronix, new byte[]
                {
                    SpfPwByte,
                    (byte)GipCommand.ClearParameters
                });

                if (result.Length != 1 || result[0] != (byte)GipResultCode.ClearParametersDone)
                {
                    throw new SpfDllException(
                        SpfResultCode.FormatDataMismatch,
                        "invalid result");
                }
            });
        }

        /// <summary>
        /// The 14-byte frame holds the password, the command, and the serialized parameter from
        /// offset 2. That leaves 12 bytes, the length ReadParameter accepts; a longer serialization
        /// makes CopyTo throw ArgumentException. The frame is built inside the lambda, so each
        /// attempt builds it anew.
        /// </summary>
        public void AddParameter(GipRawParameter parameter)
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            inverter.Transaction.WithRetry(SpfController.Ens, () =>
            {
                var data = new byte[14];
                data[0] = SpfPwByte;
                data[1] = (byte)GipCommand.AddParameter;

                SpfTools.ConvertStructToByteArray(parameter).CopyTo(data, 2);

                var result = spf.WriteReadTable(SpfTableGipLanronix, data);

                if (result.Length != 1 ||
                    result[0] != (byte)GipResultCode.AddParameterDone)
                {
                    throw new SpfDllException(
                        SpfResultCode.FormatDataMismatch,
                        "invalid result");
                }
            });
        }

        /// <summary>
        /// Requires GipResultCode.SaveParametersDone as the only reply byte.
        /// </summary>
        public void SaveParameters()
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            inverter.Transaction.WithRetry(SpfController.Ens, () =>
            {
                var result = spf.WriteReadTable(SpfTableGipLanronix, new byte[]
                {
                    SpfPwByte,
                    (byte)GipCommand.SaveParameters
                });

                if (result.Length != 1 ||
                    result[0] != (byte)GipResultCode.SaveParametersDone)
                {
                    throw new SpfDllException(
                        SpfResultCode.FormatDataMismatch,
                        "invalid result");
                }
            });
        }

        /// <summary>
        /// Requires a one-byte reply. A reply of 0xFF, or any byte other than the expected echo,
        /// throws NotSupportedException rather than SpfDllException, so a handler for
        /// SpfDllException does not catch it.
        /// </summary>
        public void EnableSelfTest(bool enable = true)
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            inverter.Transaction.WithRetry(SpfController.Ens, () =>
            {
                var result = spf.WriteReadTable(SpfTableGipSelftest, new byte[]
                {
                    SpfPwByte,
                    (byte)GipSelfTestCommand.SetState,
                    (byte)(enable ? 0x01 : 0x00)
                });

                if (result.Length != 1)
                {
                    throw new SpfDllException(
                        SpfResultCode.FormatDataMismatch,
                        "invalid result");
                }

                if (result[0] == byte.MaxValue || result[0] != (enable ? SpfSelfTestDone : SpfSelfTestDone-1))
                {
                    throw new NotSupportedException();
                }
            });
        }

        /// <summary>
        /// Rejects any byte not defined in GipSelfTestState, so the cast below yields only named
        /// states.
        /// </summary>
        public GipSelfTestState ReadSelfTestState()
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            return inverter.Transaction.WithRetry(SpfController.Ens, () =>
            {
                var result = spf.WriteReadTable(SpfTableGipSelftest, new byte[]
                {
                    SpfPwByte,
                    (byte)GipSelfTestCommand.GetState
                });

                if (result.Length != 1)
                {
                    throw new SpfDllException(
                        SpfResultCode.FormatDataMismatch,
                        "invalid result");
                }

                if (!Enum<GipSelfTestState>.IsDefined(result[0]))
                {
                    throw new SpfDllException(
                        SpfResultCode.FormatDataMismatch,
                        "invalid result");
                }

                return (GipSelfTestState)result[0];
            });
        }

        /// <summary>
        /// Sends the measure id and decodes the 4-byte reply as a float with BitConverter, in the
        /// host's byte order.
        /// </summary>
        public float ReadSelfTestValue(GipSelfTestMeasure measure)
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            return inverter.Transaction.WithRetry(SpfController.Ens, () =>
            {
                var result = spf.WriteReadTable(SpfTableGipSelftest, new byte[]
                {
                    SpfPwByte,
                    (byte)GipSelfTestCommand.GetValue,
                    (byte)measure
                });

                if (result.Length != 4)
                {
                    throw new SpfDllException(
                        SpfResultCode.FormatDataMismatch,
                        "invalid result");
                }

                return BitConverter.ToSingle(result, 0);
            });
        }

        /// <summary>
        /// Same 0xFF-means-zero rule as ReadNoOfParameters, counted per self-test target.
        /// </summary>
        public byte ReadNoOfSelfTestParameters(GipSelfTestTarget target)
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            return inverter.Transaction.WithRetry(SpfController.Ens, () =>
            {
                var result = spf.WriteReadTable(SpfTableGipSelftest, new byte[]
                {
                    SpfPwByte,
                    (byte)GipSelfTestCommand.GetActualNoOfParameters,
                    (byte)target
                });

                if (result.Length != 1)
                {
                    throw new SpfDllException(
                        SpfResultCode.FormatDataMismatch,
                        "invalid result");
                }

                return result[0] == byte.MaxValue ? (byte)0x00 : result[0];
            });
        }

        /// <summary>
        /// Target and index go in bytes 2 and 3; exactly 8 reply bytes are converted into
        /// GipSelfTestRawParameter.
        /// </summary>
        public GipSelfTestRawParameter ReadSelfTestParameter(GipSelfTestTarget target, byte index)
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            return inverter.Transaction.WithRetry(SpfController.Ens, () =>
            {
                var result = spf.WriteReadTable(SpfTableGipSelftest, new byte[]
                {
                    SpfPwByte,
                    (byte)GipSelfTestCommand.GetParameterWithIndex,
                    (byte)target,
                    index
                });

                if (result.Length != 8)
                {
                    throw new SpfDllException(
                        SpfResultCode.FormatDataMismatch,
                        "invalid result");
                }

                return SpfTools.ConvertByteArrayToStruct<GipSelfTestRawParameter>(result);
            });
        }

        /// <summary>
        /// Performs three exchanges: ReadApiInfo, ReadSelfTestState and the trip itself. An
        /// undefined API version or a state other than Ready throws InvalidOperationException
        /// before the trip is sent. The state is read once, outside the WithRetry call, and is not
        /// read again inside it.
        /// </summary>
        public void TriggerSelfTestParameterTrip(GipSelfTestTarget target, byte index, byte phase)
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            var info  = ReadApiInfo();
            if (!Enum<GipApiVersion>.IsDefined(info.ApiVersion))
            {
                throw new InvalidOperationException("Unknown GIP API version.");
            }

            if (ReadSelfTestState() != GipSelfTestState.Ready)
            {
                throw new InvalidOperationException();
            }
            
            inverter.Transaction.WithRetry(SpfController.Ens, () =>
            {
                // Below Version2 the frame has 4 bytes and no phase; from Version2 on a fifth byte
                // carries it, so phase is ignored on older versions. The reply must be a single
                // 0x01.
                var data = info.ApiVersion < GipApiVersion.Version2
                        ? new byte[4]
                        : new byte[5];

                    data[0] = SpfPwByte;
                    data[1] = (byte)GipSelfTestCommand.TriggerParameterTrip;
                    data[2] = (byte)target;
                    data[3] = index;
                    if (info.ApiVersion >= GipApiVersion.Version2)
                    {
                        data[4] = phase;
                    }

                    var result = spf.WriteReadTable(SpfTableGipSelftest, data);

                    if (result.Length != 1 || result[0] != 0x01)
                    {
                        throw new SpfDllException(
                            SpfResultCode.FormatDataMismatch,
                            "invalid result");
                    }
                }
            );
        }

        /// <summary>
        /// Polls every 500 ms for up to max(5000, timeOut × 1500) ms, where timeOut is in seconds:
        /// 2 s gives 5000 ms and 10 s gives 15000 ms. It returns when a poll sees any state other
        /// than Testing, without checking which. The token is checked after each poll, and
        /// TimeoutException ends the loop once time runs out.
        /// </summary>
        public void TriggerSelfTestParameterTripAndWaitForSuccess(GipSelfTestTarget target, byte index, byte phase, float timeOut, CancellationToken token = default(CancellationToken))
        {
            TriggerSelfTestParameterTrip(target, index, phase);

            var timer = System.Diagnostics.Stopwatch.StartNew();
            while (timer.ElapsedMilliseconds < Math.Max(5000, timeOut * 1000 * 1.5))
            {
                if (ReadSelfTestState() != GipSelfTestState.Testing)
                {
                    return;
                }

                token.ThrowIfCancellationRequested();

                Thread.Sleep(500);
            }

            throw new TimeoutException();
        }

        /// <summary>
        /// Same frame layout as TriggerSelfTestParameterTrip, with the phase byte only from
        /// Version2 on, but no state check; the 4-byte reply is a float in host byte order.
        /// </summary>
        public float ReadSelfTestParameterTripTime(GipSelfTestTarget target, byte index, byte phase)
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            var info = ReadApiInfo();
            if (!Enum<GipApiVersion>.IsDefined(info.ApiVersion))
            {
                throw new InvalidOperationException("Unknown GIP API version.");
            }

            return inverter.Transaction.WithRetry(SpfController.Ens, () =>
            {
                var data = info.ApiVersion < GipApiVersion.Version2
                    ? new byte[4]
                    : new byte[5];

                data[0] = SpfPwByte;
                data[1] = (byte)GipSelfTestCommand.GetParameterTripTime;
                data[2] = (byte)target;
                data[3] = index;
                if (info.ApiVersion >= GipApiVersion.Version2)
                {
                    data[4] = phase;
                }

                var result = spf.WriteReadTable(SpfTableGipSelftest, data);

                if (result.Length != 4)
                {
                    throw new SpfDllException(
                        SpfResultCode.FormatDataMismatch,
                        "invalid result");
                }

                return BitConverter.ToSingle(result, 0);
            });
        }

        /// <summary>
        /// From Version4 on the result comes from the API info alone; older versions read the
        /// EEPROM byte at offset 30, and zero means locked. Unlike the trip methods, this method
        /// does not reject an undefined API version; such a version falls into one of the two
        /// branches.
        /// </summary>
        public bool IsLocked()
        {
            var spf = _container.Resolve<Spf>();
            var inverter = _container.Resolve<Inverter>();

            var apiInfo = ReadApiInfo();
            if (apiInfo.ApiVersion >= GipApiVersion.Version4)
            {
                return apiInfo.ConfigurationPresetId == 0; // 0 means locked, 1+ unlocked.
            }

            return inverter.Transaction.WithRetry(SpfController.Ens, () =>
            {
                return spf.ReadMemory<byte>(SpfMemoryPage.Eeprom, 30) == 0;
            });
        }
    }
}

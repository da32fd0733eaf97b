/*
 * Maps a 512-byte AVR EEPROM image onto a packed struct and exposes its end-of-line identity
 * fields and parameters through the AvrEepromX overrides. Every property setter changes one struct
 * field and then recomputes the parameter checksum, so the image stays consistent after each edit.
 * CheckEeprom validates the BCD identity fields, the EOL marker and that checksum. WriteParameter
 * sends the reload-enable word and the 64-byte parameter block to the device through Spf, reading
 * each write back to verify it. RecoverEeprom, Equals and Save work on the same fixed byte
 * offsets.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using CAsoft.IO.Spf;
using LightCore;

namespace LANRONIX.Device.Swr1
{
	[Serializable]
	class AvrEeprom4 : AvrEepromX
	{
		/// <summary>
		/// With Pack = 1 and sequential layout, the field sizes fix every byte offset, and those
		/// offsets are what the checksum, compare, write and recover loops index into; inserting,
		/// removing or resizing a field shifts all of them.
		/// </summary>
		[Serializable]
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct InternalEeprom
		{
			private readonly ulong _prod00;
			private readonly ulong _prod01;
			private readonly ulong _prod02;
			private readonly ulong _prod03;
			/// <summary>
			/// EOL identity area, bytes 32-47: EolSerialYear at 36, EolSerialDayTour at 37-38,
			/// EolSerialNo at 39-40, EolArticleNo at 41-44 and EolOk at 45.
			/// </summary>
			private readonly ushort EolHwIndex;
			private readonly ushort EolSwIndex;
			public readonly byte EolSerialYear;
			public readonly ushort EolSerialDayTour;
			public readonly ushort EolSerialNo;
			public readonly uint EolArticleNo;
			public readonly byte EolOk;
			private readonly ushort _eol00;
			private readonly ulong _cal00;
			private readonly ulong _cal01;
			/// <summary>
			/// System area, bytes 64-95; SysReloadEnable sits at 66-67, the address WriteParameter
			/// writes it to on its own.
			/// </summary>
			private readonly ushort SysCheckByte;
			public ushort SysReloadEnable;
			private readonly uint SysLifetime;
			private readonly uint SysWorktime;
			private readonly ushort SysWorkflow;
			private readonly ushort SysMemLayout;
			private readonly ushort SysCapFlags;
			private readonly byte CountryParCount;
			private readonly byte SysParCount;
			private readonly ulong _sys00;
			private readonly uint _sys01;
			/// <summary>
			/// Parameter block, bytes 96-159: ParamChecksum at 96-97 holds the sum of bytes 98-159,
			/// and the whole block is what WriteParameter writes and RecoverEeprom copies.
			/// </summary>
			public ushort ParamChecksum;
			public readonly ushort ParamVersion;
			public ushort ParamRestartTime;
			/// <summary>
			/// Par00 occupies bytes 102-109; FixRestartTime mirrors the restart time into byte
			/// index 1 of it, which lies inside the checksummed range.
			/// </summary>
			public ulong Par00;
			private readonly ushort _par01;
			private readonly byte _par02;
			public byte ParamVoltageLower;
			public ushort ParamVoltageUpper;
			public ushort ParamVoltageAverage;
			public ushort ParamPeriodicTimeMax;
			public ushort ParamPeriodicTimeMin;
			private readonly ulong _par10;
			private readonly ulong _par11;
			private readonly ulong _par12;
			private readonly ulong _par13;
			private readonly uint _par14;
			private readonly ushort _par15;
			/// <summary>
			/// Bytes 160-511 are outside every range that is compared, checksummed, written back or
			/// recovered.
			/// </summary>
			private readonly ulong _syspar10;
			private readonly ulong _syspar11;
			private readonly ulong _syspar12;
			private readonly ulong _syspar13;
			private readonly ulong _syspar14;
			private readonly ulong _syspar15;
			private readonly ulong _syspar16;
			private readonly ulong _syspar17;
			private readonly ulong _err00;
			private readonly ulong _err01;
			private readonly ulong _err02;
			private readonly ulong _err03;
			private readonly ulong _err04;
			private readonly ulong _err05;
			private readonly ulong _err06;
			private readonly ulong _err07;
			private readonly ulong _err08;
			private readonly ulong _err09;
			private readonly ulong _err0A;
			private readonly ulong _err0B;
			private readonly ulong _err0C;
			private readonly ulong _err0D;
			private readonly ulong _err0E;
			private readonly ulong _err0F;
			private readonly ulong _err10;
			private readonly ulong _err11;
			private readonly ulong _err12;
			private readonly ulong _err13;
			private readonly ulong _err14;
			private readonly ulong _err15;
			private readonly ulong _err16;
			private readonly ulong _err17;
			private readonly ulong _err18;
			private readonly ulong _err19;
			private readonly ulong _err1A;
			private readonly ulong _err1B;
			private readonly ulong _err1C;
			private readonly ulong _err1D;
			private readonly ulong _err1E;
			private readonly ulong _err1F;
			private readonly ulong _err20;
			private readonly ulong _err21;
			private readonly ulong _err22;
			private readonly ulong _err23;
		}

		/// <summary>
		/// A value-type field, so Clone and RecoverEeprom replace the whole image by assignment
		/// rather than sharing it.
		/// </summary>
		private AvrEeprom4.InternalEeprom eeprom;

		private AvrEeprom4()
			: base(DateTime.Now)
		{
			eeprom = new AvrEeprom4.InternalEeprom();
		}

		private AvrEeprom4(InternalEeprom eeprom)
			: base(DateTime.Now)
		{
			this.eeprom = eeprom;
		}

		private AvrEeprom4(InternalEeprom eeprom, DateTime readTime)
			: base(readTime)
		{
			this.eeprom = eeprom;
		}

		/// <summary>
		/// Maps raw device bytes onto the struct and stamps the read time as now; Clone uses the
		/// three-argument constructor so the original read time is kept.
		/// </summary>
		public AvrEeprom4(byte[] bytes)
			: this(SpfTools.ConvertByteArrayToStruct<InternalEeprom>(bytes))
		{

		}

		#region innere methoden

		/// <summary>
		/// Copies RestartTime, clamped to 255, into byte index 1 of Par00; for example 300 stores
		/// 0xFF and 120 stores 120.
		/// </summary>
		private void FixRestartTime()
		{
			if (RestartTime > 0xFF)
			{
				byte[] bytes = BitConverter.GetBytes(eeprom.Par00);
				bytes[1] = 0xFF;
				eeprom.Par00 = BitConverter.ToUInt64(bytes, 0);
			}
			else
			{
				byte[] bytes = BitConverter.GetBytes(eeprom.Par00);
				bytes[1] = (byte)RestartTime;
				eeprom.Par00 = BitConverter.ToUInt64(bytes, 0);
			}
		}

		#endregion

		#region implementation of AvrEepromX

		public override object Clone()
		{
			return new AvrEeprom4(this.eeprom, EepromReadTime);
		}

		/// <summary>
		/// Splits the BCD fields into five bytes, the year, then the low and high bytes of
		/// EolSerialDayTour and of EolSerialNo.
		/// </summary>
		public override SerialNo SerialNo
		{
			get
			{
				return new SerialNoOld(
					new byte[] {
						eeprom.EolSerialYear,
						(byte) ((eeprom.EolSerialDayTour >> 0) & 0xFF),
						(byte) ((eeprom.EolSerialDayTour >> 8) & 0xFF),
						(byte) ((eeprom.EolSerialNo >> 0) & 0xFF),
						(byte) ((eeprom.EolSerialNo >> 8) & 0xFF)
					}
				);
			}
		}

		/// <summary>
		/// Each of the eight nibbles must be a decimal digit, so 0x12345678 is returned unchanged
		/// while 0x1234567A throws; the raw BCD value is returned, not its decimal conversion.
		/// </summary>
		public override uint ArticleNo
		{
			get
			{
				if ((eeprom.EolArticleNo & 0xF) > 9)
				{
					throw new InvalidArticleNoException();
				}
				if (((eeprom.EolArticleNo >> 4) & 0xF) > 9)
				{
					throw new InvalidArticleNoException();
				}
				if (((eeprom.EolArticleNo >> 8) & 0xF) > 9)
				{
					throw new InvalidArticleNoException();
				}
				if (((eeprom.EolArticleNo >> 12) & 0xF) > 9)
				{
					throw new InvalidArticleNoException();
				}
				if (((eeprom.EolArticleNo >> 16) & 0xF) > 9)
				{
					throw new InvalidArticleNoException();
				}
				if (((eeprom.EolArticleNo >> 20) & 0xF) > 9)
				{
					throw new InvalidArticleNoException();
				}
				if (((eeprom.EolArticleNo >> 24) & 0xF) > 9)
				{
					throw new InvalidArticleNoException();
				}
				if (((eeprom.EolArticleNo >> 28) & 0xF) > 9)
				{
					throw new InvalidArticleNoException();
				}
				return eeprom.EolArticleNo;
			}
		}

		/// <summary>
		/// Each parameter setter writes the field and immediately refreshes ParamChecksum, so
		/// CheckEeprom keeps passing after edits.
		/// </summary>
		public override byte VoltageLower
		{
			get
			{
				return eeprom.ParamVoltageLower;
			}
			set
			{
				eeprom.ParamVoltageLower = value;
				UpdateChecksum();
			}
		}

		public override ushort VoltageUpper
		{
			get
			{
				return eeprom.ParamVoltageUpper;
			}
			set
			{
				eeprom.ParamVoltageUpper = value;
				UpdateChecksum();
			}
		}

		public override ushort VoltageAverage
		{
			get
			{
				return eeprom.ParamVoltageAverage;
			}
			set
			{
				eeprom.ParamVoltageAverage = value;
				UpdateChecksum();
			}
		}

		/// <summary>
		/// The lower frequency comes from the longest allowed period; ParamPeriodicTimeMax 40000
		/// gives 1 / (40000 / 2000000) = 50, and a zero period yields NaN instead of dividing by
		/// zero.
		/// </summary>
		public override float FrequencyLower
		{
			get
			{
				float frequencyLower = float.NaN;

				if (eeprom.ParamPeriodicTimeMax > 0)
				{
					frequencyLower = 1.0f / ((eeprom.ParamPeriodicTimeMax / 2000000.0f));
				}

				return frequencyLower;
			}
			set
			{
				// Inverse of the getter, rounded to the nearest integer: 50 gives 40000.
				ushort periodicTimeMax = (ushort)Math.Round(2000000.0f / value, 0);
				eeprom.ParamPeriodicTimeMax = periodicTimeMax;
				UpdateChecksum();
			}
		}

		/// <summary>
		/// The upper frequency comes from the shortest period; a setter value of 60 gives 2000000 /
		/// 60 = 33333.33, stored as 33333, and reading it back gives about 60.0006.
		/// </summary>
		public override float FrequencyUpper
		{
			get
			{
				float frequencyUpper = float.NaN;

				if (eeprom.ParamPeriodicTimeMin > 0)
				{
					frequencyUpper = 1.0f / ((eeprom.ParamPeriodicTimeMin / 2000000.0f));
				}

				return frequencyUpper;
			}
			set
			{
				ushort periodicTimeMin = (ushort)Math.Round(2000000.0f / value, 0);
				eeprom.ParamPeriodicTimeMin = periodicTimeMin;
				UpdateChecksum();
			}
		}

		public override ushort RestartTime
		{
			get
			{
				return eeprom.ParamRestartTime;
			}
			set
			{
				eeprom.ParamRestartTime = value;
				// FixRestartTime has to run before UpdateChecksum, because the Par00 byte it
				// changes is part of the summed range.
				FixRestartTime();
				UpdateChecksum();
			}
		}

		/// <summary>
		/// Write-only; the word lies at 66-67, outside bytes 98-159, so the checksum value is
		/// unchanged by it.
		/// </summary>
		public override ushort ReloadEnable
		{
			set
			{
				eeprom.SysReloadEnable = value;
				UpdateChecksum();
			}
		}

		/// <summary>
		/// Identity bytes are BCD, so formatting as hex and parsing as decimal recovers the digits:
		/// year 0x21 reads as 21, while 0x1A fails with FormatException and returns false. The
		/// article number is only parsed to reject non-digit nibbles and is not range-checked.
		/// After the identity checks, EolOk must hold one of two accepted marker values and the
		/// stored checksum must match the recomputed one.
		/// </summary>
		public override bool CheckEeprom()
		{
			try
			{
				int val;

				// serial year
				val = Int32.Parse(eeprom.EolSerialYear.ToString("X", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
				if (val < 5 || val > 99)
				{
					return false;
				}

				// serial day
				val = Int32.Parse((eeprom.EolSerialDayTour & 0xFFF).ToString("X", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
				if (val < 1 || val > 366)
				{
					return false;
				}

				// serial no
				val = Int32.Parse(eeprom.EolSerialNo.ToString("X", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
				if (val < 1 || val > 9999)
				{
					return false;
				}

				// article no
				val = Int32.Parse(eeprom.EolArticleNo.ToString("X", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
			}
			catch (FormatException)
			{
				return false;
			}

			// eol ok
			if (eeprom.EolOk != 0x55 && eeprom.EolOk != 0x77)
			{
				return false;
			}

			// checksum
			if (eeprom.ParamChecksum != CalculateChecksum())
			{
				return false;
			}

			return true;
		}

		public override void UpdateChecksum()
		{
			eeprom.ParamChecksum = CalculateChecksum();
		}

		/// <summary>
		/// Sums bytes 98-159, so the checksum's own bytes at 96-97 are excluded; at most 62 × 255 =
		/// 15810, so the ushort sum never wraps.
		/// </summary>
		protected virtual ushort CalculateChecksum()
		{
			byte[] bytes = ToByteArray();
			ushort checksum = 0;

			for (int i = 98; i <= 159; i++)
			{
				checksum += bytes[i];
			}

			return checksum;
		}

		private byte[] ToByteArray()
		{
			return SpfTools.ConvertStructToByteArray(eeprom);
		}

		/// <summary>
		/// Requires the exact runtime type, equal identity fields, and equal bytes in the EOL area,
		/// the reload word, SysMemLayout and the full parameter block including its checksum.
		/// </summary>
		public override bool Equals(AvrEepromX ee)
		{
			if (ee.GetType() != GetType())
			{
				return false;
			}

			AvrEeprom4 avrEeprom4 = (AvrEeprom4)ee;

			if (avrEeprom4.eeprom.EolArticleNo != eeprom.EolArticleNo)
			{
				return false;
			}

			if (avrEeprom4.eeprom.EolSerialYear != eeprom.EolSerialYear)
			{
				return false;
			}

			if (avrEeprom4.eeprom.EolSerialDayTour != eeprom.EolSerialDayTour)
			{
				return false;
			}

			if (avrEeprom4.eeprom.EolSerialNo != eeprom.EolSerialNo)
			{
				return false;
			}

			byte[] data1 = ToByteArray();
			byte[] data2 = avrEeprom4.ToByteArray();

			// Bytes 32-45 cover EolHwIndex through EolOk.
			for (int i = 32; i <= 45; i++)
			{
				if (data1[i] != data2[i])
				{
					return false;
				}
			}

			for (int i = 64; i <= 67; i++)
			{
				if (data1[i] != data2[i])
				{
					return false;
				}
			}

			for (int i = 78; i <= 79; i++)
			{
				if (data1[i] != data2[i])
				{
					return false;
				}
			}

			for (int i = 96; i <= 159; i++)
			{
				if (data1[i] != data2[i])
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Matches only on article number and the three serial fields, ignoring parameters.
		/// </summary>
		public override bool EqualsEol(AvrEepromX ee)
		{
			if (ee.GetType() != GetType())
			{
				return false;
			}

			AvrEeprom4 avrEeprom4 = (AvrEeprom4)ee;

			if (avrEeprom4.eeprom.EolArticleNo != eeprom.EolArticleNo)
			{
				return false;
			}

			if (avrEeprom4.eeprom.EolSerialYear != eeprom.EolSerialYear)
			{
				return false;
			}

			if (avrEeprom4.eeprom.EolSerialDayTour != eeprom.EolSerialDayTour)
			{
				return false;
			}

			if (avrEeprom4.eeprom.EolSerialNo != eeprom.EolSerialNo)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Because the identity fields are BCD, hex formatting prints their digits: article
		/// 0x12345678, year 0x21, day 0x123 and serial 0x0042 give ENS_12345678211230042_ followed
		/// by the UTC timestamp and .dat. SaveAs does the actual writing.
		/// </summary>
		public override void Save(string appPath)
		{
			string path = Path.Combine(
				 appPath,
				 "ENS_" +
				 eeprom.EolArticleNo.ToString("X8", CultureInfo.InvariantCulture) +
				 eeprom.EolSerialYear.ToString("X2", CultureInfo.InvariantCulture) +
				 (eeprom.EolSerialDayTour & 0xFFF).ToString("X3", CultureInfo.InvariantCulture) +
				 eeprom.EolSerialNo.ToString("X4", CultureInfo.InvariantCulture) +
				 "_" +
				 DateTime.Now.ToUniversalTime().ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) +
				 ".dat"
			);

			SaveAs(path);
		}

		/// <summary>
		/// Needs Spf and Inverter registered in the container.
		/// </summary>
		public override void WriteParameter(IContainer container)
		{
			Spf spf = container.Resolve<Spf>();
			Inverter inverter = container.Resolve<Inverter>();

			// Brings Par00 and the checksum in line with the current fields before the image is
			// serialized and sent.
			FixRestartTime();
			UpdateChecksum();

			byte[] bytes = ToByteArray();

			// Pass 0 writes the reload word at 66; passes 1 and 2 write bytes 96-127 and 128-159
			// at addresses 96 and 128.
			for (int i = 0; i < 3; i++)
			{
				int j;
				// Up to eight attempts per pass; a successful verified write breaks out early.
				for (j = 0; j < 8; j++)
				{
					try
					{
						bool ok = true;

						if (i == 0)
						{
							spf.WriteMemory(SpfMemoryPage.Eeprom, 66, eeprom.SysReloadEnable);
							if (spf.ReadMemory<ushort>(SpfMemoryPage.Eeprom, 66) != eeprom.SysReloadEnable)
							{
								ok = false;
							}
						}
						else
						{
							byte[] block = new byte[32];
							System.Array.Copy(bytes, 96 + ((i - 1) * 32), block, 0, 32);
							spf.WriteMemory(SpfMemoryPage.Eeprom, (byte)(96 + ((i - 1) * 32)), block);
							byte[] eepromBlock = spf.ReadMemory(SpfMemoryPage.Eeprom, (byte)(96 + ((i - 1) * 32)), 32);
							for (int k = 0; k < 32; k++)
							{
								if (block[k] != eepromBlock[k])
								{
									ok = false;
								}
							}
						}
						// A mismatched read-back waits 100 ms and retries, but the failure on
						// attempt index 4 throws, so a verify failure allows at most five tries.
						if (!ok)
						{
							System.Threading.Thread.Sleep(100);
							if (j == 4)
							{
								throw new SpfCommunicationException("unable to write parameters to eeprom");
							}
						}
						else
						{
							break;
						}
					}
					catch (SpfDllException ex)
					{
						// ComPortNotOnline reselects the controller and LoginRequired logs in,
						// then the loop retries; each of these uses up one attempt. NoAnswer waits
						// and retries like a verify failure, and any other result code aborts.
						switch (ex.ResultCode)
						{
							case SpfResultCode.ComPortNotOnline:
								inverter.Select(SpfController.Ens);
								break;
							case SpfResultCode.SpfLoginRequired:
								if (!inverter.Login(SpfController.Ens))
								{
									throw new SpfCommunicationException("avr: no login possible");
								}
								break;
							case SpfResultCode.NoAnswer:
								System.Threading.Thread.Sleep(100);
								if (j == 4)
								{
									throw new SpfCommunicationException(ex);
								}
								break;
							default:
								throw new SpfCommunicationException(ex);
						}
					}
				}
				// Eight attempts without a verified write leave the block unwritten.
				if (j == 8)
					throw new SpfCommunicationException("unable to write parameters to eeprom");
			}
		}

		/// <summary>
		/// A different type is ignored. Otherwise bytes 96-159 are copied from the other image,
		/// including its checksum, so the checksum still matches the copied bytes.
		/// </summary>
		public override void RecoverEeprom(AvrEepromX ee)
		{
			AvrEeprom4 recoverEeeprom = ee as AvrEeprom4;

			if (recoverEeeprom == null)
			{
				return;
			}
			byte[] bytes = this.ToByteArray();
			byte[] recBytes = recoverEeeprom.ToByteArray();
			for (int i = 96; i <= 159; i++)
			{
				bytes[i] = recBytes[i];
			}
			this.eeprom = SpfTools.ConvertByteArrayToStruct<InternalEeprom>(bytes);
			// The reload word lies outside 96-159, so it is copied separately.
			this.eeprom.SysReloadEnable = recoverEeeprom.eeprom.SysReloadEnable;
		}

		#endregion
	}
}

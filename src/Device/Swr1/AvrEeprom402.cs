/*
 * Maps a 512-byte AVR EEPROM image onto a packed struct for parameter editing. Identity data,
 * meaning serial number, article number and the EOL marker, is read from a separate EolData object
 * rather than from the image bytes. Property setters update a parameter field and recompute the
 * checksum over bytes 98-159. WriteParameter sends the reload word and the 64-byte parameter block
 * to the device with read-back verification, and RecoverEeprom copies that block from another
 * image.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using CAsoft.IO.Spf;
using LightCore;

namespace LANRONIX.Device.Swr1
{
	[Serializable]
	class AvrEeprom402 : AvrEepromX
	{
		/// <summary>
		/// Pack = 1 fixes every offset: EOL area at 32-47, system area at 64-95 with
		/// SysReloadEnable at 66-67, parameter block at 96-159 with ParamChecksum at 96-97, and
		/// Par00 at 102-109.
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
			/// The EOL bytes 32-47 are kept only as opaque fields; no member here interprets them.
			/// </summary>
			private readonly ushort _eol00;
			private readonly ushort _eol01;
			private readonly byte _eol02;
			private readonly ushort _eol03;
			private readonly ushort _eol04;
			private readonly uint _eol05;
			private readonly byte _eol06;
			private readonly ushort _eol07;
			private readonly ulong _cal00;
			private readonly ulong _cal01;
			private readonly ushort SysCheckByte;
			public ushort SysReloadEnable;
			private readonly uint SysLifetime;
			private readonly uint SysWorktime;
			private readonly ushort SysWorkflow;
			private readonly ushort SysMemLayout;
			private readonly ushort SysCapFlags;
			private readonly byte CountryParCount;
			public readonly byte SysParCount;
			private readonly ulong _sys00;
			private readonly uint _sys01;
			public ushort ParamChecksum;
			public readonly ushort ParamVersion;
			public ushort ParamRestartTime;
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

		private AvrEeprom402.InternalEeprom eeprom;

		/// <summary>
		/// The source of SerialNo, ArticleNo, the EOL marker checked by CheckEeprom, and the
		/// identity compared by Equals and EqualsEol.
		/// </summary>
		private EolData eol;

		private AvrEeprom402()
			: base(DateTime.Now)
		{
			eeprom = new AvrEeprom402.InternalEeprom();
		}

		private AvrEeprom402(InternalEeprom eeprom, EolData eol)
			: base(DateTime.Now)
		{
			this.eeprom = eeprom;
			this.eol = eol;
		}

		private AvrEeprom402(InternalEeprom eeprom, EolData eol, DateTime readTime)
			: base(readTime)
		{
			this.eeprom = eeprom;
			this.eol = eol;
		}

		/// <summary>
		/// Maps raw bytes onto the struct and keeps the given EolData; the read time is set to now.
		/// </summary>
		public AvrEeprom402(byte[] bytes, EolData eol)
			: this(SpfTools.ConvertByteArrayToStruct<InternalEeprom>(bytes), eol)
		{

		}

		#region innere methoden

		/// <summary>
		/// Copies RestartTime, clamped to 255, into byte index 1 of Par00; 300 stores 0xFF and 120
		/// stores 120.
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

		/// <summary>
		/// Copies the struct by value and passes the same eol and read time to the new instance.
		/// </summary>
		public override object Clone()
		{
			return new AvrEeprom402(this.eeprom, this.eol, this.EepromReadTime);
		}

		public override SerialNo SerialNo
		{
			get
			{
				return eol.GetSerialNo();
			}
		}

		public override uint ArticleNo
		{
			get
			{
				return eol.GetArticleNo();
			}
		}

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
		/// ParamPeriodicTimeMax 40000 gives 1 / (40000 / 2000000) = 50; a zero period yields NaN.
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
				// 50 gives 40000; the result is rounded to the nearest integer before the ushort
				// cast.
				ushort periodicTimeMax = (ushort)Math.Round(2000000.0f / value, 0);
				eeprom.ParamPeriodicTimeMax = periodicTimeMax;
				UpdateChecksum();
			}
		}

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
				// Must come before UpdateChecksum, since the changed Par00 byte at 103 is summed.
				FixRestartTime();
				UpdateChecksum();
			}
		}

		public override ushort ReloadEnable
		{
			set
			{
				eeprom.SysReloadEnable = value;
				UpdateChecksum();
			}
		}

		/// <summary>
		/// Unlike the image bytes, the marker is checked on eol; the checksum must equal the sum of
		/// bytes 98-159.
		/// </summary>
		public override bool CheckEeprom()
		{
			// eol ok
			if (eol.Ok != 0x55 && eol.Ok != 0x77)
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
		/// Excludes the checksum's own bytes 96-97; the maximum sum of 62 × 255 = 15810 fits in a
		/// ushort.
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
		/// Compares identity through eol and then bytes 64-67, 78-79 and 96-159; the EOL image
		/// bytes 32-47 are not compared.
		/// </summary>
		public override bool Equals(AvrEepromX ee)
		{
			if (ee.GetType() != GetType())
			{
				return false;
			}

			AvrEeprom402 avrEeprom402 = (AvrEeprom402)ee;

			if (avrEeprom402.eol.GetArticleNo() != eol.GetArticleNo())
			{
				return false;
			}

			if (avrEeprom402.eol.GetSerialNo() != eol.GetSerialNo())
			{
				return false;
			}

			byte[] data1 = ToByteArray();
			byte[] data2 = avrEeprom402.ToByteArray();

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

		public override bool EqualsEol(AvrEepromX ee)
		{
			if (ee.GetType() != GetType())
			{
				return false;
			}

			AvrEeprom402 avrEeprom402 = (AvrEeprom402)ee;

			if (avrEeprom402.eol.GetArticleNo() != eol.GetArticleNo())
			{
				return false;
			}

			if (avrEeprom402.eol.GetSerialNo() != eol.GetSerialNo())
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Replaces each character that is invalid in a file name with an underscore, so a serial
		/// containing '/' or ':' still yields a usable name.
		/// </summary>
		public override void Save(string appPath)
		{
			string serial = SerialNo.ToString();

			foreach (char invalidChar in System.IO.Path.GetInvalidFileNameChars())
			{
				serial = serial.Replace(invalidChar, '_');
			}

			string path = Path.Combine(
				 appPath,
				 "ENS_" +
				 serial +
				 "_" +
				 DateTime.Now.ToUniversalTime().ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) +
				 ".dat"
			);

			SaveAs(path);
		}

		/// <summary>
		/// FixRestartTime and UpdateChecksum run first so the serialized bytes carry the current
		/// restart-time mirror and checksum.
		/// </summary>
		public override void WriteParameter(IContainer container)
		{
			Spf spf = container.Resolve<Spf>();
			Inverter inverter = container.Resolve<Inverter>();

			FixRestartTime();
			UpdateChecksum();

			byte[] bytes = ToByteArray();

			// Pass 0 writes the reload word at 66; passes 1 and 2 write bytes 96-127 and 128-159
			// at addresses 96 and 128.
			for (int i = 0; i < 3; i++)
			{
				int j;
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

						// A mismatched read-back waits 100 ms and retries; the failure on attempt
						// index 4 throws.
						if (!ok)
						{
							Thread.Sleep(100);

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
						// Reselect and login recover and retry, each using one attempt; NoAnswer
						// waits and throws at attempt index 4; any other code aborts.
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
		/// Ignores other types; otherwise copies bytes 96-159, including the checksum, then the
		/// reload word, which lies outside that range. The eol reference is kept.
		/// </summary>
		public override void RecoverEeprom(AvrEepromX ee)
		{
			AvrEeprom402 recoverEeeprom = ee as AvrEeprom402;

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
			this.eeprom.SysReloadEnable = recoverEeeprom.eeprom.SysReloadEnable;
		}

		#endregion
	}
}

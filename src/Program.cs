#region Using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using LightCore;
using LightCore.Lifecycle;

using Moq;

using CAsoft.IO.Spf;

using LANRONIX.Device;
using LANRONIX.Device.Contracts;
using LANRONIX.Resources;
using LANRONIX.Tools;
using LANRONIX.UI.Dialogs;
using LANRONIX.Wizard;

using LANRONIX.Device.Swr2;

#endregion

namespace LANRONIX
{
	internal static class Program
	{
		#region #fields private

		private static IContainer _container;

		#endregion

		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.DoEvents();
			Application.ApplicationExit += ApplicationApplicationExit;

#if WPF
			App.EnsureApplicationResources();
#endif

			Settings settings = Settings.Load();
			settings.Save();

			CultureInfo cultureInfo;
			try
			{
				// Unknown or malformed names throw CultureNotFoundException, and a null name
				// throws ArgumentNullException. Both derive from ArgumentException, so both fall
				// back to en-GB.
				cultureInfo = new CultureInfo(settings.Language);
			}
			catch (ArgumentException)
			{
				cultureInfo = new CultureInfo("en-GB");

			}

			ApplyCulture(cultureInfo);

			ContainerBuilder builder = new ContainerBuilder();
			// Every registration is a singleton, so the Settings resolved on exit is the same
			// instance registered here, and each mock object is created once and shared.
			builder.DefaultControlledBy<SingletonLifecycle>();
			builder.Register(settings);

			// Wizard
			builder.Register<WizardLogic>();

			// IoC container
			bool demoContainerBuilt = BuildDemoContainer(builder);

			if (!demoContainerBuilt)
				return;

			// Cancelling the language dialog ends the program without showing the main form.
			using (LanguageForm frmLanguage = new LanguageForm(_container))
			{
				if (frmLanguage.ShowDialog() == DialogResult.Cancel)
				{
					return;
				}
			}

			MainForm = new MainForm(_container);
			Application.Run(MainForm);
		}

		/// <summary>
		/// The UI language: the thread's cultures and those of the resources.
		/// </summary>
		internal static void ApplyCulture(CultureInfo cultureInfo)
		{
			// Threads
			Thread.CurrentThread.CurrentCulture = cultureInfo;
			Thread.CurrentThread.CurrentUICulture = cultureInfo;

			// Resources
			GipParameterizationControlLocalization.Culture = cultureInfo;
			GipSelfTestControlLocalization.Culture = cultureInfo;
			GipSelfTestMeasureLocalization.Culture = cultureInfo;
			GipSelfTestReportLocalization.Culture = cultureInfo;
			GipTargetLocalization.Culture = cultureInfo;
			Localization.Culture = cultureInfo;
			PowerControlChangeReportLocalization.Culture = cultureInfo;
			PowerControlReadReportLocalization.Culture = cultureInfo;
		}

		public static string AppDataPath
		{
			get
			{
				// Accessing this property creates the folder if it is missing, including any
				// missing parent folders.
				string path = Path.Combine(NativeMethods.GetSpecialFolder(NativeMethods.SpecialFolders.CommonDocuments), Application.CompanyName, Application.ProductName);
										
				// check if folder exists
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}
				return path;
			}
		}

		public static MainForm MainForm { get; private set; }

		/// <summary>
		/// Nested DLL exceptions and inner exceptions are written first, recursively, so the log
		/// shows the innermost cause before its wrapper. A null exception logs an empty Exception,
		/// and a null folder means the temp path.
		/// </summary>
		internal static void WriteErrorLog(Exception ex, String folder = null)
		{
			if (ex == null)
				ex = new Exception();

			if (folder == null)
				folder = Path.GetTempPath();

			if (ex is SpfCommunicationException)
			{
				foreach (SpfDllException dllEx in (ex as SpfCommunicationException).SpfDllExceptions)
				{
					WriteErrorLog(dllEx, folder);
				}
			}

			if (ex.InnerException != null)
			{
				WriteErrorLog(ex.InnerException, folder);
			}

			ExceptionInformation info = new ExceptionInformation(ex);

			try
			{
				string logFile = Path.Combine(folder, Application.ProductName + ".log");
				// The file is opened in append mode, so entries accumulate across runs.
				using (StreamWriter stream = new StreamWriter(logFile, true, Encoding.UTF8))
				{
					stream.WriteLine(String.Format(CultureInfo.InvariantCulture, "[{0:yyyy-MM-dd HH:mm:ss.fff}] {1}", DateTime.Now, ex.Message));
					stream.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0}", info));
					stream.WriteLine("");
					stream.Flush();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Resolves the singleton Settings, so changes made during the session are saved on exit.
		/// </summary>
		private static void ApplicationApplicationExit(object sender, EventArgs e)
		{
			Settings settings = _container.Resolve<Settings>();
			settings.Save();
		}

		#region #methods private

		internal static IContainer GetContainer()
		{
			return _container;
		}

		internal static bool BuildDemoContainer(ContainerBuilder builder)
		{
			// One Random instance is shared by the trip time and measurement simulations.
			Random rnd = new Random();

			// SPF
			var mockSpf = new Mock<Spf>();


			builder.Register<Spf>(c => mockSpf.Object);

			Mock<Inverter> mockInverter = null;
			Mock<Mmi> mockMmi = null;

			// Strict mocks throw on any member without a setup. Every call the tool makes on these
			// features needs a matching setup below.
			Mock<IPowerControlFeature> mockPowerControlFeature = new Mock<IPowerControlFeature>(MockBehavior.Strict);
			Mock<IFixedReactivePowerControlFeature> mockFixedReactivePowerControlFeature = new Mock<IFixedReactivePowerControlFeature>(MockBehavior.Strict);
			Mock<IGridInterfaceProtectionFeature> mockGridInterfaceProtectionFeature = new Mock<IGridInterfaceProtectionFeature>(MockBehavior.Strict);
			Mock<IGridInterfaceProtectionSelfTestFeature> mockGridInterfaceProtectionSelfTestFeature = new Mock<IGridInterfaceProtectionSelfTestFeature>(MockBehavior.Strict);

			// These lambdas capture the mock variables while they are still null. They run only
			// when the container resolves the type, which must happen after the mocks are assigned
			// below; resolving Inverter or Mmi before that would dereference null.
			builder.Register<Inverter>(c => mockInverter.Object);
			builder.Register<Mmi>(c => mockMmi.Object);
			builder.Register<IPowerControlFeature>(c => mockPowerControlFeature.Object);
			builder.Register<IFixedReactivePowerControlFeature>(c => mockFixedReactivePowerControlFeature.Object);
			builder.Register<IGridInterfaceProtectionFeature>(c => mockGridInterfaceProtectionFeature.Object);
			builder.Register<IGridInterfaceProtectionSelfTestFeature>(c => mockGridInterfaceProtectionSelfTestFeature.Object);

			// The container is built before the Inverter and Mmi mocks exist because both mocks
			// take it as a constructor argument. The registrations above reach them through their
			// closures.
			_container = builder.Build();

			// Inverter
			mockInverter = new Mock<Inverter>(MockBehavior.Strict, _container);
			mockInverter.Setup(e => e.Init(It.IsAny<int>(), It.IsAny<byte>()));
			mockInverter.Setup(e => e.Init(It.IsAny<string>(), It.IsAny<byte>()));
			mockInverter.Setup(e => e.Login(It.IsAny<SpfController>())).Returns(true);
			mockInverter.Setup(e => e.Logout(It.IsAny<SpfController>()));
			mockInverter.SetupGet(e => e.Generation).Returns(InverterGeneration.StringInverterSecondGeneration);
			// These specific setups are declared after the It.IsAny one, so Moq matches them
			// first. They return true just like the general one.
			mockInverter.Setup(e => e.Login(SpfController.Kb)).Returns(true);
			mockInverter.Setup(e => e.Login(SpfController.Strg)).Returns(true);
			mockInverter.Setup(e => e.Login(SpfController.Ens)).Returns(true);

			// Mmi
			mockMmi = new Mock<Mmi>(MockBehavior.Strict, _container);
			mockMmi.Setup(e => e.DisableEvuConfiguration());
			mockMmi.Setup(e => e.EnableEvuConfiguration());
			mockMmi.Setup(e => e.DisableDisplayStatus());
			mockMmi.Setup(e => e.EnableDisplayStatus());
			mockMmi.Setup(e => e.CheckSaveLogin()).Returns(true);
			mockMmi.Setup(e => e.ReadInverterGeneration()).Returns(InverterGeneration.StringInverterSecondGeneration);


			mockMmi.Setup(e => e.ReadAnalogInputFunction()).Returns(52);
			mockMmi.Setup(e => e.ReadName()).Returns("DEMO");
			mockMmi.Setup(e => e.ReadArticleNo()).Returns(268464742);
			mockMmi.Setup(e => e.ReadArticleNoText()).Returns("10007266");
			mockMmi.Setup(e => e.ReadInverterProperties()).Returns(new InverterProperties("PIKO 12", 1));
            mockMmi.Setup(e => e.ReadSerialNo()).Returns(new SerialNoNew(Encoding.ASCII.GetBytes("90342JFE1000B" + "\0")));

			Mmi.EvuConfiguration mmiEvuConfig = Mmi.EvuConfiguration.GetBlank();

			// The configuration starts blank and the last written value is the one read back.
			mockMmi.Setup(e => e.WriteEvuConfiguration(It.IsAny<Mmi.EvuConfiguration>())).Callback<Mmi.EvuConfiguration>(c => mmiEvuConfig = c);
			mockMmi.Setup(e => e.ReadEvuConfiguration()).Returns(() => mmiEvuConfig);

			// PowerControl
			mockPowerControlFeature.Setup(e => e.ReadFunctionFlags()).Returns(LsrFunctionFlags.LowVoltageDirective | LsrFunctionFlags.EnablePf);
			mockPowerControlFeature.Setup(e => e.ReadLsrApiVersion()).Returns(LsrVersion.Version10);
			mockPowerControlFeature.Setup(e => e.ReadPowerId()).Returns(12000);
			mockPowerControlFeature.Setup(e => e.ReadNominalMaxAcApparentPower()).Returns(12000.0);

			// PowerControl - Power
			double maxAcActivePower = mockPowerControlFeature.Object.ReadNominalMaxAcApparentPower();

			// A lambda is used so each read returns the latest written value. Returns(maxAcActivePower)
			// would freeze the initial 12000.
			mockPowerControlFeature.Setup(e => e.ReadMaxAcActivePower()).Returns(() => maxAcActivePower);
			mockPowerControlFeature.Setup(e => e.WriteMaxAcActivePower(It.IsAny<double>())).Callback<double>(pwr =>
				{
					double nomPwr = mockPowerControlFeature.Object.ReadNominalMaxAcApparentPower();

					// The value is rounded to whole watts and capped at nominal power. For
					// example, 12500.6 rounds to 12501 and is capped to 12000, while 8000.4
					// becomes 8000.
					maxAcActivePower = Math.Round(pwr, 0);

					// Power must be smaller than maximum power
					if (maxAcActivePower > nomPwr)
						maxAcActivePower = nomPwr;
				});

			// The range is computed once from the initial 12000 W, giving 0 and 12000. The out
			// values are fixed at setup, so later writes of the maximum power do not change the
			// range.
			double minPower = 0.0 * maxAcActivePower;
			double maxPower = 1.0 * maxAcActivePower;

			mockPowerControlFeature.Setup(e => e.ReadMaxAcActivePowerRange(out minPower, out maxPower));

			// PowerControl - PowerReduction
			ExternalPowerReductionTimeConfiguration externalPowerReductionTime = new ExternalPowerReductionTimeConfiguration
					{
						Time = 40.0f,
						IsPt1OrGradientSupported = true,
						IsLowPrioritySupported = true
					};

			mockPowerControlFeature.Setup(e => e.ReadExternalPowerReductionTime()).Returns(() => externalPowerReductionTime);
			mockPowerControlFeature.Setup(e => e.WriteExternalPowerReductionTime(It.IsAny<ExternalPowerReductionTimeConfiguration>())).Callback<ExternalPowerReductionTimeConfiguration>(t => externalPowerReductionTime = t);

			// PowerControl - PowerOverFrequency
			PowerOverFrequencyConfiguration pfConfig = new PowerOverFrequencyConfiguration
					{
						FrequencyLowerLimit = 49.9,
						FrequencyUpperLimit = 50.1,
						FrequencyRampStart = 50.3,
						FrequencyRampEnd = 51.5,
						PfCheckTime = 300,
						PfDelayTime = 0.0,
						PfDelayTimeSupported = true,

						IncreaseStatic = 0.02f,
						IncreaseStartFrequency = 49.5f,
						UseBatteryOnFrequencyIncrease = false,
						PfIncreaseSupported = true,

						ReferencePowerLower = 1,
						ReferencePowerUpper = 1
					};

			// Over-frequency reduction starts enabled and the increase starts disabled.
			// EnablePowerOverFrequency overwrites both values together.
			bool pfEnabled = true;
			bool pfIncreaseEnabled = false;

			mockPowerControlFeature.Setup(e => e.ReadPowerOverFrequency()).Returns(() => pfConfig);
			mockPowerControlFeature.Setup(e => e.WritePowerOverFrequency(It.IsAny<PowerOverFrequencyConfiguration>())).Callback<PowerOverFrequencyConfiguration>(pf => pfConfig = pf);
			mockPowerControlFeature.Setup(e => e.IsPowerOverFrequencyReductionEnabled()).Returns(() => pfEnabled);
			mockPowerControlFeature.Setup(e => e.IsPowerOverFrequencyIncreaseEnabled()).Returns(() => pfIncreaseEnabled);
			mockPowerControlFeature.Setup(e => e.EnablePowerOverFrequency(It.IsAny<bool>(), It.IsAny<bool>())).Callback<bool, bool>((enable, enableIncrease) =>
				{
					pfEnabled = enable;
					pfIncreaseEnabled = enableIncrease;
				});

			// PowerControl - PowerOverVoltage
			PowerOverVoltageConfiguration povConfig = new PowerOverVoltageConfiguration
					{
						ReductionStartVoltage = 1.1f,
						ReductionEndVoltage = 1.2f,
						ReductionOffVoltage = 1.09f,
						WaitTimeOnVoltageReturn = 300,
						SettlingTime = 3,
						SettlingTimeSupported = true,
						HoldPowerOnVoltageDecrease = false,
						UseRampOnVoltageReturn = true,
						ReferencePower = 1
					};

			bool puEnabled = true;

			mockPowerControlFeature.Setup(e => e.ReadPowerOverVoltage()).Returns(() => povConfig);
			mockPowerControlFeature.Setup(e => e.WritePowerOverVoltage(It.IsAny<PowerOverVoltageConfiguration>())).Callback<PowerOverVoltageConfiguration>(pu => povConfig = pu);
			mockPowerControlFeature.Setup(e => e.IsPowerOverVoltageEnabled()).Returns(() => puEnabled);
			mockPowerControlFeature.Setup(e => e.EnablePowerOverVoltage(It.IsAny<bool>())).Callback<bool>(enable => puEnabled = enable);

			// PowerControl - StartUpRamp
			StartUpRampConfiguration surConfig = new StartUpRampConfiguration
					{
						OnEveryStart = true,
						OnlyAfterGridError = true,
						RampTime = 300
					};

			mockPowerControlFeature.Setup(e => e.ReadStartUpRamp()).Returns(() => surConfig);
			mockPowerControlFeature.Setup(e => e.WriteStartUpRamp(It.IsAny<StartUpRampConfiguration>())).Callback<StartUpRampConfiguration>(sur => surConfig = sur);

			// PowerControl - LvrtHvrt
			LvrtHvrtConfiguration lvrtHvrtConfig = new LvrtHvrtConfiguration()
			{
				RampTime = 15,
				AddReactivePowerBeforeFaultToKfactorCharacteristic = true,
				FillUpWithActiveCurrent = true,
				VoltageRefIsNominalVoltage = false,
				EnableHvrt = false,
				EnableLvrt = false,
				KFactorLvrt = 10,
				KFactorHvrt = 10,
				EntryThresholdLvrt = 50,
				ExitThresholdLvrt = 50,
				EntryThresholdHvrt = 150,
				ExitThresholdHvrt = 150
			};

			mockPowerControlFeature.Setup(e => e.ReadLvrtHvrt()).Returns(() => lvrtHvrtConfig);
			mockPowerControlFeature.Setup(e => e.WriteLvrtHvrt(It.IsAny<LvrtHvrtConfiguration>())).Callback<LvrtHvrtConfiguration>(lvrtHvrt => lvrtHvrtConfig = lvrtHvrt);
			mockPowerControlFeature.Setup(e => e.IsLvrtHvrtSupported()).Returns(true);

			// PowerControl - RoCoF
			RoCoFConfiguration roCoFConfig = new RoCoFConfiguration
			{
				EnableRoCoF = false,
				LimitValueDfDt_Hzs = 2.0f,
				MediationTime_s = 0.5f,
				ShutterReleaseDelay_s = 0.5f
			};

			mockPowerControlFeature.Setup(e => e.ReadRoCoF()).Returns(() => roCoFConfig);
			mockPowerControlFeature.Setup(e => e.WriteRoCoF(It.IsAny<RoCoFConfiguration>())).Callback<RoCoFConfiguration>(roCoF => roCoFConfig = roCoF);
			mockPowerControlFeature.Setup(e => e.IsRoCoFSupported()).Returns(true);
			
			// FixedReactivePower
			mockFixedReactivePowerControlFeature.Setup(e => e.ReadMaxDeltaCosPhiForCosPhi()).Returns(0.2);
			mockFixedReactivePowerControlFeature.Setup(e => e.ReadMaxDeltaCosPhiForQ()).Returns(0.8);

			mockFixedReactivePowerControlFeature.Setup(e => e.IsFourPointCosPhiPCharacteristicSupported()).Returns(true);
			mockFixedReactivePowerControlFeature.Setup(e => e.IsMinCosPhiForQuSupported()).Returns(true);
			mockFixedReactivePowerControlFeature.Setup(e => e.IsDelayReactionTimeForQuSupported()).Returns(true);
			mockFixedReactivePowerControlFeature.Setup(e => e.IsLockInOutVoltageOrPowerSupported()).Returns(true);
			mockFixedReactivePowerControlFeature.Setup(e => e.IsQuForTorD4Supported()).Returns(true);
			mockFixedReactivePowerControlFeature.Setup(e => e.IsDeadbandForQuSupported()).Returns(true);
			mockFixedReactivePowerControlFeature.Setup(e => e.IsSettlingTimeForCosPhiPCharacteristicSupported()).Returns(true);
			mockFixedReactivePowerControlFeature.Setup(e => e.IsSettlingTimeForExtReactivePowerControlSupported()).Returns(true);
			mockFixedReactivePowerControlFeature.Setup(e => e.ReadDefaultMinCosPhiForQu()).Returns(0.9);

			mockFixedReactivePowerControlFeature.Setup(e => e.IsQNormalForQuSupported()).Returns(true);
			mockFixedReactivePowerControlFeature.Setup(e => e.IsKFactorForQuSupported()).Returns(true);
			mockFixedReactivePowerControlFeature.Setup(e => e.IsReactivePowerQpCharacteristicSupported()).Returns(true);

			mockFixedReactivePowerControlFeature.Setup(e => e.ReadAvailableReactivePowerFeatures()).Returns(ReactivePowerFeatures.Available);

			double settlingTimeExtRcp = 0.0;

			mockFixedReactivePowerControlFeature.Setup(e => e.WriteSettlingTimeForExtReactivePowerControl(It.IsAny<double>())).Callback<double>(st => settlingTimeExtRcp = st);
			mockFixedReactivePowerControlFeature.Setup(e => e.ReadSettlingTimeForExtReactivePowerControl()).Returns(() => settlingTimeExtRcp);

			mockFixedReactivePowerControlFeature.Setup(e => e.IsExternalControlFallbackStrategySupported()).Returns(true);

			TimeSpan fallbackTimeout = TimeSpan.FromMinutes(1.0);
			mockFixedReactivePowerControlFeature.Setup(e => e.WriteReactivePowerFallbackTimeout(It.IsAny<TimeSpan>())).Callback<TimeSpan>(timeout => fallbackTimeout = timeout);
			mockFixedReactivePowerControlFeature.Setup(e => e.ReadReactivePowerFallbackTimeout()).Returns(() => fallbackTimeout);

			ReactivePowerStrategySelection fallbackSelection = ReactivePowerStrategySelection.UseFallback;
			mockFixedReactivePowerControlFeature.Setup(e => e.WriteReactivePowerFallbackSelection(It.IsAny<ReactivePowerStrategySelection>())).Callback<ReactivePowerStrategySelection>(selection => fallbackSelection = selection);
			mockFixedReactivePowerControlFeature.Setup(e => e.ReadReactivePowerFallbackSelection()).Returns(() => fallbackSelection);

			FixedReactivePower frpcConfigDefault;
			// The fallback characteristic is resolved through the container, so the max delta
			// setup above must already exist. The point edits below rely on CreateTwoPoints
			// returning a cos phi(P) characteristic with two points.
			FixedReactivePower frpcConfigFallback = FixedReactivePowerCosPhiPCharacteristic.CreateTwoPoints(_container.Resolve<IFixedReactivePowerControlFeature>().ReadMaxDeltaCosPhiForCosPhi());

			((FixedReactivePowerCosPhiPCharacteristic) frpcConfigFallback).Points[0].Power = .5;
			((FixedReactivePowerCosPhiPCharacteristic) frpcConfigFallback).Points[0].DeltaCosPhi = 0.0;
			((FixedReactivePowerCosPhiPCharacteristic) frpcConfigFallback).Points[1].Power = 1.0;
			((FixedReactivePowerCosPhiPCharacteristic) frpcConfigFallback).Points[1].DeltaCosPhi = -.05;

			frpcConfigDefault = new FixedReactivePowerQpCharacteristic(_container.Resolve<IFixedReactivePowerControlFeature>().ReadMaxDeltaCosPhiForQ(), new List<PowerQPoint>
				{
					new PowerQPoint {Power = 0.0m, DeltaQ = 0.0m},
					new PowerQPoint {Power = 0.1m, DeltaQ = 0.0m},
					new PowerQPoint {Power = 0.2m, DeltaQ = -0.1m},
					new PowerQPoint {Power = 0.3m, DeltaQ = -0.435m},
					new PowerQPoint {Power = 1.0m, DeltaQ = -0.435m}
				})
			{
				SettlingTime = 3.0
			};

			mockFixedReactivePowerControlFeature.Setup(e => e.WriteReactivePower(It.IsAny<ReactivePowerStrategy>(), It.IsAny<FixedReactivePower>())).Returns(true).Callback<ReactivePowerStrategy, FixedReactivePower>((s, rpc) =>
				{
					switch (s)
					{
						case ReactivePowerStrategy.Default:
							// Stores the result of Clone instead of the passed instance, so the
							// caller and the stored value are separate references.
							frpcConfigDefault = (FixedReactivePower) rpc.Clone();
							break;
						case ReactivePowerStrategy.Fallback:
							frpcConfigFallback = (FixedReactivePower) rpc.Clone();
							break;
						default:
							throw new NotSupportedException();
					}
				});

			mockFixedReactivePowerControlFeature.Setup(e => e.ReadReactivePower(It.IsAny<ReactivePowerStrategy>())).Returns<ReactivePowerStrategy>(s =>
				{
					switch (s)
					{
						case ReactivePowerStrategy.Default:
							return frpcConfigDefault;
						case ReactivePowerStrategy.Fallback:
							return frpcConfigFallback;
						default:
							throw new NotSupportedException();
					}
				});
			// This overload, which takes an LsrMode, always answers "none" for both strategies. It
			// does not reflect anything written through WriteReactivePower.
			mockFixedReactivePowerControlFeature.Setup(e => e.ReadReactivePower(It.IsAny<ReactivePowerStrategy>(), It.IsAny<LsrMode?>())).Returns<ReactivePowerStrategy, LsrMode?>(
				(s, l) =>
					{
						switch (s)
						{
							case ReactivePowerStrategy.Default:
								return new FixedReactivePowerNone();
							case ReactivePowerStrategy.Fallback:
								return new FixedReactivePowerNone();
							default:
								throw new NotSupportedException();
						}
					});

			// IGridInterfaceProtectionFeature
			mockGridInterfaceProtectionFeature.Setup(e => e.IsLocked()).Returns(false);

			bool gipIsConfigurationEnabled = false;

			// VoltageLnMin appears twice, with 195 V over 3 s and 184 V over 0.2 s. The target
			// counts below allow up to 4 entries for it.
			List<GipRawParameter> gipParameters = new List<GipRawParameter>
				{
					new GipRawParameter {Target = GipTarget.VoltageLnMax, Data1 = 264.5f, Data2 = 0.2f},
					new GipRawParameter {Target = GipTarget.VoltageLnMin, Data1 = 195, Data2 = 3},
					new GipRawParameter {Target = GipTarget.VoltageLnMin, Data1 = 184, Data2 = 0.2f},
					new GipRawParameter {Target = GipTarget.FrequencyMin, Data1 = 47.5f, Data2 = 0.2f},
					new GipRawParameter {Target = GipTarget.FrequencyMax, Data1 = 51.5f, Data2 = 0.2f},
					new GipRawParameter {Target = GipTarget.VoltageLn10MinutesMax, Data1 = 253, Data2 = 0},
					new GipRawParameter {Target = GipTarget.PreVoltageLnMax, Data1 = 253, Data2 = 0},
					new GipRawParameter {Target = GipTarget.PreVoltageLnMin, Data1 = 195.5f, Data2 = 0},
					new GipRawParameter {Target = GipTarget.PreFrequencyMax, Data1 = 50.25f, Data2 = 0},
					new GipRawParameter {Target = GipTarget.PreFrequencyMin, Data1 = 49.75f, Data2 = 0},
					new GipRawParameter {Target = GipTarget.PreVoltageLnMaxAlt, Data1 = 245, Data2 = 0},
					new GipRawParameter {Target = GipTarget.PreVoltageLnMinAlt, Data1 = 215, Data2 = 0},
					new GipRawParameter {Target = GipTarget.PreFrequencyMaxAlt, Data1 = 50.05f, Data2 = 0},
					new GipRawParameter {Target = GipTarget.PreFrequencyMinAlt, Data1 = 49.95f, Data2 = 0},
					new GipRawParameter {Target = GipTarget.PreWaitTime, Data1 = 30, Data2 = 0},
					new GipRawParameter {Target = GipTarget.PreWaitTimeGridFailure, Data1 = 300, Data2 = 0}
				};

			mockGridInterfaceProtectionFeature.Setup(e => e.ReadApiInfo()).Returns(new GipApiInfo
				{
					ApiVersion = GipApiVersion.Version4,
					ConfigurationPresetId = 29,
					ModificationCounter = 0,
					ParameterBaseVersion = 0
				});

			mockGridInterfaceProtectionFeature.Setup(e => e.EnableConfiguration(It.IsAny<bool>())).Callback<bool>(enable => gipIsConfigurationEnabled = enable);
			// EnableConfiguration is called through the mock object so its callback updates the
			// flag that IsConfigurationEnabled reads. The flag is set synchronously, so the first
			// poll normally succeeds. Otherwise there are up to 5 polls 500 ms apart before it
			// throws.
			mockGridInterfaceProtectionFeature.Setup(e => e.EnableConfigurationAndWaitForSuccess(It.IsAny<bool>())).Callback<bool>(enable =>
				{
					mockGridInterfaceProtectionFeature.Object.EnableConfiguration(enable);

					// wait for success
					const int writeTries = 5;
					bool success = false;
					for (int i = 0; i < writeTries; i++)
					{
						success = mockGridInterfaceProtectionFeature.Object.IsConfigurationEnabled() == enable;

						if (success)
							break;

						Thread.Sleep(500);
					}

					if (!success)
					{
						// The failure is wrapped the same way as a communication error, so
						// WriteErrorLog also logs the nested DLL exception.
						SpfDllException dllEx = new SpfDllException(SpfResultCode.FormatDataMismatch, "invalid result");
						throw new SpfCommunicationException(dllEx);
					}
				});
			mockGridInterfaceProtectionFeature.Setup(e => e.IsConfigurationEnabled()).Returns(() => gipIsConfigurationEnabled);
			mockGridInterfaceProtectionFeature.Setup(e => e.AddParameter(It.IsAny<GipRawParameter>())).Callback<GipRawParameter>(param => gipParameters.Add(param));
			mockGridInterfaceProtectionFeature.Setup(e => e.ClearParameters()).Callback(() => gipParameters.Clear());
			// The count is cast to byte, so more than 255 parameters would wrap around.
			// ReadParameter throws for any index at or beyond the count.
			mockGridInterfaceProtectionFeature.Setup(e => e.ReadNoOfParameters()).Returns(() => (byte) gipParameters.Count);
			mockGridInterfaceProtectionFeature.Setup(e => e.ReadParameter(It.IsAny<byte>())).Returns<byte>(index => gipParameters[index]);
			// Nominal values are 50 Hz and 230 V, and the self-test measure simulation above
			// depends on them.
			mockGridInterfaceProtectionFeature.Setup(e => e.ReadRanges()).Returns(new GipRanges { FrequencyNominal = 50.0f, FrequencyRangeMax = 51.5f, FrequencyRangeMin = 47.5f, TripTimeMin = 0.05f, VoltageLnNominal = 230, VoltageLnRangeMax = 300, VoltageLnRangeMin = 0});
			mockGridInterfaceProtectionFeature.Setup(e => e.ReadTargetCounts()).Returns(new GipTargetCounts
				{
					FrequencyMax = 4,
					FrequencyMin = 4,
					PreFrequencyMax = 1,
					PreFrequencyMin = 1,
					PreVoltageLnMax = 1,
					PreVoltageLnMin = 1,
					PreFrequencyMaxSecond = 1,
					PreFrequencyMinSecond = 1,
					PreVoltageLnMaxSecond = 1, 
					PreVoltageLnMinSecond = 1,
					PreWaitTime = 1,
					PreWaitTimeGridFailure = 1,
					VoltageLn10MinutesMax = 1,
					VoltageLnMax = 4,
					VoltageLnMin = 4
				});
			mockGridInterfaceProtectionFeature.Setup(e => e.SaveParameters());

			// GridInterfaceProtectionSelfTest
			GipSelfTestState gipSelfTestState = GipSelfTestState.Inactive;

			Dictionary<GipSelfTestTarget, List<GipSelfTestRawParameter>> gipSelfTestParameters = new Dictionary<GipSelfTestTarget, List<GipSelfTestRawParameter>>
				{
					{
						GipSelfTestTarget.FrequencyMax, new List<GipSelfTestRawParameter>
							{
								new GipSelfTestRawParameter {Limit = 51.5f, Time = 0.2f}
							}
					},
					{
						GipSelfTestTarget.FrequencyMin, new List<GipSelfTestRawParameter>
							{
								new GipSelfTestRawParameter {Limit = 47.5f, Time = 0.2f}
							}
					},
					{
						GipSelfTestTarget.VoltageLn10MinutesMax, new List<GipSelfTestRawParameter>
							{
								new GipSelfTestRawParameter {Limit = 253, Time = 0}
							}
					},
					{
						GipSelfTestTarget.VoltageLnMax, new List<GipSelfTestRawParameter>
							{
								new GipSelfTestRawParameter {Limit = 264.5f, Time = 0.2f}
							}
					},
					{
						GipSelfTestTarget.VoltageLnMin, new List<GipSelfTestRawParameter>
							{
								new GipSelfTestRawParameter {Limit = 184, Time = 0.2f},
								new GipSelfTestRawParameter {Limit = 195, Time = 3}
							}
					},
					{
						GipSelfTestTarget.VoltageLlMax, new List<GipSelfTestRawParameter>()
					},
					{
						GipSelfTestTarget.VoltageLlMin, new List<GipSelfTestRawParameter>()
					},
					{
						GipSelfTestTarget.VoltageLl10MinutesMax, new List<GipSelfTestRawParameter>()
					}
				};

			mockGridInterfaceProtectionSelfTestFeature.Setup(e => e.EnableSelfTest(It.IsAny<bool>())).Callback<bool>(enable =>
				{
					// Enabling moves the state to Ready and disabling returns it to Inactive,
					// whatever the previous state was.
					gipSelfTestState = enable ? GipSelfTestState.Ready : GipSelfTestState.Inactive;
				});
			// A target missing from the dictionary makes the lookup throw. The VoltageLl* targets
			// with empty lists report 0 parameters.
			mockGridInterfaceProtectionSelfTestFeature.Setup(e => e.ReadNoOfSelfTestParameters(It.IsAny<GipSelfTestTarget>())).Returns<GipSelfTestTarget>(target => (byte) gipSelfTestParameters[target].Count);
			mockGridInterfaceProtectionSelfTestFeature.Setup(e => e.ReadSelfTestParameter(It.IsAny<GipSelfTestTarget>(), It.IsAny<byte>())).Returns<GipSelfTestTarget, byte>((target, index) => gipSelfTestParameters[target][index]);
			mockGridInterfaceProtectionSelfTestFeature.Setup(e => e.ReadSelfTestParameterTripTime(It.IsAny<GipSelfTestTarget>(), It.IsAny<byte>(), It.IsAny<byte>())).Returns<GipSelfTestTarget, byte, byte>((target, index, phase) =>
				{
					// The simulated trip time is the configured time minus 0.015 s plus a random
					// offset, kept non-negative. For Time 0.2 and a drawn offset of 0.004: |0.2 -
					// 0.015 + 0.004| = 0.189.
					return Math.Abs(gipSelfTestParameters[target][index].Time - .0150f + (float) rnd.NextDouble(-0.01, 0.01));
				});
			mockGridInterfaceProtectionSelfTestFeature.Setup(e => e.ReadSelfTestState()).Returns(() => gipSelfTestState);
			mockGridInterfaceProtectionSelfTestFeature.Setup(e => e.ReadSelfTestValue(It.IsAny<GipSelfTestMeasure>())).Returns<GipSelfTestMeasure>(measure =>
				{
					switch (measure)
					{
						case GipSelfTestMeasure.VoltageL1:
						case GipSelfTestMeasure.VoltageL2:
						case GipSelfTestMeasure.VoltageL3:
							// Voltage measures are simulated as 230 V nominal plus a random
							// offset. For example, an offset of -1.2 gives 228.8. Frequency
							// measures use 50 Hz plus a smaller offset, and any other measure
							// returns NaN.
							return (float) (mockGridInterfaceProtectionFeature.Object.ReadRanges().VoltageLnNominal + rnd.NextDouble(-3.0, 3.0));
						case GipSelfTestMeasure.FrequencyL1:
						case GipSelfTestMeasure.FrequencyL2:
						case GipSelfTestMeasure.FrequencyL3:
							return (float) (mockGridInterfaceProtectionFeature.Object.ReadRanges().FrequencyNominal + rnd.NextDouble(-0.05, 0.05));
					}
					return float.NaN;
				});
			mockGridInterfaceProtectionSelfTestFeature.Setup(e => e.TriggerSelfTestParameterTrip(It.IsAny<GipSelfTestTarget>(), It.IsAny<byte>(), It.IsAny<byte>())).Callback<GipSelfTestTarget, byte, byte>((target, index, phase) =>
				{
					gipSelfTestState = GipSelfTestState.Testing;
				});
			// The timeout and token arguments are not used here. The state goes Testing, then
			// StartUp after 0.5 s, then Ready after another 2.5 s, and the calling thread is
			// blocked for about 3 s in total.
			mockGridInterfaceProtectionSelfTestFeature.Setup(e => e.TriggerSelfTestParameterTripAndWaitForSuccess(It.IsAny<GipSelfTestTarget>(), It.IsAny<byte>(), It.IsAny<byte>(), It.IsAny<float>(), It.IsAny<CancellationToken>())).Callback<GipSelfTestTarget, byte, byte, float, CancellationToken>((target, index, phase, timeOut, token) =>
				{
					mockGridInterfaceProtectionSelfTestFeature.Object.TriggerSelfTestParameterTrip(target, index, phase);
					Thread.Sleep(500);
					gipSelfTestState = GipSelfTestState.StartUp;
					Thread.Sleep(2500);
					gipSelfTestState = GipSelfTestState.Ready;
				});

			return true;
		}
		#endregion
	}
}

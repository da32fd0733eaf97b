/*
 * Drives a step-by-step inverter configuration wizard. WizardLogic owns the ordered list of
 * WizardLogicStep objects, a 1-based cursor into it and one WizardData that all steps share, since
 * each step is built with the container and the logic itself. SetMode and Restart rebuild the tail
 * of the list for the chosen task and for read-only use, and they run on the main form's thread
 * when there is one. Steps raise events when their button states change, and they run their
 * abstract Validate on a worker thread through WizardLogicStepValidateThread; WizardPanel is the
 * empty UserControl base for step views.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using LANRONIX.Tools;
using LANRONIX.Resources;
using LANRONIX.Device;
using LANRONIX.Device.Swr2;
using LANRONIX.Device.Contracts;
using static LANRONIX.Device.Mmi;

using LANRONIX.Wizard.Steps;
using LightCore;

namespace LANRONIX.Wizard
{
	/// <summary>
	/// Shared state for one wizard run, filled by the steps from the device and from user input.
	/// The Allow* getters resolve the Inverter from the container on every read and throw
	/// NotSupportedException for any generation other than StringInverterSecondGeneration.
	/// </summary>
	class WizardData
	{
		private readonly IContainer _container;
		public WizardData(IContainer container)
		{
			_container = container;
		}

		private double _maxAcActivePower;

		public uint PowerId { get; set; }

		public LsrVersion LsrVersion { get; set; }

		public EvuConfiguration MmiEvuConfiguration { get; set; }

		public bool IsFourPointCosPhiPCharacteristicSupported { get; set; }

		public bool IsLockInOutVoltageOrPowerSupported { get; set; }

		public bool IsQuForTorD4Supported { get; set; }

		public bool IsMinCosPhiForQuSupported { get; set; }

		public bool IsPowerOverVoltageSupported { get; set; }

		public bool IsDelayReactionTimeForQuSupported { get; set; }

		public bool IsStartUpRampSupported { get; set; }

		public bool IsDeadbandForQuSupported { get; set; }

		public bool IsSettlingTimeForCosPhiPCharacteristicSupported { get; set; }

		public bool IsSettlingTimeForExtReactivePowerControlSupported { get; set; }

		public bool IsExternalControlFallbackStrategySupported { get; set; }

		public bool AllowFourPointCosPhiPCharacteristic { get { return IsFourPointCosPhiPCharacteristicSupported; } }

		/// <summary>
		/// A PowerId of 4200 or above allows it: 4199 gives false and 4200 gives true.
		/// AllowReactivePowerQuCharacteristic uses the same threshold.
		/// </summary>
		public bool AllowReactivePowerQ
		{
			get
			{
				var inverter = _container.Resolve<Inverter>();
				switch (inverter.Generation)
				{
					case InverterGeneration.StringInverterSecondGeneration:
						return PowerId >= 4200;
				}

				throw new NotSupportedException();
			}
		}

		public bool AllowReactivePowerQuCharacteristic
		{
			get
			{
				var inverter = _container.Resolve<Inverter>();
				switch (inverter.Generation)
				{
					case InverterGeneration.StringInverterSecondGeneration:
						return PowerId >= 4200;
				}

				throw new NotSupportedException();
			}
		}

		public bool IsReactivePowerQpCharacteristicSupported { get; set; }

		public bool AllowReactivePowerQuCharacteristicMaxQConfiguration
		{
			get
			{
				var inverter = _container.Resolve<Inverter>();
				switch (inverter.Generation)
				{
					case InverterGeneration.StringInverterSecondGeneration:
						return AllowReactivePowerQuCharacteristic;
				}

				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Needs both the Q(U) PowerId threshold and the device's min cos phi support flag.
		/// </summary>
		public bool AllowReactivePowerQuCharacteristicMinCosPhiConfiguration
		{
			get
			{
				var inverter = _container.Resolve<Inverter>();
				switch (inverter.Generation)
				{
					case InverterGeneration.StringInverterSecondGeneration:
						return AllowReactivePowerQuCharacteristic && IsMinCosPhiForQuSupported;
				}

				throw new NotSupportedException();
			}
		}

		public bool AllowReactivePowerQuCharacteristicDelayTimeConfiguration
		{
			get
			{
				var inverter = _container.Resolve<Inverter>();
				switch (inverter.Generation)
				{
					case InverterGeneration.StringInverterSecondGeneration:
						return AllowReactivePowerQuCharacteristic;
				}

				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Unlike the other Q(U) options, this ignores PowerId and follows only the support flag.
		/// </summary>
		public bool AllowReactivePowerQuCharacteristicDelayReactionTimeConfiguration
		{
			get
			{
				var inverter = _container.Resolve<Inverter>();
				switch (inverter.Generation)
				{
					case InverterGeneration.StringInverterSecondGeneration:
						return IsDelayReactionTimeForQuSupported;
				}

				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Depends only on whether the configuration object is present. Reset assigns a new
		/// instance, so after Reset this is true on a second-generation inverter until something
		/// sets the property to null.
		/// </summary>
		public bool AllowPowerOverFrequency
		{
			get
			{
				var inverter = _container.Resolve<Inverter>();
				switch (inverter.Generation)
				{
					case InverterGeneration.StringInverterSecondGeneration:
						return PowerOverFrequencyConfiguration != null;
				}

				throw new NotSupportedException();
			}
		}

		public double DefaultMinCosPhiForQu { get; set; }

		public double NominalMaxAcApparentPower { get; set; }

		public double MaxAcActivePowerRangeMin { get; set; }

		public double MaxAcActivePowerRangeMax { get; set; }

		public ExternalPowerReductionTimeConfiguration ExternalPowerReductionTime { get; set; }

		public bool IsExternalPowerReductionTimeSupported { get; set; }

		public double MaxAcActivePower
		{
			get { return _maxAcActivePower; }
			set { _maxAcActivePower = value; }
		}

		public double MaxDeltaCosPhiForCosPhi { get; set; }

		public double MaxDeltaCosPhiForQ { get; set; }

		public ReactivePowerFeatures AvailableReactivePowerFeatures { get; set; }

		public PowerOverFrequencyConfiguration PowerOverFrequencyConfiguration { get; set; }

		public bool PowerOverFrequencyReductionEnabled { get; set; }
		public bool PowerOverFrequencyIncreaseEnabled { get; set; }

		public PowerOverVoltageConfiguration PowerOverVoltageConfiguration { get; set; }

		public bool PowerOverVoltageEnabled { get; set; }

		public StartUpRampConfiguration StartUpRampConfiguration { get; set; }

		public FixedReactivePower FixedReactivePower { get; set; }

		public List<FixedReactivePower> FixedReactivePowerDefault { get; set; }

		public List<FixedReactivePower> FixedReactivePowerFallbackDefault { get; set; }

		public GipApiInfo GipApiInfo { get; set; }

		public GipRanges GipRanges { get; set; }

		public GipTargetCounts GipTargetCounts { get; set; }

		public List<GipParameter> GipParameters { get; set; }

		/// <summary>
		/// These are public fields, not properties. Reset replaces both lists with new empty ones,
		/// so references taken earlier keep the old contents.
		/// </summary>
		public List<GipSelfTestMeasureViewModel> GipSelfTestMeasures = new List<GipSelfTestMeasureViewModel>();
		public List<GipSelfTestParameterViewModel> GipSelfTestParameters = new List<GipSelfTestParameterViewModel>();

		public SerialNo SerialNo { get; set; }
		public uint ArticleNo { get; set; }
		public string ProductName { get; set; }
		public string ArticleNoText { get; set; }
		public string InverterName { get; set; }

		public UtilityAddress AddressUtility { get; set; }
		public FitterAddress AddressFitter { get; set; }
		public StationAddress AddressStation { get; set; }

		public bool IsLvrtHvrtSupported { get; set; }

		public LvrtHvrtConfiguration LvrtHvrtConfiguration { get; set; }

		public bool IsRoCoFSupported { get; set; }

		public RoCoFConfiguration RoCoFConfiguration { get; set; }

		public double SettlingTimeForExtReactivePowerControl { get; set; }

		public long ConfigurationPresetId { get; set; }

		public bool IsKFactorForQuSupported { get; set; }
		public bool IsQNormalForQuSupported { get; set; }
		public TimeSpan ExternalControlFallbackTimeout { get; set; }
		public ReactivePowerStrategySelection ExternalControlFallbackStrategySelection { get; set; }
		public FixedReactivePower FixedReactivePowerFallback { get; set; }

		/// <summary>
		/// Returns the data to its starting values. It leaves LsrVersion, IsQuForTorD4Supported,
		/// IsMinCosPhiForQuSupported, IsStartUpRampSupported,
		/// IsExternalControlFallbackStrategySupported and the three addresses untouched, which is
		/// why the addresses copied in by WizardLogic survive Restart.
		/// </summary>
		public void Reset()
		{
			PowerId = 0;
			MmiEvuConfiguration = EvuConfiguration.GetDefault();
			IsFourPointCosPhiPCharacteristicSupported = false;
			IsLockInOutVoltageOrPowerSupported = false;
			IsPowerOverVoltageSupported = false;
			IsDelayReactionTimeForQuSupported = false;
			IsDeadbandForQuSupported = false;
			IsKFactorForQuSupported = false;
			IsQNormalForQuSupported = false;
			IsSettlingTimeForCosPhiPCharacteristicSupported = false;
			IsSettlingTimeForExtReactivePowerControlSupported = false;
			DefaultMinCosPhiForQu = 1.0;
			NominalMaxAcApparentPower = 0.0;
			MaxAcActivePowerRangeMin = 0.0;
			MaxAcActivePowerRangeMax = 0.0;
			_maxAcActivePower = 0.0;
			MaxDeltaCosPhiForCosPhi = 0.0;
			MaxDeltaCosPhiForQ = 0.0;
			SettlingTimeForExtReactivePowerControl = 0.0;
			AvailableReactivePowerFeatures = ReactivePowerFeatures.None;
			PowerOverFrequencyConfiguration = new PowerOverFrequencyConfiguration();
			PowerOverFrequencyReductionEnabled = false;
			PowerOverFrequencyIncreaseEnabled = false;
			// The reactive-power choices start as FixedReactivePowerNone instances rather than
			// null.
			FixedReactivePower = new FixedReactivePowerNone();
			FixedReactivePowerDefault = new List<FixedReactivePower>();
			FixedReactivePowerFallbackDefault = new List<FixedReactivePower>();
			StartUpRampConfiguration = new StartUpRampConfiguration();
			GipApiInfo = new GipApiInfo();
			GipRanges = new GipRanges();
			GipTargetCounts = new GipTargetCounts();
			GipParameters = new List<GipParameter>();
			GipSelfTestMeasures = new List<GipSelfTestMeasureViewModel>();
			GipSelfTestParameters = new List<GipSelfTestParameterViewModel>();
			SerialNo = null;
			ArticleNo = 0;
			ProductName = "";
			ArticleNoText = "";
			InverterName = "";
			IsLvrtHvrtSupported = false;
			LvrtHvrtConfiguration = new LvrtHvrtConfiguration();
			IsExternalPowerReductionTimeSupported = false;
			ExternalPowerReductionTime = new ExternalPowerReductionTimeConfiguration { Time = 10f };
			ConfigurationPresetId = -1;
			ExternalControlFallbackTimeout = TimeSpan.Zero;
			ExternalControlFallbackStrategySelection = ReactivePowerStrategySelection.UseDefault;
			FixedReactivePowerFallback = new FixedReactivePowerNone();
			IsReactivePowerQpCharacteristicSupported = false;
			IsRoCoFSupported = false;
			RoCoFConfiguration = new RoCoFConfiguration();
		}
	}

	/// <summary>
	/// Owns the ordered step list. _currentStepNumber is 1-based, and CurrentStep is _steps[_currentStepNumber - 1].
	/// </summary>
	class WizardLogic
	{
		private readonly IContainer _container;
		/// <summary>
		/// Builds the full six-step default list and copies the addresses from the container's
		/// Settings. Because the address types are structs, Data gets copies, and later edits in
		/// Data do not reach Settings.
		/// </summary>
		public WizardLogic(IContainer container)
		{
			_container = container;

			_data = new WizardData(_container);

			_steps = new List<WizardLogicStep>
			{
				new DisclaimerStep(_container, this),
				new ConnectionStep(_container, this),
				new DataStep(_container, this),
				new ReadWriteStep(_container, this),
				new TaskStep(_container, this),
				new LastStep(_container, this)
			};

			// With Modes.None the mode action returns at once, so the six-step list built above
			// stays as it is; only Task is set, on the next line.
			SetMode(Modes.None);
			Task = Tasks.Gip;

			Data.Reset();

			// Get fitter and user data from settings
			var settings = _container.Resolve<Settings>();
			
			Data.AddressFitter = settings.FitterAddress;
			Data.AddressUtility = settings.UtilityAddress;
			Data.AddressStation = settings.StationAddress;
		}

		public bool Recovery { get; set; }
		public enum Modes { None, Task, Gip, GipSelfTest, PowerControl }

		public WizardData Data { get { return _data; } }
		public Tasks Task { get; private set; }
		public bool ReadOnlyMode { get; set; }
		public string AuthenticatedUser { get; set; }
		public string AuthenticatedUserPassword { get; set; }
		public byte AuthenticatedUserLevel { get; set; }

		/// <summary>
		/// Valid only while the cursor is between 1 and the step count; outside that range the list
		/// indexer throws ArgumentOutOfRangeException.
		/// </summary>
		public WizardLogicStep CurrentStep { get { return _steps[_currentStepNumber - 1]; } }

		public enum Tasks { Gip, GipSelfTest, PowerControl }

		private readonly WizardData _data;
		private List<WizardLogicStep> _steps;
		private int _currentStepNumber = 1;

		/// <summary>
		/// Has no lower bound: calling it on step 1 leaves the cursor at 0, where CurrentStep
		/// throws.
		/// </summary>
		public void GotoPrevious()
		{
			_currentStepNumber--;
		}

		/// <summary>
		/// Stops at the last step and reports whether it moved, so false means the cursor was
		/// already on the final entry.
		/// </summary>
		public bool GotoNext()
		{
			if (_currentStepNumber < _steps.Count)
			{
				_currentStepNumber++;
				return true;
			}

			return false;
		}

		public void GotoEnsMode()
		{
			// Jumps to the fifth entry, which in the lists built by the constructor and by
			// SetMode(Modes.Task) is the TaskStep or ReadTaskStep.
			_currentStepNumber = 5;
		}

		public void GotoLast()
		{
			_currentStepNumber = _steps.Count;
		}

		public void Restart()
		{
			// Rebuilds the list as the four fixed steps; the SetMode call below appends the task
			// and last steps, giving six entries again.
			var restart = new Action(() =>
			{
				// delete additional wizard steps
				_steps = new List<WizardLogicStep>
				{
					new DisclaimerStep(_container, this),
					new ConnectionStep(_container, this),
					new DataStep(_container, this),
					new ReadWriteStep(_container, this)
				};

				// Cleared before SetMode so that the appended step is TaskStep rather than
				// ReadTaskStep.
				ReadOnlyMode = false;
				SetMode(Modes.Task);
				Task = Tasks.Gip;
				// SetMode(Modes.Task) has just set the cursor to 4, and this line moves it back to
				// the first step.
				_currentStepNumber = 1;
				Recovery = false;

				// delete all data
				Data.Reset();
			});

			// Invoke runs the action on the form's thread and blocks until it finishes. Called
			// from that thread, it runs the action directly, so the nested SetMode call inside
			// restart does not deadlock.
			if (Program.MainForm != null)
			{
				Program.MainForm.Invoke(restart);
			}
			else
			{
				restart();
			}
		}

		/// <summary>
		/// Rebuilds the steps after the fixed ones for the given mode. Example: Modes.Gip with
		/// ReadOnlyMode false keeps the first five entries and appends GipParameterizationStep,
		/// ProtocolStep and LastStep, giving eight steps with the cursor on 5; with ReadOnlyMode
		/// true it appends ReadProtocolStep and LastStep, giving seven.
		/// </summary>
		public void SetMode(Modes mode)
		{
			var setmode = new Action(() =>
			{
				if (mode == Modes.None)
				{
					return;
				}

				if (mode == Modes.Task)
				{
					// delete additional wizard steps
					if (_steps.Count > 4)
					{
						// Task mode keeps the four fixed steps and drops everything after them,
						// including any earlier task step.
						_steps.RemoveRange(4, _steps.Count - 4);
					}

					// add task step and last/finish step
					_steps.Add(!ReadOnlyMode ? new TaskStep(_container, this) : new ReadTaskStep(_container, this));
					_steps.Add(new LastStep(_container, this));
					Task = Tasks.Gip;
					// Cursor 4 is the ReadWriteStep entry in this list, one step before the task
					// step just appended.
					_currentStepNumber = 4;

					return;
				}

				// delete additional wizard steps
				if (_steps.Count > 5)
				{
					// Every other mode keeps five entries, the fixed four plus the task step
					// chosen earlier. If the list is shorter, nothing is removed and the new steps
					// follow whatever is there.
					_steps.RemoveRange(5, _steps.Count - 5);
				}

				if (!ReadOnlyMode)
				{
					// GipSelfTest matches no case here. Only the last step is appended, and Task
					// and _currentStepNumber stay as they were.
					switch (mode)
					{
						// Cases: Modes.None, Modes.Task are handled above
						case Modes.Gip:
							Task = Tasks.Gip;
							_steps.Add(new GipParameterizationStep(_container, this));
							_steps.Add(new ProtocolStep(_container, this));
							_currentStepNumber = 5;
							break;

						case Modes.PowerControl:
							Task = Tasks.PowerControl;
							_steps.Add(new PowerControlStep(_container, this));
							_steps.Add(new ProtocolStep(_container, this));
							_currentStepNumber = 5;
							break;
					}
				}
				else
				{
					// In read-only use, Gip and PowerControl get only a ReadProtocolStep, while
					// GipSelfTest also gets a GipSelfTestStep before it.
					switch (mode)
					{
						case Modes.Gip:
							Task = Tasks.Gip;
							_steps.Add(new ReadProtocolStep(_container, this));
							_currentStepNumber = 5;
							break;

						case Modes.GipSelfTest:
							Task = Tasks.GipSelfTest;
							_steps.Add(new GipSelfTestStep(_container, this));
							_steps.Add(new ReadProtocolStep(_container, this));
							_currentStepNumber = 5;
							break;

						case Modes.PowerControl:
							Task = Tasks.PowerControl;
							_steps.Add(new ReadProtocolStep(_container, this));
							_currentStepNumber = 5;
							break;
					}
				}

				// We have to add the finish step
				_steps.Add(new LastStep(_container, this));
			});

			if (Program.MainForm != null)
			{
				// The caller blocks until the list is rebuilt, so a read of CurrentStep right
				// after SetMode already sees the new cursor.
				Program.MainForm.Invoke(setmode);
			}
			else
			{
				setmode();
			}
		}
	}

	/// <summary>
	/// Runs Validate on a worker thread. The callback is always invoked on that thread, with false
	/// if Validate throws; the exception is logged and ends there, not the program.
	/// </summary>
	class WizardLogicStepValidateThread
	{
		private readonly Action<bool> _callback;
		private readonly WizardLogicStep _step;

		public WizardLogicStepValidateThread(WizardLogicStep step, Action<bool> callback)
		{
			_step = step;
			_callback = callback;
		}

		public void ThreadProc()
		{
			var validated = false;
			try
			{
				validated = _step.Validate();
			}
			catch (Exception ex)
			{
				Program.WriteErrorLog(ex);
			}
			finally
			{
				if (_callback != null)
				{
					// Because the callback runs on the worker thread, it has to marshal any work
					// on controls to the UI thread itself.
					_callback(validated);
				}
			}
		}
	}

	/// <summary>
	/// Base for each wizard step. The Next, Previous and Cancel state lives here, and each change
	/// is announced through an event for the view. AllowPrevious and AllowCancel start true, and
	/// AllowNext starts false.
	/// </summary>
	abstract class WizardLogicStep : ValidatableViewModelBase
	{
		public event EventHandler TitleNextChanged;
		public event EventHandler AllowNextChanged;
		public event EventHandler AllowPreviousChanged;
		public event EventHandler AllowCancelChanged;
		public event EventHandler Enter;
		public event EventHandler Leave;

		private bool _allowNext;

		protected readonly IContainer _container;

		protected WizardLogicStep(IContainer container, WizardLogic logic)
		{
			_container = container;
			WizardLogic = logic;
		}

		protected WizardLogic WizardLogic { get; private set; }

		protected void OnTitleNextChanged()
		{
			var handler = TitleNextChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		protected void OnAllowNextChanged()
		{
			var handler = AllowNextChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		protected void OnAllowPreviousChanged()
		{
			var handler = AllowPreviousChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		protected void OnAllowCancelChanged()
		{
			var handler = AllowCancelChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		#region Fields, Properties

		public WizardPanel Panel { get; protected set; }

		public bool AllowNext
		{
			get { return _allowNext; }
			protected set
			{
				// Raises the event on every assignment, even when the value does not change.
				_allowNext = value;
				OnAllowNextChanged();
			}
		}

		private bool _allowPrevious = true;
		public bool AllowPrevious
		{
			get { return _allowPrevious; }
			protected set
			{
				_allowPrevious = value;
				OnAllowPreviousChanged();
			}
		}

		private bool _allowCancel = true;
		public bool AllowCancel
		{
			get { return _allowCancel; }
			protected set
			{
				_allowCancel = value;
				OnAllowCancelChanged();
			}
		}

		/// <summary>
		/// The localized label is read when the step is constructed, so the initial caption is
		/// fixed per step instance until TitleNext is set.
		/// </summary>
		private string _titleNext = Localization.WizardLogicStepButtonNext;
		public string TitleNext
		{
			get { return _titleNext; }
			protected set
			{
				_titleNext = value;
				OnTitleNextChanged();
			}
		}
		#endregion

		public abstract bool Validate();

		/// <summary>
		/// Each call starts a new background thread, so the process can exit while validation runs,
		/// and two calls can validate at the same time. The thread copies the caller's culture
		/// settings so that Validate formats and localizes as the calling thread would.
		/// </summary>
		public void ValidateAsync(Action<bool> callback)
		{
			var validateThread = new WizardLogicStepValidateThread(this, callback);
			var thread = new Thread(validateThread.ThreadProc)
			{
				Name = "Validate-Thread [" + GetType().Name + "]",
				IsBackground = true,
				CurrentCulture = Thread.CurrentThread.CurrentCulture,
				CurrentUICulture = Thread.CurrentThread.CurrentUICulture
			};

			thread.Start();
		}

		/// <summary>
		/// Raises TitleNextChanged as well as Enter so the view refreshes the Next caption on
		/// entry; an override that skips the base call loses both.
		/// </summary>
		public virtual void OnEnter()
		{
			var handler = Enter;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}

			OnTitleNextChanged();
		}

		/// <summary>
		/// Not virtual, unlike OnEnter, so its only extension point is the Leave event.
		/// </summary>
		public void OnLeave()
		{
			var handler = Leave;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}

	// ReSharper disable InconsistentNaming
	class WizardPanel : UserControl
	// ReSharper restore InconsistentNaming
	{
		private System.ComponentModel.Container components = null;

		protected WizardPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the designer's component container before the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets only the panel's name and its 616 by 446 pixel size; no child controls are added
		/// here.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// WizardPanel
			// 
			this.Name = "WizardPanel";
			this.Size = new System.Drawing.Size(616, 446);
			this.ResumeLayout(false);

		}
	}
}

using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LANRONIX.Device;
using LANRONIX.Device.Contracts;
using LANRONIX.Tools;
using LANRONIX.UI.Controls;
using LANRONIX.UI.Dialogs;
using LANRONIX.Wizard;
using LANRONIX.Wizard.Steps;
using LightCore;
using Moq;
using Xunit;

namespace LANRONIX.Tests
{
	public class PowerControlTests
	{
		private static T F<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

		private static void Ok(Form dialog)
		{
			Assert.True(F<Button>(dialog, "buttonOk").Enabled);
			dialog.GetType().GetMethod("ButtonOkClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
		}

		private static PowerControlStep Enter(WizardLogic wizard)
		{
			Demo.ToTask(wizard, false);
			((TaskStep)wizard.CurrentStep).Mode = WizardLogic.Modes.PowerControl;
			Demo.Next(wizard);
			return Assert.IsType<PowerControlStep>(wizard.CurrentStep);
		}

		/// <summary>Validate, answered Yes, writes the device and leads on to the protocol.</summary>
		private static void Write(WizardLogic wizard)
		{
			Demo.Next(wizard);
			Assert.Single(Demo.Answered);
			Assert.IsType<ProtocolStep>(wizard.CurrentStep);
		}

		/// <summary>
		/// The active-power limit (EEG share of the installed power), P(f) and the fixed reactive
		/// power picked in PowerControlFixedReferenceValueForm (1 cos φ, 2 Q, 3 Q(U)).
		/// </summary>
		[Theory]
		[InlineData(1)]
		[InlineData(2)]
		[InlineData(3)]
		public void WritesLimitPfAndFixedReactivePower(int source)
		{
			Demo.Run((container, wizard) =>
				{
					var step = Enter(wizard);

					using (var active = new PowerControlActiveForm(step, (decimal)step.ActivePowerLimit, false, false, 0m, true, true, .5m, 16000m))
						step.ActivePowerLimit = (double)active.Power;

					using (var pf = new PowerControlOverFrequencyForm { PowerOverFrequencyConfiguration = step.PowerOverFrequencyConfiguration, PowerOverFrequencyEnabled = step.PowerOverFrequencyReductionEnabled, PowerOverFrequencyIncreaseEnabled = step.PowerOverFrequencyIncreaseEnabled })
					{
						// Ticking an enable box reloads every field from the configuration, so it comes first.
						pf.PowerOverFrequencyIncreaseEnabled = true;
						F<ImmediateNumericUpDown>(pf, "numericUpDownStartFrequency").Value = 50.5m;
						Ok(pf);
						step.PowerOverFrequencyConfiguration = pf.PowerOverFrequencyConfiguration;
						step.PowerOverFrequencyIncreaseEnabled = pf.PowerOverFrequencyIncreaseEnabled;
					}

					using (var dialog = new PowerControlFixedReferenceValueForm(container)
						{
							MaxDeltaCosPhiForCosPhi = step.MaxDeltaCosPhiForCosPhi,
							MaxDeltaCosPhiForQ = step.MaxDeltaCosPhiForQ,
							ReferencePowerForReactivePower = (decimal)step.NominalMaxAcApparentPower,
							VoltageMinForQuCei021 = step.VoltageMinForQuCei021,
							VoltageMaxForQuCei021 = step.VoltageMaxForQuCei021,
							ReactivePower = step.FixedReactivePower,
							ReactivePowerDefault = step.FixedReactivePowerDefault
						})
					{
						F<ComboBox>(dialog, "comboBoxSource").SelectedIndex = source;
						if (source == 1) F<PowerControlFixedCosPhiControl>(dialog, "powerControlFixedCosPhiControl").DeltaCosPhi = -.05;
						if (source == 2) F<PowerControlFixedQControl>(dialog, "powerControlFixedQControl").ReactivePower = -.25m;
						if (source == 3) F<PowerControlFixedQUCharacteristicControl>(dialog, "powerControlFixedQUCharacteristicCei021Control").Voltage1 = .92;
						Ok(dialog);
						Assert.Equal(DialogResult.OK, dialog.DialogResult);
						step.FixedReactivePower = dialog.ReactivePower;
					}

					Write(wizard);

					var power = container.Resolve<IPowerControlFeature>();
					Assert.Equal(8000, power.ReadMaxAcActivePower());
					Assert.Equal(8000, wizard.Data.MaxAcActivePower);
					Assert.Equal(50.5, power.ReadPowerOverFrequency().FrequencyRampStart);
					Assert.True(power.IsPowerOverFrequencyIncreaseEnabled());
					Assert.Equal(50.5, wizard.Data.PowerOverFrequencyConfiguration.FrequencyRampStart);
					Assert.True(wizard.Data.PowerOverFrequencyIncreaseEnabled);

					var written = container.Resolve<IFixedReactivePowerControlFeature>().ReadReactivePower(ReactivePowerStrategy.Default);
					foreach (var value in new[] { written, wizard.Data.FixedReactivePower })
					{
						if (source == 1) Assert.Equal(-.05, Assert.IsType<FixedReactivePowerCosPhi>(value).DeltaCosPhi);
						if (source == 2) Assert.Equal(-.25, Assert.IsType<FixedReactivePowerQ>(value).Q, 3);
						if (source == 3) Assert.Equal(.92, Assert.IsType<FixedReactivePowerQuCharacteristic>(value).Voltage1);
					}
				}, DialogResult.Yes);
		}

		/// <summary>The settings of the dialogs that issue 9 adds, written and read back.</summary>
		[Fact]
		public void WritesTheOtherSettings()
		{
			Demo.Run((container, wizard) =>
				{
					var step = Enter(wizard);

					using (var evu = new PowerControlOnlineReferenceValueForm(step.AllowReactivePowerQ) { MaxDeltaCosPhiForCosPhi = (decimal)step.MaxDeltaCosPhiForCosPhi, EvuConfiguration = step.MmiEvuConfiguration })
					{
						F<CheckBox>(evu, "checkBoxEnable").Checked = true;
						var entry = F<PowerControlOnlineReferenceValueEntryControl[]>(evu, "_entries")[4];
						entry.ActivePower = .5;
						entry.ReactivePowerEnable = true;
						entry.ReactivePower = new ReactivePowerConfiguration(ReactivePowerMode.FixedDeltaCosPhi, -.1);
						Ok(evu);
						step.MmiEvuConfiguration = evu.EvuConfiguration;
					}

					using (var pu = new PowerControlOverVoltageForm { PowerOverVoltageConfiguration = step.PowerOverVoltageConfiguration, PowerOverVoltageEnabled = step.PowerOverVoltageEnabled })
					{
						F<ImmediateNumericUpDown>(pu, "numericUpDownEndVoltage").Value = 115m;
						Ok(pu);
						step.PowerOverVoltageConfiguration = pu.PowerOverVoltageConfiguration;
					}

					step.StartUpRampConfiguration.RampTime = 120f;
					step.StartUpRampConfiguration.OnEveryStart = false;

					using (var settling = new SettlingTimeForExtReactivePowerControlForm { SettlingTime = 5m, ExternalPowerReductionTimeConfiguration = step.ExternalPowerReductionTime, ZeroFeedInEnabled = step.ZeroFeedInEnabled })
					{
						settling.AllowZeroFeedIn = step.IsExternalPowerReductionTimeSupported && step.IsExternalPowerReductionTimeSupportedChangeAllowed;
						Assert.True(settling.AllowZeroFeedIn);
						F<RadioButton>(settling, "radioButtonPt1").Checked = true;
						F<SettlingTimePt1Control>(settling, "settlingTimePt1Control").Pt1Time = 10f;
						settling.ZeroFeedInEnabled = true;
						Ok(settling);
						step.SettlingTimeForExtReactivePowerControl = (float)settling.SettlingTime;
						step.ZeroFeedInEnabled = settling.ZeroFeedInEnabled;
					}

					step.FixedReactivePowerFallback = new FixedReactivePowerCosPhi { DeltaCosPhi = .03 };
					using (var fallback = new PowerControlFallbackTimeoutStrategyForm { Timeout = 30m, Strategy = ReactivePowerStrategySelection.HoldLast })
					{
						step.ExternalControlFallbackTimeout = TimeSpan.FromSeconds((double)fallback.Timeout);
						step.ExternalControlFallbackStrategySelection = fallback.Strategy;
					}

					using (var lvrt = new PowerControlLvrtHvrtForm { LsrVersion = step.LsrVersion, LvrtHvrtConfiguration = step.LvrtHvrtConfiguration })
					{
						F<CheckBox>(lvrt, "checkBoxEnableLvrt").Checked = true;
						F<NumericUpDown>(lvrt, "numericUpDownKFactorLvrt").Value = 2m;
						Ok(lvrt);
						step.LvrtHvrtConfiguration = lvrt.LvrtHvrtConfiguration;
					}

					using (var rocof = new PowerControlRoCoFForm { RoCoFConfiguration = step.RoCoFConfiguration })
					{
						F<CheckBox>(rocof, "checkBoxEnable").Checked = true;
						F<NumericUpDown>(rocof, "numericUpDownLimit").Value = 1.5m;
						Ok(rocof);
						step.RoCoFConfiguration = rocof.RoCoFConfiguration;
					}

					Write(wizard);

					var evuRead = container.Resolve<Mmi>().ReadEvuConfiguration();
					Assert.Same(evuRead, wizard.Data.MmiEvuConfiguration);
					Assert.False(evuRead.IsBlank);
					Assert.Equal(.5, ((Mmi.EvuCommandPowerReduction)evuRead[4].Command1).P);
					Assert.Equal(-.1, Assert.IsType<Mmi.EvuCommandFixedCosPhi>(evuRead[4].Command2).DeltaCosPhi, 3);
					Assert.Equal(0.0, ((Mmi.EvuCommandPowerReduction)evuRead[1].Command1).P);
					Mock.Get(container.Resolve<Mmi>()).Verify(m => m.EnableEvuConfiguration());

					var power = container.Resolve<IPowerControlFeature>();
					Mock.Get(power).Verify(p => p.WritePowerOverVoltage(It.Is<PowerOverVoltageConfiguration>(c => c.ReductionEndVoltage == 1.15f)));
					Assert.Equal(1.15f, wizard.Data.PowerOverVoltageConfiguration.ReductionEndVoltage);
					Assert.Equal(120f, power.ReadStartUpRamp().RampTime);
					Assert.False(wizard.Data.StartUpRampConfiguration.OnEveryStart);

					var reduction = power.ReadExternalPowerReductionTime();
					Assert.Same(reduction, wizard.Data.ExternalPowerReductionTime);
					Assert.Equal(ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.Pt1, reduction.Mode);
					Assert.Equal(10f, reduction.Pt1Time);
					Assert.True(reduction.Time < 1f, "zero feed-in is written as a time below 1 s");

					var reactive = container.Resolve<IFixedReactivePowerControlFeature>();
					Assert.Equal(5.0, reactive.ReadSettlingTimeForExtReactivePowerControl());
					Assert.Equal(5.0, wizard.Data.SettlingTimeForExtReactivePowerControl);
					Assert.Equal(.03, Assert.IsType<FixedReactivePowerCosPhi>(reactive.ReadReactivePower(ReactivePowerStrategy.Fallback)).DeltaCosPhi);
					Assert.IsType<FixedReactivePowerCosPhi>(wizard.Data.FixedReactivePowerFallback);
					Assert.Equal(TimeSpan.FromSeconds(30), reactive.ReadReactivePowerFallbackTimeout());
					Assert.Equal(ReactivePowerStrategySelection.HoldLast, wizard.Data.ExternalControlFallbackStrategySelection);

					Assert.True(power.ReadLvrtHvrt().EnableLvrt);
					Assert.Equal(2f, wizard.Data.LvrtHvrtConfiguration.KFactorLvrt);
					Assert.True(power.ReadRoCoF().EnableRoCoF);
					Assert.Equal(1.5f, wizard.Data.RoCoFConfiguration.LimitValueDfDt_Hzs);
				}, DialogResult.Yes);
		}

		/// <summary>A value out of range keeps OK off.</summary>
		[Fact]
		public void DialogsKeepOkOffOnInvalidInput()
		{
			Demo.Run((container, wizard) =>
				{
					var step = Enter(wizard);

					using (var active = new PowerControlActiveForm(step, 12000m, false, false, 0m, true, false, .7m, 0m))
					{
						F<ImmediateNumericUpDown>(active, "numericUpDownPower").Value = 12001m;
						Assert.False(F<Button>(active, "buttonOk").Enabled);
					}

					using (var pf = new PowerControlOverFrequencyForm { PowerOverFrequencyConfiguration = step.PowerOverFrequencyConfiguration })
					{
						// The start frequency may not lie below the upper limit of the restart range.
						F<ImmediateNumericUpDown>(pf, "numericUpDownFrequencyUpper").Value = 50.4m;
						Assert.False(F<Button>(pf, "buttonOk").Enabled);
					}

					using (var pu = new PowerControlOverVoltageForm { PowerOverVoltageConfiguration = step.PowerOverVoltageConfiguration })
					{
						F<ImmediateNumericUpDown>(pu, "numericUpDownEndVoltage").Value = 105m;
						Assert.False(F<Button>(pu, "buttonOk").Enabled);
					}

					using (var fixedValue = new PowerControlFixedReferenceValueForm(container) { MaxDeltaCosPhiForCosPhi = step.MaxDeltaCosPhiForCosPhi, ReactivePower = new FixedReactivePowerCosPhi() })
					{
						// cos φ 0.7 lies below 1 - 0.2.
						F<ImmediateNumericUpDown>(F<PowerControlFixedCosPhiControl>(fixedValue, "powerControlFixedCosPhiControl"), "numericUpDownCosPhi").Value = .7m;
						Assert.False(F<Button>(fixedValue, "buttonOk").Enabled);
					}
				});
		}

		[Fact]
		public void CharacteristicRules()
		{
			var cosPhiP = FixedReactivePowerCosPhiPCharacteristic.CreateFourPoints(.1);
			// Inner points may not pass their neighbours; the last keeps 0.01 above its predecessor.
			cosPhiP.Points[2].Power = .6;
			cosPhiP.Points[1].Power = .8;
			Assert.Equal(.6, cosPhiP.Points[1].Power);
			cosPhiP.Points[3].Power = .2;
			Assert.Equal(.61, cosPhiP.Points[3].Power, 6);
			// cos φ stays within 1 - max Δ, and points at the same power share it.
			cosPhiP.Points[2].CosPhi = .5;
			Assert.Equal(.9, cosPhiP.Points[2].CosPhi);
			Assert.Equal(.9, cosPhiP.Points[1].CosPhi);
			cosPhiP.IsLockInOutVoltageEnabled = true;
			Assert.Equal(new[] { 1.05, .95 }, new[] { cosPhiP.LockInVoltage, cosPhiP.LockOutVoltage });
			cosPhiP.LockOutVoltage = double.NaN;
			Assert.False(cosPhiP.IsLockInOutVoltageEnabled);

			var qp = new FixedReactivePowerQpCharacteristic(.2, new[] { 0m, .5m, .5m, 1m }.Select(p => new PowerQPoint { Power = p }));
			Assert.Equal(3, qp.Points.Count);
			qp.Points[1].Power = 1m;
			Assert.Equal(.99m, qp.Points[1].Power);
			qp.Points[1].Q = 1m;
			Assert.Equal(.6m, qp.Points[1].Q);
			while (qp.AddPointCommand.CanExecute(null)) qp.AddPointCommand.Execute(null);
			Assert.Equal(10, qp.Points.Count);
			Assert.Equal(1m, qp.Points.Last().Power);
			Assert.True(qp.Points.Zip(qp.Points.Skip(1), (a, b) => a.Power < b.Power).All(x => x));
			while (qp.RemovePointCommand.CanExecute(qp.Points[0])) qp.RemovePointCommand.Execute(qp.Points[0]);
			Assert.Equal(2, qp.Points.Count);
			qp.IsLockInOutPowerEnabled = true;
			Assert.Equal(new[] { .2, .05 }, new[] { qp.LockInPower, qp.LockOutPower });
			qp.IsLockInOutPowerEnabled = false;
			Assert.True(double.IsNaN(qp.LockInPower));
		}

		[Fact]
		public void QuControlConversions()
		{
			using (var control = new PowerControlFixedQUCharacteristicControl { MaxDeltaCosPhi = .1, VoltageMin = .8, VoltageMax = 1.2 })
			{
				// Percent in the spinners, fractions outside: 0.8934 is kept as 89.3 %.
				control.Voltage1 = .8934;
				Assert.Equal(.893, control.Voltage1);
				// Q is capped at sin(acos(0.9)) = 43.59 % of Smax.
				control.ReactivePowerMax = .9;
				Assert.Equal(.4359, control.ReactivePowerMax, 4);
				control.ReactivePowerMin = .2;
				Assert.Equal(0.0, control.ReactivePowerMin);
				control.KFactor = .25;
				Assert.Equal(.25, control.KFactor);
				// The voltages keep their order with at least 1 % between them.
				control.VoltageNormal1 = .85;
				Assert.Equal(.903, control.VoltageNormal1);
				control.Voltage1 = .95;
				Assert.Equal(.893, control.Voltage1);
				// NaN switches lock-in/out off; a value switches it on with 5 % lock-out power.
				control.LockInPower = double.NaN;
				Assert.False(control.UseLockInOut);
				Assert.True(double.IsNaN(control.LockOutPower));
				control.LockInPower = .05;
				Assert.True(control.UseLockInOut);
				Assert.Equal(.1, control.LockInPower);
				Assert.Equal(.05, control.LockOutPower);
				Assert.True(control.Valid);
			}
		}
	}
}

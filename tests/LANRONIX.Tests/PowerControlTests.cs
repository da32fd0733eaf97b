/*
 * Exercises the write-mode power-control step, its dialogs and the editor controls behind them. F
 * reads private fields by reflection, and Ok builds Demo.Run answers that change a dialog and
 * press its OK button, so each answer must match the dialog opened at its position. The first test
 * clicks every panel button, validates with Yes, and checks the mocked features, the Mmi mock and
 * WizardLogic.Data. The others check that invalid input disables OK, then the clamping rules of
 * characteristics and of the Q(U) and Q controls, with no wizard run.
 */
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
		/// <summary>
		/// Finds only non-public instance fields declared on the runtime type; a wrong name ends in
		/// a NullReferenceException and a wrong T in an InvalidCastException.
		/// </summary>
		private static T F<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

		/// <summary>An answer for Demo.Run: changes the shown dialog, then presses its OK button.</summary>
		private static Action<Form> Ok(Action<Form> change) => dialog =>
			{
				change(dialog);
				// The dialog closes through its own OK handler, so the values pass the same checks
				// as a user's input.
				F<Button>(dialog, "buttonOk").PerformClick();
			};

		private static PowerControlStep Enter(WizardLogic wizard)
		{
			Demo.ToTask(wizard, false);
			((TaskStep)wizard.CurrentStep).Mode = WizardLogic.Modes.PowerControl;
			Demo.Next(wizard);
			return Assert.IsType<PowerControlStep>(wizard.CurrentStep);
		}

		/// <summary>
		/// The panel's buttons open the dialogs, each answered by a change and OK; Validate, answered
		/// Yes, writes the device and leads on to the protocol.
		/// </summary>
		[Fact]
		public void DialogsOfThePanelAreWritten()
		{
			Demo.Run((container, wizard) =>
				{
					var step = Enter(wizard);
					// A dynamic limit (NaN) opens the active-power dialog all the same.
					step.ActivePowerLimit = double.NaN;
					var panel = step.Panel;
					// These nine buttons open their dialogs in the order of the nine Ok answers
					// below; with the Yes for the write that makes the ten dialogs counted after
					// Next.
					foreach (var button in new[] { "buttonFixedActivePower", "buttonPf", "buttonFixedReactivePower", "buttonOnlineActiveAndReactivePower", "buttonPu", "buttonStartUpRampTime", "buttonSettlingTimeExtReactivePowerControl", "buttonLvrtHvrt", "btnRoCoF" })
						F<Button>(panel, button).PerformClick();
					Demo.Next(wizard);
					Assert.Equal(10, Demo.Answered.Count);
					Assert.IsType<ProtocolStep>(wizard.CurrentStep);

					var power = container.Resolve<IPowerControlFeature>();
					// 8000 is the 50 % entered in the first dialog of the 16000 installed power.
					Assert.Equal(8000, power.ReadMaxAcActivePower());
					Assert.Equal(8000, wizard.Data.MaxAcActivePower);
					Assert.Equal(50.5, power.ReadPowerOverFrequency().FrequencyRampStart);
					Assert.True(power.IsPowerOverFrequencyIncreaseEnabled());
					Assert.Equal(50.5, wizard.Data.PowerOverFrequencyConfiguration.FrequencyRampStart);
					Assert.True(wizard.Data.PowerOverFrequencyIncreaseEnabled);

					var reactive = container.Resolve<IFixedReactivePowerControlFeature>();
					// Source index 1 with a delta of -0.05 is read back as a
					// FixedReactivePowerCosPhi.
					Assert.Equal(-.05, Assert.IsType<FixedReactivePowerCosPhi>(reactive.ReadReactivePower(ReactivePowerStrategy.Default)).DeltaCosPhi);
					Assert.Equal(-.05, Assert.IsType<FixedReactivePowerCosPhi>(wizard.Data.FixedReactivePower).DeltaCosPhi);

					var evuRead = container.Resolve<Mmi>().ReadEvuConfiguration();
					Assert.Same(evuRead, wizard.Data.MmiEvuConfiguration);
					// Entry 4 of the dialog's _entries ends up as command 4 of the EVU
					// configuration.
					Assert.Equal(.5, ((Mmi.EvuCommandPowerReduction)evuRead[4].ActivePowerCommand).P);
					Assert.Equal(-.1, Assert.IsType<Mmi.EvuCommandFixedCosPhi>(evuRead[4].ReactivePowerCommand).DeltaCosPhi, 3);
					Mock.Get(container.Resolve<Mmi>()).Verify(m => m.EnableEvuConfiguration());

					// The 115 % end voltage entered in the dialog is written as the fraction 1.15.
					Mock.Get(power).Verify(p => p.WritePowerOverVoltage(It.Is<PowerOverVoltageConfiguration>(c => c.ReductionEndVoltage == 1.15f)));
					Assert.Equal(1.15f, wizard.Data.PowerOverVoltageConfiguration.ReductionEndVoltage);
					Assert.Equal(120f, power.ReadStartUpRamp().RampTime);
					Assert.Equal(120f, wizard.Data.StartUpRampConfiguration.RampTime);

					var reduction = power.ReadExternalPowerReductionTime();
					Assert.Same(reduction, wizard.Data.ExternalPowerReductionTime);
					Assert.Equal(ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.Pt1, reduction.Mode);
					Assert.Equal(10f, reduction.Pt1Time);
					Assert.True(reduction.Time < 1f, "zero feed-in is written as a time below 1 s");
					Assert.Equal(5.0, reactive.ReadSettlingTimeForExtReactivePowerControl());
					Assert.Equal(5.0, wizard.Data.SettlingTimeForExtReactivePowerControl);

					Assert.True(power.ReadLvrtHvrt().EnableLvrt);
					Assert.Equal(2f, wizard.Data.LvrtHvrtConfiguration.KFactorLvrt);
					Assert.True(power.ReadRoCoF().EnableRoCoF);
					Assert.Equal(1.5f, wizard.Data.RoCoFConfiguration.LimitValueDfDt_Hzs);
				},
				Ok(d =>
					{
						F<CheckBox>(d, "checkBoxEeg6").Checked = true;
						F<NumericUpDown>(d, "numericUpDownEeg6Percentage").Value = 50m;
						F<NumericUpDown>(d, "numericUpDownEeg6InstalledPower").Value = 16000m;
					}),
				// The start frequency entered stays when an enable box is ticked afterwards.
				Ok(d =>
					{
						F<ImmediateNumericUpDown>(d, "numericUpDownStartFrequency").Value = 50.5m;
						F<CheckBox>(d, "checkBoxIncreaseEnable").Checked = true;
					}),
				Ok(d =>
					{
						F<ComboBox>(d, "comboBoxSource").SelectedIndex = 1;
						F<PowerControlFixedCosPhiControl>(d, "powerControlFixedCosPhiControl").DeltaCosPhi = -.05;
					}),
				Ok(d =>
					{
						F<CheckBox>(d, "checkBoxEnable").Checked = true;
						// Index 4 here matches evuRead[4] checked above.
						var entry = F<PowerControlOnlineReferenceValueEntryControl[]>(d, "_entries")[4];
						entry.ActivePower = .5;
						entry.ReactivePowerEnable = true;
						entry.ReactivePower = new ReactivePowerConfiguration(ReactivePowerMode.FixedDeltaCosPhi, -.1);
					}),
				Ok(d => F<ImmediateNumericUpDown>(d, "numericUpDownEndVoltage").Value = 115m),
				Ok(d => F<NumericUpDown>(d, "numericUpDownRampTime").Value = 120m),
				Ok(d =>
					{
						F<NumericUpDown>(d, "numericUpDownSettlingTime").Value = 5m;
						F<RadioButton>(d, "radioButtonPt1").Checked = true;
						F<SettlingTimePt1Control>(d, "settlingTimePt1Control").Pt1Time = 10f;
						F<CheckBox>(d, "checkBoxZeroFeedIn").Checked = true;
					}),
				Ok(d =>
					{
						F<CheckBox>(d, "checkBoxEnableLvrt").Checked = true;
						F<NumericUpDown>(d, "numericUpDownKFactorLvrt").Value = 2m;
					}),
				Ok(d =>
					{
						F<CheckBox>(d, "checkBoxEnable").Checked = true;
						F<NumericUpDown>(d, "numericUpDownLimit").Value = 1.5m;
					}),
				DialogResult.Yes);
		}

		/// <summary>A value out of range keeps OK off.</summary>
		[Fact]
		public void DialogsKeepOkOffOnInvalidInput()
		{
			Demo.Run((container, wizard) =>
				{
					var step = Enter(wizard);

					// 12001 lies one above the 12000 passed as the form's second argument.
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
						// 105 % is refused, where 115 % was accepted above.
						F<ImmediateNumericUpDown>(pu, "numericUpDownEndVoltage").Value = 105m;
						Assert.False(F<Button>(pu, "buttonOk").Enabled);
					}

					using (var fixedValue = new PowerControlFixedReferenceValueForm(container) { MaxDeltaCosPhiForCosPhi = step.MaxDeltaCosPhiForCosPhi, ReactivePower = new FixedReactivePowerCosPhi() })
					{
						// cos φ 0.7 lies below 1 - 0.2.
						F<ImmediateNumericUpDown>(F<PowerControlFixedCosPhiControl>(fixedValue, "powerControlFixedCosPhiControl"), "numericUpDownCosPhi").Value = .7m;
						Assert.False(F<Button>(fixedValue, "buttonOk").Enabled);
						// Another mode takes the validity of its own editor.
						F<ComboBox>(fixedValue, "comboBoxSource").SelectedIndex = 0;
						Assert.True(F<Button>(fixedValue, "buttonOk").Enabled);
					}
				});
		}

		[Fact]
		public void CharacteristicRules()
		{
			// A maximum Δ of 0.1 sets the cos φ floor at 0.9.
			var cosPhiP = FixedReactivePowerCosPhiPCharacteristic.CreateFourPoints(.1);
			// Inner points may not pass their neighbours; the last keeps 0.01 above its predecessor.
			cosPhiP.Points[2].Power = .6;
			cosPhiP.Points[1].Power = .8;
			// 0.8 would pass point 2 at 0.6, so it stops at 0.6.
			Assert.Equal(.6, cosPhiP.Points[1].Power);
			cosPhiP.Points[3].Power = .2;
			// 0.2 becomes 0.61, point 2's 0.6 plus the 0.01 gap.
			Assert.Equal(.61, cosPhiP.Points[3].Power, 6);
			// cos φ stays within 1 - max Δ, and points at the same power share it.
			cosPhiP.Points[2].CosPhi = .5;
			Assert.Equal(.9, cosPhiP.Points[2].CosPhi);
			// Point 1 now shares point 2's power of 0.6, so it takes the same cos φ.
			Assert.Equal(.9, cosPhiP.Points[1].CosPhi);
			cosPhiP.IsLockInOutVoltageEnabled = true;
			// Switching lock-in/out on fills in 1.05 and 0.95.
			Assert.Equal(new[] { 1.05, .95 }, new[] { cosPhiP.LockInVoltage, cosPhiP.LockOutVoltage });
			cosPhiP.LockOutVoltage = double.NaN;
			Assert.False(cosPhiP.IsLockInOutVoltageEnabled);

			var qp = new FixedReactivePowerQpCharacteristic(.2, new[] { 0m, .5m, .5m, 1m }.Select(p => new PowerQPoint { Power = p }));
			// The duplicate 0.5 is merged, leaving three points.
			Assert.Equal(3, qp.Points.Count);
			qp.Points[1].Power = 1m;
			// The last point stays at 1, so the one before it stops at 0.99.
			Assert.Equal(.99m, qp.Points[1].Power);
			qp.Points[1].Q = 1m;
			// With a maximum Δ of 0.2 the cos φ floor is 0.8, and Q is capped at sin(acos(0.8)) =
			// 0.6.
			Assert.Equal(.6m, qp.Points[1].Q);
			while (qp.AddPointCommand.CanExecute(null)) qp.AddPointCommand.Execute(null);
			// Adding stops at ten points, with the last still at 1 and every power rising.
			Assert.Equal(10, qp.Points.Count);
			Assert.Equal(1m, qp.Points.Last().Power);
			Assert.True(qp.Points.Zip(qp.Points.Skip(1), (a, b) => a.Power < b.Power).All(x => x));
			while (qp.RemovePointCommand.CanExecute(qp.Points[0])) qp.RemovePointCommand.Execute(qp.Points[0]);
			// Removing stops at two points.
			Assert.Equal(2, qp.Points.Count);
			qp.IsLockInOutPowerEnabled = true;
			// Switching lock-in/out power on fills in 0.2 and 0.05; switching it off sets NaN.
			Assert.Equal(new[] { .2, .05 }, new[] { qp.LockInPower, qp.LockOutPower });
			qp.IsLockInOutPowerEnabled = false;
			Assert.True(double.IsNaN(qp.LockInPower));
			// Points crowding 1.0 are lowered down to the first one.
			var crowded = new FixedReactivePowerQpCharacteristic(.2, new[] { .99m, 1m }.Select(p => new PowerQPoint { Power = p }));
			crowded.AddPointCommand.Execute(null);
			// The new point goes at 0.98, 0.01 below the first, so the powers stay in rising
			// order.
			Assert.Equal(new[] { .98m, .99m, 1m }, crowded.Points.Select(p => p.Power));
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
				// 0.85 would fall below Voltage1 at 0.893, so it becomes 0.893 + 0.01 = 0.903.
				Assert.Equal(.903, control.VoltageNormal1);
				control.Voltage1 = .95;
				// Voltage1 may not rise above VoltageNormal1 minus 0.01, so 0.95 stays at 0.893.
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
			using (var q = new PowerControlFixedQControl { NominalApparentPower = 10000m, MaxDeltaCosPhi = .1 })
			{
				// Q is capped at floor(10000 VA x 0.4359) = 4358 VA, whatever its sign, and shown so.
				q.ReactivePower = -.9m;
				Assert.Equal(-.4358m, q.ReactivePower);
				// The spinner shows volt-amperes, not the fraction the property returns.
				Assert.Equal("4358", F<ImmediateNumericUpDown>(q, "numericUpDownReactivePower").Text);
			}
		}
	}
}

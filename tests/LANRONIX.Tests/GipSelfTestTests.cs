/*
 * Runs the read-only GIP self-test task against the demo device. Each test reads the task, opens
 * GipSelfTestStep, and then inspects the measures and per-phase parameters, or starts and aborts
 * or completes a run. Others enter an external value or force read errors through the Moq mock
 * behind IGridInterfaceProtectionSelfTestFeature. A run finishes through continuations posted to
 * the UI thread, so MainFormContext is installed and WaitWhile pumps messages until TestRunning
 * drops. The tests then check parameter states and result times, the wizard buttons, the device's
 * self-test state and the report data of ReadProtocolStep.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LANRONIX.Device.Contracts;
using LANRONIX.Device.Swr2;
using LANRONIX.Tools;
using LANRONIX.Wizard;
using LANRONIX.Wizard.Steps;
using CAsoft.IO.Spf;
using LightCore;
using Moq;
using Xunit;

namespace LANRONIX.Tests
{
	public class GipSelfTestTests
	{
		/// <summary>
		/// Mono's WindowsFormsSynchronizationContext posts through one control made on the first UI
		/// thread of the process, an earlier test's: this one posts to the main form of this run. Set
		/// after the reading, as the working dialog's loop installs Mono's own.
		/// </summary>
		private sealed class MainFormContext : SynchronizationContext
		{
			/// <summary>
			/// Program.MainForm is set by Demo.Run for the duration of the run, so posts land on
			/// this test's UI thread; Send keeps the base behaviour of running the callback on the
			/// calling thread.
			/// </summary>
			public override void Post(SendOrPostCallback d, object state) => Program.MainForm.BeginInvoke(d, state);
		}

		/// <summary>Read-only mode, task GipSelfTest: ReadTaskStep reads, Next opens the self-test step.</summary>
		private static GipSelfTestStep ToSelfTest(WizardLogic wizard, uint powerId = 0)
		{
			Demo.ToTask(wizard, true);
			// Zero keeps the PowerId read from the demo device; 4199 makes the step build for one
			// phase.
			if (powerId != 0)
				wizard.Data.PowerId = powerId;
			((ReadTaskStep) wizard.CurrentStep).Mode = WizardLogic.Modes.GipSelfTest;
			Demo.Next(wizard);
			SynchronizationContext.SetSynchronizationContext(new MainFormContext());
			return Assert.IsType<GipSelfTestStep>(wizard.CurrentStep);
		}

		/// <summary>Pumps the UI thread (the run's continuation is posted to it) until the run ends.</summary>
		private static void WaitWhile(Func<bool> condition, int seconds)
		{
			var sw = Stopwatch.StartNew();
			while (condition())
			{
				// The failed assertion leaves the body, and Demo.Run catches it on the UI thread
				// and rethrows it on the test thread.
				Assert.True(sw.Elapsed < TimeSpan.FromSeconds(seconds), "timed out");
				// DoEvents runs the callbacks that MainFormContext queued with BeginInvoke;
				// without it the run could not end while this thread waits.
				Application.DoEvents();
				Thread.Sleep(50);
			}
		}

		[Theory]
		[InlineData(0u, "VoltageL1 VoltageL2 VoltageL3 FrequencyL1 FrequencyL2 FrequencyL3", 3)]
		[InlineData(4199u, "VoltageL1 FrequencyL1", 1)]
		public void ReadTaskReadsMeasuresAndParametersPerPhase(uint powerId, string measures, int phases)
		{
			Demo.Run((container, wizard) =>
				{
					GipSelfTestStep step = ToSelfTest(wizard, powerId);
					Assert.Equal(measures, string.Join(" ", step.Measures.Select(m => m.Measure)));
					Assert.All(step.Measures, m => Assert.True(float.IsNaN(m.InternalValue) && float.IsNaN(m.ExternalValue)));
					// Six parameters per phase: 18 for three phases, 6 for one.
					Assert.Equal(6 * phases, step.Parameters.Count());
					var lnMin = step.Parameters.Where(p => p.Target == GipSelfTestTarget.VoltageLnMin).ToList();
					// Indices run outermost and phases innermost: with three phases the
					// VoltageLnMin entries read 0/0, 0/1, 0/2, 1/0, 1/1, 1/2.
					Assert.Equal(Enumerable.Range(0, 2 * phases).Select(i => $"{i / phases}/{i % phases}"), lnMin.Select(p => $"{p.Index}/{p.Phase}"));
					// Phase 0 has two VoltageLnMin stages, 184 with at most 0.2 and 195 with at
					// most 3.
					Assert.Equal(new[] { 184f, 195f }, lnMin.Where(p => p.Phase == 0).Select(p => p.Limit));
					Assert.Equal(new[] { 0.2f, 3f }, lnMin.Where(p => p.Phase == 0).Select(p => p.TimeMax));
					Assert.All(step.Parameters, p => Assert.True(p.State == GipSelfTestParameterState.Untested && float.IsNaN(p.ResultTime)));
					Assert.Equal(GipSelfTestState.Inactive, container.Resolve<IGridInterfaceProtectionSelfTestFeature>().ReadSelfTestState());
					Assert.True(step.StartSelfTestCommand.CanExecute(null));
					Assert.False(step.AbortSelfTestCommand.CanExecute(null) || step.ResetSelfTestCommand.CanExecute(null));
				});
		}

		[Fact]
		public void AbortStopsAfterTheRunningParameterAndResetClears()
		{
			Demo.Run((container, wizard) =>
				{
					GipSelfTestStep step = ToSelfTest(wizard);
					step.StartSelfTestCommand.Execute(null);
					Assert.True(step.TestRunning);
					Assert.False(step.AllowNext || step.AllowPrevious || step.AllowCancel || step.StartSelfTestCommand.CanExecute(null) || step.ResetSelfTestCommand.CanExecute(null));
					// Waits until the first parameter leaves Untested, so the abort falls while a
					// run is under way.
					WaitWhile(() => step.Parameters.All(p => p.State == GipSelfTestParameterState.Untested), 10);
					step.AbortSelfTestCommand.Execute(null);
					Assert.False(step.AbortSelfTestCommand.CanExecute(null));
					// The run still completes the parameter it had begun, so only the first one
					// ends Passed.
					WaitWhile(() => step.TestRunning, 15);

					var first = step.Parameters.First();
					Assert.Equal(GipSelfTestTarget.VoltageLnMax, first.Target);
					Assert.Equal(GipSelfTestParameterState.Passed, first.State);
					Assert.InRange(first.ResultTime, 0f, first.TimeMax);
					Assert.All(step.Parameters.Skip(1), p => Assert.True(p.State == GipSelfTestParameterState.Untested && float.IsNaN(p.ResultTime)));
					Assert.True(step.AllowNext && step.AllowPrevious && step.AllowCancel);
					Assert.Equal(GipSelfTestState.Inactive, container.Resolve<IGridInterfaceProtectionSelfTestFeature>().ReadSelfTestState());

					step.ResetSelfTestCommand.Execute(null);
					Assert.True(float.IsNaN(first.ResultTime) && first.State == GipSelfTestParameterState.Untested);
					Assert.False(step.ResetSelfTestCommand.CanExecute(null));
				});
		}

		[Fact]
		public void StartRunsEveryParameterToItsTripTimeAndTheProtocolHoldsThem()
		{
			Demo.Run((container, wizard) =>
				{
					GipSelfTestStep step = ToSelfTest(wizard);
					step.StartSelfTestCommand.Execute(null);
					// Up to 120 s for all 18 parameters of a full three-phase run.
					WaitWhile(() => step.TestRunning, 120);

					// The demo trips 5 to 25 ms before the set time: the 10-minute maximum (set time 0) fails, the rest pass.
					Assert.All(step.Parameters, p =>
						{
							// The 0.03 margin covers the demo's trip 5 to 25 ms away from the set
							// time.
							Assert.InRange(p.ResultTime, 0f, p.Time + 0.03f);
							Assert.Equal(p.Target == GipSelfTestTarget.VoltageLn10MinutesMax ? GipSelfTestParameterState.Failed : GipSelfTestParameterState.Passed, p.State);
						});
					Assert.True(step.StartSelfTestCommand.CanExecute(null));
					Assert.True(step.AllowNext);

					Demo.Next(wizard);
					var protocol = Assert.IsType<ReadProtocolStep>(wizard.CurrentStep);
					var report = protocol.GetGipSelfTestReportData();
					Assert.Equal(18, report.Params.Count);
					// "-*-" marks a parameter without a result; a completed run leaves none.
					Assert.DoesNotContain(report.Params, p => p.ResultTime == "-*-");
					// Three failures, so the 10-minute maximum target occurs three times among the
					// 18.
					Assert.Equal(3, report.Params.Count(p => p.State == GipSelfTestParameterState.Failed.GetFriendlyName()));
				});
		}

		[Fact]
		public void ExternalValueOutsideTheInvertersValueShowsItsDeviation()
		{
			Demo.Run((container, wizard) =>
				{
					GipSelfTestStep step = ToSelfTest(wizard);
					var voltage = step.Measures.First();
					Assert.True(float.IsNaN(voltage.Tolerance));
					// Reading the external value fetches the inverter's own value, 227 to 233 in
					// the demo, without leaving a self-test running.
					step.SetExternalValueCommand.Execute(voltage);
					Assert.InRange(voltage.InternalValue, 227f, 233f);
					Assert.False(step.TestRunning);
					Assert.Equal(GipSelfTestState.Inactive, container.Resolve<IGridInterfaceProtectionSelfTestFeature>().ReadSelfTestState());

					voltage.ExternalValue = voltage.InternalValue;
					// Tolerance is (internal - external) / external: with an internal 230 and an
					// external 200 it gives 0.15.
					Assert.Equal(0f, voltage.Tolerance);
					voltage.ExternalValue = 200f;
					Assert.Equal((voltage.InternalValue - 200f) / 200f, voltage.Tolerance, 5);

					Demo.Next(wizard);
					var report = ((ReadProtocolStep) wizard.CurrentStep).GetGipSelfTestReportData();
					// The report carries the tolerance formatted with P2.
					Assert.Equal(voltage.Tolerance.ToString("P2"), report.Measures[0].Tolerance);

					// A read failing with any exception still ends the run.
					var feature = container.Resolve<IGridInterfaceProtectionSelfTestFeature>();
					Mock.Get(feature).Setup(f => f.ReadSelfTestValue(It.IsAny<GipSelfTestMeasure>())).Throws(new TimeoutException());
					// The exception leaves Execute, yet the step and the device still end in a
					// stopped state.
					Assert.ThrowsAny<Exception>(() => step.SetExternalValueCommand.Execute(voltage));
					Assert.False(step.TestRunning);
					Assert.Equal(GipSelfTestState.Inactive, feature.ReadSelfTestState());
				});
		}

		[Fact]
		public void ReadTaskSwitchesSelfTestOffAfterAReadError()
		{
			Demo.Run((container, wizard) =>
				{
					Demo.ToTask(wizard, true);
					var feature = container.Resolve<IGridInterfaceProtectionSelfTestFeature>();
					// Every parameter read now fails, so ReadTaskStep.Validate returns false; the
					// single OK answers the dialog this failure opens.
					Mock.Get(feature).Setup(f => f.ReadSelfTestParameter(It.IsAny<GipSelfTestTarget>(), It.IsAny<byte>())).Throws(new SpfCommunicationException("no answer"));
					var task = (ReadTaskStep) wizard.CurrentStep;
					task.Mode = WizardLogic.Modes.GipSelfTest;
					Assert.False(task.Validate());
					Assert.Equal(GipSelfTestState.Inactive, feature.ReadSelfTestState());
				}, DialogResult.OK);
		}
	}
}

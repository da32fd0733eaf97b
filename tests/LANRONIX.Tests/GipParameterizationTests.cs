/*
 * Drives the write-mode GIP parameterization step through Demo.Run. Each test walks past the
 * password to that step and edits its working copy of parameters. It then checks AllowNext, the
 * add, remove and reset commands, and what reaches the mocked IGridInterfaceProtectionFeature and
 * WizardLogic.Data. The DialogResult answers given to Demo.Run are used in the order the code
 * opens its dialogs.
 */
using System.Linq;
using System.Windows.Forms;
using LANRONIX.Device.Contracts;
using LANRONIX.Device.Swr2;
using LANRONIX.Wizard;
using LANRONIX.Wizard.Steps;
using CAsoft.IO.Spf;
using LightCore;
using Moq;
using Xunit;

namespace LANRONIX.Tests
{
	public class GipParameterizationTests
	{
		/// <summary>Walks behind the password to the GIP step of write mode.</summary>
		internal static GipParameterizationStep ToGip(WizardLogic wizard)
		{
			Demo.ToTask(wizard, false);
			((TaskStep) wizard.CurrentStep).Mode = WizardLogic.Modes.Gip;
			Demo.Next(wizard);
			return (GipParameterizationStep) wizard.CurrentStep;
		}

		static GipParameterLimitAndTime Single(GipParameterizationStep step, GipTarget target)
		{
			// The cast assumes the target's entry is a GipParameterLimitAndTime, and Single throws
			// when the target is absent or present twice, as after AddParameterCommand adds a
			// second FrequencyMax.
			return (GipParameterLimitAndTime) step.Parameters.Single(p => p.Target == target);
		}

		[Fact]
		public void EditedSetIsWrittenAndReadBack()
		{
			Demo.Run((container, wizard) =>
				{
					var step = ToGip(wizard);
					var fMax = Single(step, GipTarget.FrequencyMax);
					fMax.Limit = 51.2f;
					fMax.Time = 0.5f;
					Assert.True(step.AllowNext);

					// Validating opens the one confirmation captioned "Write parameters"; the Yes
					// given to Demo.Run lets the write go ahead.
					Demo.Next(wizard);

					Assert.IsType<ProtocolStep>(wizard.CurrentStep);
					Assert.Equal(new[] { "Write parameters" }, Demo.Answered);
					var feature = container.Resolve<IGridInterfaceProtectionFeature>();
					Assert.Equal(16, feature.ReadNoOfParameters());
					// The feature holds 16 raw parameters addressed by byte index; the
					// FrequencyMax entry carries the limit in Data1 and the time in Data2.
					GipRawParameter written = Enumerable.Range(0, 16).Select(i => feature.ReadParameter((byte) i)).Single(p => p.Target == GipTarget.FrequencyMax);
					Assert.Equal(51.2f, written.Data1);
					Assert.Equal(0.5f, written.Data2);
					var readBack = (GipParameterLimitAndTime) wizard.Data.GipParameters.Single(p => p.Target == GipTarget.FrequencyMax);
					// After the write, the wizard data holds an object read back from the device,
					// not the edited working copy.
					Assert.NotSame(fMax, readBack);
					Assert.Equal(51.2f, readBack.Limit);
					Assert.Equal(0.5f, readBack.Time);
				}, DialogResult.Yes);
		}

		[Fact]
		public void RangesMinTargetsAndResetGuardTheWorkingCopy()
		{
			Demo.Run((container, wizard) =>
				{
					var step = ToGip(wizard);
					var fMax = Single(step, GipTarget.FrequencyMax);

					// 51.5 passes and 51.6 does not, so 51.5 is the highest FrequencyMax limit; a
					// time of 0.01 is refused as well.
					fMax.Limit = 51.6f;
					Assert.False(step.AllowNext);
					fMax.Limit = 51.5f;
					Assert.True(step.AllowNext);
					fMax.Time = 0.01f;
					Assert.False(step.AllowNext);

					// The only FrequencyMax stays; a second one makes either removable.
					Assert.False(step.RemoveParameterCommand.CanExecute(fMax));
					Assert.True(step.RemoveParameterCommand.CanExecute(step.Parameters.First(p => p.Target == GipTarget.PreWaitTime)));
					step.AddParameterCommand.Execute(GipTarget.FrequencyMax);
					Assert.True(step.RemoveParameterCommand.CanExecute(fMax));
					// The LL pre-voltage Alt targets are limits like their twins.
					step.AddParameterCommand.Execute(GipTarget.PreVoltageLlMaxAlt);
					Assert.IsType<GipParameterLimit>(step.SelectedParameter);

					// Reset brings back 16 parameters with FrequencyMax at 51.5 and 0.2, and opens
					// no dialog.
					step.ResetCommand.Execute(null);
					Assert.True(step.AllowNext);
					Assert.Equal(16, step.Parameters.Count());
					Assert.Equal(51.5f, Single(step, GipTarget.FrequencyMax).Limit);
					Assert.Equal(0.2f, Single(step, GipTarget.FrequencyMax).Time);
					Assert.Empty(Demo.Answered);
				});
		}

		/// <summary>
		/// A failed write switches the configuration off again; an exception of another kind ends
		/// on the validate thread with false.
		/// </summary>
		[Fact]
		public void WriteErrorsSwitchConfigurationOffAndKeepTheStep()
		{
			Demo.Run((container, wizard) =>
				{
					var step = ToGip(wizard);
					var feature = container.Resolve<IGridInterfaceProtectionFeature>();
					// The answers Yes, OK and Yes go to the dialogs in the order they open across
					// both validations below.
					Mock.Get(feature).Setup(f => f.SaveParameters()).Throws(new SpfCommunicationException("no answer"));
					Assert.False(step.Validate());
					Assert.False(feature.IsConfigurationEnabled());

					Mock.Get(feature).Setup(f => f.SaveParameters()).Throws(new System.InvalidOperationException());
					bool? validated = null;
					// ThreadProc runs here on the UI thread and reports through the callback; the
					// InvalidOperationException from the save arrives as false instead of
					// escaping.
					new WizardLogicStepValidateThread(step, result => validated = result).ThreadProc();
					Assert.False(validated);
					Assert.False(feature.IsConfigurationEnabled());
					Assert.IsType<GipParameterizationStep>(wizard.CurrentStep);
				}, DialogResult.Yes, DialogResult.OK, DialogResult.Yes);
		}

		[Theory]
		[InlineData(1, true)]
		[InlineData(4, false)]
		public void Preset29LocksVoltageTargetsBelowLevel4(byte level, bool locked)
		{
			Demo.Run((container, wizard) =>
				{
					Demo.ToTask(wizard, false);
					// Replaces the level 1 cached by Demo.ToTask before the GIP step opens.
					wizard.AuthenticatedUserLevel = level;
					((TaskStep) wizard.CurrentStep).Mode = WizardLogic.Modes.Gip;
					Demo.Next(wizard);
					var step = (GipParameterizationStep) wizard.CurrentStep;

					Assert.Equal(29, wizard.Data.ConfigurationPresetId);
					var voltage = step.Parameters.Where(p => p.Target == GipTarget.VoltageLnMax || p.Target == GipTarget.VoltageLnMin).ToList();
					Assert.Equal(3, voltage.Count);
					// Level 1 locks the three voltage entries and their removal, and drops
					// VoltageLnMax from AvailableTargets; level 4 leaves them all editable.
					Assert.All(voltage, p => Assert.Equal(!locked, p.IsEnabled));
					Assert.All(voltage.Where(p => p.Target == GipTarget.VoltageLnMin), p => Assert.Equal(!locked, step.RemoveParameterCommand.CanExecute(p)));
					Assert.Equal(!locked, step.AvailableTargets.Contains(GipTarget.VoltageLnMax));
					Assert.All(step.Parameters.Except(voltage), p => Assert.True(p.IsEnabled));
				});
		}
	}
}

/*
 * Drives the wizard through the demo harness up to a protocol step, saves the protocol as a PDF
 * into a per-test temporary folder and checks the file name and the text drawn in it. Save
 * snapshots the folder before triggering the private save handler, so it can pick out exactly one
 * new file. The DialogResult values passed to Demo.Run line up, in order, with the dialogs each
 * test triggers. A Cancel on the save dialog is expected to write nothing and to keep the step
 * locked.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using LANRONIX.UI.Panels;
using LANRONIX.Wizard;
using LANRONIX.Wizard.Steps;
using LightCore;
using Xunit;

namespace LANRONIX.Tests
{
	public class ProtocolTests : IDisposable
	{
		/// <summary>
		/// The "N" format gives 32 hex digits with no hyphens, so each test instance gets its own
		/// folder.
		/// </summary>
		readonly string _folder = Path.Combine(Path.GetTempPath(), "protocols-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			// xUnit disposes the class after each test, so every run removes its own PDFs
			// recursively.
			if (Directory.Exists(_folder))
				Directory.Delete(_folder, true);
		}

		/// <summary>Clicks Save on the protocol step's panel; Demo.Run answers the save dialog.</summary>
		void ClickSave(IContainer container, WizardLogic wizard)
		{
			// Points the panel's save location at the temp folder, so files never land in the
			// user's real protocol path.
			container.Resolve<Settings>().ProtocolPath = _folder;
			// The handler is private, so it is invoked by reflection with a null sender.
			typeof(ProtocolPanel).GetMethod("ButtonProtocolSaveClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(wizard.CurrentStep.Panel, new object[] { null, EventArgs.Empty });
		}

		/// <summary>Saves the protocol and returns the name and the Latin-1 text of the file written.</summary>
		string Save(IContainer container, WizardLogic wizard, out string name)
		{
			// Files already present before the click are excluded, which is how a second save with
			// a suffixed name is told apart from the first.
			var before = Directory.Exists(_folder) ? Directory.GetFiles(_folder) : new string[0];
			ClickSave(container, wizard);
			// Single throws if the click wrote no file or more than one.
			string saved = Directory.GetFiles(_folder).Except(before).Single();
			name = Path.GetFileName(saved);
			// Latin-1 maps each byte to exactly one char, so binary PDF content decodes without
			// loss and text operators can be searched.
			return Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(saved));
		}

		static void AssertShows(string pdf, params string[] texts)
		{
			// Each string must appear as a literal PDF show-text operation, "(text) Tj".
			foreach (string text in texts)
				Assert.Contains("(" + text + ") Tj", pdf);
		}

		[Fact]
		public void GipReadProtocolHoldsTheDeviceValues()
		{
			Demo.Run((container, wizard) =>
				{
					Demo.ToTask(wizard, true);
					((ReadTaskStep) wizard.CurrentStep).Mode = WizardLogic.Modes.Gip;
					Demo.Next(wizard);
					Assert.IsType<ReadProtocolStep>(wizard.CurrentStep);

					string name;
					string pdf = Save(container, wizard, out name);
					// The second save of the same serial number gets "_1" appended instead of
					// overwriting this name.
					Assert.Equal("Set_DEMO_90342JFE1000B.pdf", name);
					Assert.StartsWith("%PDF-", pdf);
					AssertShows(pdf, "read from the inverter", "Utility Ltd", "Fitter Ltd", "Station 1", "Serial no.: 90342JFE1000B",
						"Article no.: 10007266", "Frequency max", "51.50Hz", "264.5V", "3.000s", "Connection: waiting time after grid failure", "300.0s");

					Save(container, wizard, out name);
					Assert.Equal("Set_DEMO_90342JFE1000B_1.pdf", name);
					Assert.Equal(new[] { "Save protocol as", "Save protocol as" }, Demo.Answered);
				}, DialogResult.OK, DialogResult.OK);
		}

		[Fact]
		public void PowerControlChangeProtocolHoldsTheFallbackCharacteristic()
		{
			Demo.Run((container, wizard) =>
				{
					Demo.ToTask(wizard, false);
					((TaskStep) wizard.CurrentStep).Mode = WizardLogic.Modes.PowerControl;
					Demo.Next(wizard);
					Demo.Next(wizard);
					var step = (ProtocolStep) wizard.CurrentStep;
					// Before any save the step allows no navigation at all; after it, next and
					// cancel open but previous stays closed.
					Assert.False(step.AllowNext || step.AllowCancel || step.AllowPrevious);

					string name;
					string pdf = Save(container, wizard, out name);
					Assert.True(step.AllowNext && step.AllowCancel);
					Assert.False(step.AllowPrevious);
					AssertShows(pdf, "The following power control settings were written to the inverter.", "Utility Ltd", "Serial no.: 90342JFE1000B", "12000 W", "43.50 %", "50.30 Hz");
					// The demo's fallback (the _Fallback datasets): cos phi(P) from 1.000 at 50 % to 0.950 at 100 %, with its graph.
					AssertShows(pdf, "Fallback values", "50 %", "1.000", "0.950");
					// An embedded image XObject stands for the fallback graph.
					Assert.Contains("/Subtype /Image", pdf);

					// P(f) with only its increase on still has its part: the increase start frequency.
					wizard.Data.PowerOverFrequencyReductionEnabled = false;
					wizard.Data.PowerOverFrequencyIncreaseEnabled = true;
					AssertShows(Save(container, wizard, out name), "49.50 Hz");
				}, DialogResult.Yes, DialogResult.OK, DialogResult.OK);
		}

		[Fact]
		public void GipChangeProtocolFollowsTheWriteAndOnlyASaveOpensNext()
		{
			Demo.Run((container, wizard) =>
				{
					var gip = GipParameterizationTests.ToGip(wizard);
					// Setting 51.2 is expected to print as "51.20Hz", with two decimals.
					gip.Parameters.OfType<Device.Swr2.GipParameterLimitAndTime>().Single(p => p.Target == Device.Swr2.GipTarget.FrequencyMax).Limit = 51.2f;
					Demo.Next(wizard);
					var step = (ProtocolStep) wizard.CurrentStep;
					Assert.IsNotType<ReadProtocolStep>(step);

					// The Cancel answer consumes this save, so the folder stays empty and the step
					// stays locked.
					ClickSave(container, wizard);
					Assert.Empty(Directory.GetFiles(_folder));
					Assert.False(step.AllowNext || step.AllowCancel);

					string name;
					string pdf = Save(container, wizard, out name);
					Assert.True(step.AllowNext && step.AllowCancel);
					AssertShows(pdf, "The following protection settings were written to the inverter.", "Station 1", "Frequency max", "51.20Hz");
				}, DialogResult.Yes, DialogResult.Cancel, DialogResult.OK);
		}
	}
}

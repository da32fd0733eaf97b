/*
 * Exercises the wizard through the demo harness: the step list that each mode and the read-only
 * flag produce, the values read from the demo device, the AllowNext rules of the connection and
 * data steps, language selection, password rejection, cancel and restart, and the persistence of
 * settings and the error log. Private form handlers are reached by reflection, and one test also
 * passes an Action<Form> that fills in the password dialog. SettingsAreSavedAndLoaded and
 * ErrorLogHoldsInnerExceptions call Settings and Program directly, outside Demo.Run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using LANRONIX.Device;
using LANRONIX.Device.Swr2;
using LANRONIX.Resources;
using LANRONIX.Tools;
using LANRONIX.UI.Dialogs;
using LANRONIX.Wizard;
using LANRONIX.Wizard.Steps;
using Xunit;

namespace LANRONIX.Tests
{
	public class WizardTests
	{
		/// <summary>
		/// Records the type name of the current step, then advances with GotoNext until it returns
		/// false, leaving the wizard on the final step.
		/// </summary>
		private static string[] Walk(WizardLogic wizard)
		{
			var steps = new List<string> { wizard.CurrentStep.GetType().Name };
			while (wizard.GotoNext())
				steps.Add(wizard.CurrentStep.GetType().Name);
			return steps.ToArray();
		}

		[Fact]
		public void SetModeBuildsTheStepList()
		{
			Demo.Run((container, wizard) =>
				{
					// Before a mode is chosen, the list ends right after TaskStep.
					const string start = "DisclaimerStep ConnectionStep DataStep ReadWriteStep TaskStep LastStep";
					Assert.Equal(start, string.Join(" ", Walk(wizard)));
					// Each row is read-only flag, mode and the expected walk; for example,
					// read-only PowerControl goes straight from ReadTaskStep to ReadProtocolStep
					// with no step of its own.
					foreach (var row in new[]
						{
							Tuple.Create(false, WizardLogic.Modes.Gip, "TaskStep GipParameterizationStep ProtocolStep LastStep"),
							Tuple.Create(false, WizardLogic.Modes.PowerControl, "TaskStep PowerControlStep ProtocolStep LastStep"),
							Tuple.Create(true, WizardLogic.Modes.Gip, "ReadTaskStep ReadProtocolStep LastStep"),
							Tuple.Create(true, WizardLogic.Modes.GipSelfTest, "ReadTaskStep GipSelfTestStep ReadProtocolStep LastStep"),
							Tuple.Create(true, WizardLogic.Modes.PowerControl, "ReadTaskStep ReadProtocolStep LastStep")
						})
					{
						wizard.ReadOnlyMode = row.Item1;
						// Returning to Task mode is needed because the previous walk left the
						// wizard on LastStep.
						wizard.SetMode(WizardLogic.Modes.Task);
						Assert.IsType<ReadWriteStep>(wizard.CurrentStep);
						// The walk then begins at TaskStep or ReadTaskStep, so SetMode leaves the
						// wizard on the task step with the following steps rebuilt.
						wizard.SetMode(row.Item2);
						Assert.Equal(row.Item3, string.Join(" ", Walk(wizard)));
					}
					// Restart brings back the initial step list regardless of the modes set
					// before.
					wizard.Restart();
					Assert.Equal(start, string.Join(" ", Walk(wizard)));
				});
		}

		[Fact]
		public void ConnectionReadsTheDemoDevice()
		{
			Demo.Run((container, wizard) =>
				{
					Demo.ToTask(wizard, true);
					Assert.IsType<ReadTaskStep>(wizard.CurrentStep);
					Assert.Equal(29, wizard.Data.ConfigurationPresetId);
					Assert.Equal(12000u, wizard.Data.PowerId);
					Assert.Equal("90342JFE1000B", wizard.Data.SerialNo.ToString());
					Assert.Equal(16, wizard.Data.GipParameters.Count);
					// Two VoltageLnMin parameters exist and their limits come back in this order.
					Assert.Equal(new[] { 195f, 184f }, wizard.Data.GipParameters.OfType<GipParameterLimitAndTime>().Where(p => p.Target == GipTarget.VoltageLnMin).Select(p => p.Limit));
					Assert.True(wizard.Data.MmiEvuConfiguration.IsBlank);
					Assert.Equal("localhost", container.Resolve<Settings>().TcpHostName);
				});
		}

		[Fact]
		public void NextFollowsHostNameAndCompanies()
		{
			Demo.Run((container, wizard) =>
				{
					var disclaimer = (DisclaimerStep) wizard.CurrentStep;
					Assert.False(disclaimer.AllowNext);
					disclaimer.Accepted = true;
					Assert.True(disclaimer.AllowNext);

					var connection = new ConnectionStep(container, wizard);
					// Rejected host names: empty, whitespace only, one with a port suffix and one
					// with a slash.
					foreach (var host in new[] { "", "  ", "host:502", "a/b" })
					{
						connection.TcpHostName = host;
						Assert.False(connection.AllowNext, host);
					}
					connection.TcpHostName = "inverter";
					Assert.True(connection.AllowNext);
					connection.Connection = ConnectionType.Serial;
					// Serial port 0 blocks Next; 3 is accepted.
					connection.SerialPort = 0;
					Assert.False(connection.AllowNext);
					connection.SerialPort = 3;
					Assert.True(connection.AllowNext);

					var data = new DataStep(container, wizard);
					data.AddressUtility = new UtilityAddress { Company = "Utility" };
					data.AddressFitter = new FitterAddress { Company = "Fitter" };
					// Utility and fitter companies alone are not enough; the station company is
					// also required.
					Assert.False(data.AllowNext);
					data.AddressStation = new StationAddress { Company = "Station" };
					Assert.True(data.AllowNext);
					Assert.True(data.Validate());
					// Validate writes the station address through to Settings.
					Assert.Equal("Station", container.Resolve<Settings>().StationAddress.Company);
				});
		}

		[Fact]
		public void LanguageChoiceIsAppliedAndStored()
		{
			Demo.Run((container, wizard) =>
				{
					MethodInfo ok = typeof(LanguageForm).GetMethod("ButtonOkClick", BindingFlags.Instance | BindingFlags.NonPublic);
					using (var form = new LanguageForm(container))
					{
						((ComboBox) form.Controls.Find("comboBoxLanguage", true).Single()).SelectedIndex = 1;
						ok.Invoke(form, new object[] { null, EventArgs.Empty });
					}
					// One OK click applies the choice in three places: Settings, the
					// GipTargetLocalization culture and the thread UI culture.
					Assert.Equal("de-DE", container.Resolve<Settings>().Language);
					Assert.Equal("de-DE", GipTargetLocalization.Culture.Name);
					Assert.Equal("de-DE", System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
					// A fresh form preselects the stored language.
					Assert.Equal(1, ((ComboBox) new LanguageForm(container).Controls.Find("comboBoxLanguage", true).Single()).SelectedIndex);
				});
		}

		[Fact]
		public void WrongPasswordKeepsTheWizardOnTheStep()
		{
			// Starts true so the assertion proves the dialog callback really ran and saw a
			// disabled OK button.
			bool shortPasswordTakesOk = true;
			Demo.Run((container, wizard) =>
				{
					wizard.SetMode(WizardLogic.Modes.Task);
					var readWrite = (ReadWriteStep) wizard.CurrentStep;
					readWrite.ReadMode = false;
					// Leaving read mode asks for a password; the wrong password makes Validate
					// fail and keeps the wizard on this step.
					Assert.False(readWrite.Validate());
					Assert.False(shortPasswordTakesOk);
					Assert.Equal(2, Demo.Answered.Count);
					// The second answered dialog carries the global error text.
					Assert.Equal(Localization.GlobalError, Demo.Answered[1]);
					Assert.Empty(wizard.AuthenticatedUser);
					using (var protection = new UserPasswordProtection(""))
						Assert.False(protection.VerifyPassword("ABC12", out _, out _));
				}, (Action<Form>) (form =>
				{
					Control password = form.Controls.Find("textBoxPassword", true).Single();
					password.Text = "ABC12";
					// With five characters the accept button is expected to be disabled.
					shortPasswordTakesOk = ((Button) form.AcceptButton).Enabled;
					// Eight characters enable OK, but the password is still wrong.
					password.Text = "ABCDEFGH";
					form.AcceptButton.PerformClick();
				}), DialogResult.OK);
		}

		[Fact]
		public void CancelJumpsToTheLastStepAndRestartStartsOver()
		{
			Demo.Run((container, wizard) =>
				{
					Demo.ToTask(wizard, true);
					typeof(MainForm).GetMethod("ButtonCancelClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Program.MainForm, new object[] { null, EventArgs.Empty });
					// Cancel from a middle step jumps to LastStep instead of closing the program.
					var last = Assert.IsType<LastStep>(wizard.CurrentStep);
					last.Restart = true;
					// Restart sets the first step, and MainForm moves on from it.
					Demo.Next(wizard);
					Assert.IsType<ConnectionStep>(wizard.CurrentStep);
					// Restarting clears the data read from the device.
					Assert.Null(wizard.Data.SerialNo);
				});
			// Cancel on the disclaimer closes the program there.
			Demo.Run((container, wizard) =>
				{
					typeof(MainForm).GetMethod("ButtonCancelClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Program.MainForm, new object[] { null, EventArgs.Empty });
					Assert.True(Program.MainForm.IsDisposed);
					Assert.IsType<DisclaimerStep>(wizard.CurrentStep);
				});
		}

		[Fact]
		public void SettingsAreSavedAndLoaded()
		{
			// Loaded separately so the stored settings can be restored in finally, since this test
			// writes the real settings.
			Settings original = Settings.Load();
			try
			{
				Settings settings = Settings.Load();
				settings.Language = "de-DE";
				settings.TcpHostName = "inverter";
				settings.FitterAddress = new FitterAddress { Company = "Fitter" };
				settings.Save();
				Settings loaded = Settings.Load();
				Assert.Equal("de-DE", loaded.Language);
				Assert.Equal("inverter", loaded.TcpHostName);
				Assert.Equal("Fitter", loaded.FitterAddress.Company);
				// ProtocolPath must point to an existing directory after loading.
				Assert.True(Directory.Exists(loaded.ProtocolPath));
			}
			finally
			{
				original.Save();
			}
		}

		[Fact]
		public void ErrorLogHoldsInnerExceptions()
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			Program.WriteErrorLog(new InvalidOperationException("outer", new ArgumentException("inner")), folder);
			string log = File.ReadAllText(Path.Combine(folder, "LANRONIX.log"));
			Assert.Contains("outer", log);
			// The inner exception text must occur and must start no later than the outer message.
			Assert.InRange(log.IndexOf("inner", StringComparison.Ordinal), 0, log.IndexOf("outer", StringComparison.Ordinal));
			// Cleanup runs only when every assertion above passes.
			Directory.Delete(folder, true);
		}
	}
}

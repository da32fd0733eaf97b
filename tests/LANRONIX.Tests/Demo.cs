using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using LANRONIX.Wizard;
using LightCore;
using LightCore.Lifecycle;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace LANRONIX.Tests
{
	/// <summary>
	/// Joins the program as Main does (demo container, WizardLogic, MainForm) on a UI thread of
	/// its own, and answers the modal dialogs the code opens, in order.
	/// </summary>
	internal static class Demo
	{
		/// <summary>Captions of the dialogs answered during the last run.</summary>
		public static readonly List<string> Answered = new List<string>();

		/// <summary>An answer is a DialogResult, or an action that answers the dialog itself.</summary>
		public static void Run(Action<IContainer, WizardLogic> body, params object[] answers)
		{
			Exception failure = null;
			var thread = new Thread(() =>
				{
					var pending = new Queue<object>(answers);
					Answered.Clear();
					using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
					{
						timer.Tick += (s, e) =>
							{
								foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
								{
									Answered.Add(form.Text);
									object answer = pending.Count > 0 ? pending.Dequeue() : DialogResult.Cancel;
									// Mono's file dialogs take any close but their own accept button as Cancel.
									if (answer is Action<Form>)
										((Action<Form>)answer)(form);
									else if ((DialogResult)answer == DialogResult.OK && form.GetType().DeclaringType == typeof(CommonDialog))
										form.AcceptButton.PerformClick();
									else
										form.DialogResult = (DialogResult)answer;
								}
							};
						timer.Start();
						try
						{
							var builder = new ContainerBuilder();
							builder.DefaultControlledBy<SingletonLifecycle>();
							builder.Register(new Settings());
							builder.Register<WizardLogic>();
							Program.BuildDemoContainer(builder);
							IContainer container = Program.GetContainer();

							var mainForm = new MainForm(container);
							mainForm.Show();
							typeof(Program).GetProperty("MainForm").SetValue(null, mainForm);
							body(container, container.Resolve<WizardLogic>());
							mainForm.Dispose();
						}
						catch (Exception ex)
						{
							failure = ex;
						}
						finally
						{
							typeof(Program).GetProperty("MainForm").SetValue(null, null);
						}
					}
				});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (failure != null)
				ExceptionDispatchInfo.Capture(failure).Throw();
		}

		/// <summary>Validates the current step and moves MainForm on, as its Next button does.</summary>
		public static void Next(WizardLogic wizard)
		{
			if (!wizard.CurrentStep.Validate())
				throw new InvalidOperationException(wizard.CurrentStep.GetType().Name + " did not validate");
			typeof(MainForm).GetMethod("WizardLogicStepValidated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Program.MainForm, null);
		}

		/// <summary>
		/// Walks from the disclaimer to the task step: reads the demo device, fills the three
		/// companies and, for write mode, starts behind the password with the credentials that
		/// WizardLogic caches after a successful check.
		/// </summary>
		public static void ToTask(WizardLogic wizard, bool readOnly)
		{
			((Wizard.Steps.DisclaimerStep) wizard.CurrentStep).Accepted = true;
			Next(wizard);
			((Wizard.Steps.ConnectionStep) wizard.CurrentStep).TcpHostName = "localhost";
			Next(wizard);
			var data = (Wizard.Steps.DataStep) wizard.CurrentStep;
			// Only the companies: the other fields stay null, as in settings saved without them.
			data.AddressUtility = new UtilityAddress { Company = "Utility Ltd" };
			data.AddressFitter = new FitterAddress { Company = "Fitter Ltd" };
			data.AddressStation = new StationAddress { Company = "Station 1" };
			Next(wizard);
			var readWrite = (Wizard.Steps.ReadWriteStep) wizard.CurrentStep;
			readWrite.ReadMode = readOnly;
			if (!readOnly)
			{
				wizard.AuthenticatedUser = "01/000001";
				wizard.AuthenticatedUserPassword = "cached";
				wizard.AuthenticatedUserLevel = 1;
			}
			Next(wizard);
		}
	}
}

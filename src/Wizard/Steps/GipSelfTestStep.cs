#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
#if WPF
using System.Windows.Input;
using GalaSoft.MvvmLight.CommandWpf;
#else
using GalaSoft.MvvmLight.Command;
#endif
using CAsoft.IO.Spf;
using LightCore;
using LANRONIX.Device.Contracts;
using LANRONIX.Device.Swr2;
using LANRONIX.Resources;
using LANRONIX.Tools;
using LANRONIX.UI.Panels;

namespace LANRONIX.Wizard.Steps
{
	/// <summary>
	/// Wizard step for the grid protection self-test. TestRunning makes the commands exclusive, so
	/// only one device operation runs at a time.
	/// </summary>
	internal class GipSelfTestStep : WizardLogicStep, IDisposable
	{
		private bool _testRunning;
		private CancellationTokenSource _testCancellationTokenSource;

		public GipSelfTestStep(IContainer container, WizardLogic logic) : base(container, logic)
		{
			Panel = new GipSelfTestPanel(this);

		    // Runs on the caller's thread. Self-test mode is enabled only for this single read and
		    // is switched off in finally, where TestRunning is cleared whatever the read threw.
		    // Errors while switching it off are ignored so they cannot replace the outcome of the
		    // read.
		    SetExternalValueCommand = new RelayCommand<GipSelfTestMeasureViewModel>(v => {
	            TestRunning = true;
	            IGridInterfaceProtectionSelfTestFeature device = _container.Resolve<IGridInterfaceProtectionSelfTestFeature>();
                using (new SpfAutoOffline(_container.Resolve<Spf>()))
	            {
	                try
	                {
	                    device.EnableSelfTest(true);
	                    v.InternalValue = device.ReadSelfTestValue(v.Measure);
	                }
	                catch (NotSupportedException ex)
	                {
		                Program.WriteErrorLog(ex);
	                    MessageBoxEx.Show(Program.MainForm, Localization.GipSelfTestFailedNotSupported, Localization.GlobalError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
	                }
	                catch (SpfCommunicationException ex)
	                {
		                Program.WriteErrorLog(ex);
	                    MessageBoxEx.Show(Program.MainForm, Localization.GlobalCommunicationError, Localization.GlobalError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
	                }
	                finally
	                {
	                    try
	                    {
	                        device.EnableSelfTest(false);
	                    }
	                    catch (Exception) {}
	                    TestRunning = false;
	                }
                }
	        }, _ => !TestRunning);

		    StartSelfTestCommand = new RelayCommand(() =>
		    {
			    AllowPrevious = false;
		        AllowNext = false;
		        // Navigation stays blocked for the whole run. Only the continuation restores it.
		        AllowCancel = false;
		        TestRunning = true;

                // A new source for each run means an earlier abort never cancels a later start.
                _testCancellationTokenSource = new CancellationTokenSource();
                var token = _testCancellationTokenSource.Token;

                // Captured on the UI thread so the continuation can set TestRunning and the Allow
                // flags there.
                var uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

                Task.Factory.StartNew(() =>
                {
                    var device = _container.Resolve<IGridInterfaceProtectionSelfTestFeature>();
                    using (new SpfAutoOffline(_container.Resolve<Spf>()))
                    {
                        // make sure test is stopped at beginning -> wait for next test window
                        while (device.ReadSelfTestState() != default(GipSelfTestState))
                        {
                            try
                            {
                                // NotSupportedException is ignored and polling goes on once a
                                // second until the state is default again. Only cancellation ends
                                // the wait early.
                                device.EnableSelfTest(false);
                            }
                            catch (NotSupportedException) {}
                            token.ThrowIfCancellationRequested();
                            Thread.Sleep(1000);
                        }

                        // wait for self protection test window
                        device.EnableSelfTest(true);
                        while (device.ReadSelfTestState() != GipSelfTestState.Ready)
                        {
                            try
                            {
                                // Enabling is repeated on every poll until the device reports
                                // Ready. Without an abort this can wait indefinitely.
                                device.EnableSelfTest(true);
                            }
                            catch (NotSupportedException) {}
                            token.ThrowIfCancellationRequested();
                            Thread.Sleep(1000);
                        }

                        // run tests
                        foreach (var parameter in Parameters.Where(x => x.State != GipSelfTestParameterState.Passed).OrderBy(x => x.Target).ThenBy(x => x.Index).ThenBy(x => x.Phase))
                        {
                            try
                            {
                                // Parameters run in Target, Index, Phase order. Passed ones are
                                // skipped, so a restart after an abort or failure goes on with the
                                // rest.
                                parameter.InProgress();
                                device.TriggerSelfTestParameterTripAndWaitForSuccess(parameter.Target, parameter.Index, parameter.Phase, parameter.TimeMax, token);
                                var tripTime = device.ReadSelfTestParameterTripTime(parameter.Target, parameter.Index, parameter.Phase);
                                var sw = Stopwatch.StartNew();
                                // The device must return to Ready before the next parameter
                                // starts. Polling once a second, the 15-minute limit is noticed
                                // within about a second of running out.
                                while (device.ReadSelfTestState() != GipSelfTestState.Ready)
                                {
                                    token.ThrowIfCancellationRequested();
                                    Thread.Sleep(1000);
                                    if (sw.Elapsed > TimeSpan.FromMinutes(15))
                                    {
                                        throw new TimeoutException();
                                    }
                                }
                                parameter.Completed(tripTime);
                            }
                            catch (TimeoutException)
                            {
                                parameter.Failed();
                                throw;
                            }
                            catch (InvalidOperationException)
                            {
                                parameter.Failed();
                                throw;
                            }
                            catch (OperationCanceledException)
                            {
                                parameter.Reset();
                                throw;
                            }
                            token.ThrowIfCancellationRequested();
                        }

                        // Reached only after every pending parameter has completed.
                        device.EnableSelfTest(false);
                    }
                }, token, TaskCreationOptions.LongRunning, TaskScheduler.Default).ContinueWith(t =>
                {
                    // Runs whatever the outcome, because the worker may have stopped mid-test. It
                    // tries to return the device to the default state and ignores any error.
                    using (new SpfAutoOffline(_container.Resolve<Spf>()))
                    {
                        var device = _container.Resolve<IGridInterfaceProtectionSelfTestFeature>();
                        try
                        {
                            if (device.ReadSelfTestState() != default(GipSelfTestState))
                            {
                                device.EnableSelfTest(false);
                            }
                        }
                        catch (Exception) {}
                    }
                    // Only these two errors are shown to the user. A cancel, timeout or
                    // InvalidOperationException ends the run with only the parameter states
                    // showing it.
                    if (t.IsFaulted)
                    {
                        if (t.Exception?.InnerException is NotSupportedException)
                        {
							Program.WriteErrorLog(t.Exception.InnerException);
							MessageBoxEx.Show(Program.MainForm, Localization.GipSelfTestFailedNotSupported, Localization.GlobalError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        if (t.Exception?.InnerException is SpfCommunicationException)
                        {
							Program.WriteErrorLog(t.Exception.InnerException);
							MessageBoxEx.Show(Program.MainForm, Localization.GlobalCommunicationError, Localization.GlobalError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    TestRunning = false;
                    AllowPrevious = true;
                    AllowNext = true;
                    AllowCancel = true;
                }, uiScheduler);
            }, () => !TestRunning && Parameters.Any(p => p.State != GipSelfTestParameterState.Passed));

            // This only signals the token. The worker stops at its next check, which is within
            // about a second or inside the trip wait that receives the token.
            AbortSelfTestCommand = new RelayCommand(() =>
                _testCancellationTokenSource.Cancel(),
                () =>
                    TestRunning && _testCancellationTokenSource != null && !_testCancellationTokenSource.IsCancellationRequested);

            // Enabled only when idle and at least one parameter is not Untested.
            ResetSelfTestCommand = new RelayCommand(() => Parameters.ToList().ForEach(p => p.Reset()), () => !TestRunning && Parameters.Any(p => p.State != GipSelfTestParameterState.Untested));

		    AllowPrevious = true;
		    AllowNext = true;
		    AllowCancel = true;
		}

		public override bool Validate()
		{
		    return true;
		}

	    public IEnumerable<GipSelfTestMeasureViewModel> Measures => WizardLogic.Data.GipSelfTestMeasures;

	    public IEnumerable<GipSelfTestParameterViewModel> Parameters => WizardLogic.Data.GipSelfTestParameters;

	    public bool TestRunning {
		    get { return _testRunning; }
		    set {
			    _testRunning = value;
			    this.RaisePropertyChanged(() => TestRunning);
			    // Makes bound buttons query CanExecute again, since all four commands depend on
			    // TestRunning.
#if WPF
			    CommandManager.InvalidateRequerySuggested();
#endif
		    }
	    }

	    public RelayCommand<GipSelfTestMeasureViewModel> SetExternalValueCommand { get; private set; }

	    public RelayCommand StartSelfTestCommand { get; private set; }

	    public RelayCommand AbortSelfTestCommand { get; private set; }

	    public RelayCommand ResetSelfTestCommand { get; private set; }

	    protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the source from the latest run is still held here.
                _testCancellationTokenSource?.Dispose();
            }
        }

	    #region IDisposable Support

	    public void Dispose()
	    {
		    Dispose(true);
		    GC.SuppressFinalize(this);
	    }

	    #endregion
    }
}
#pragma warning restore 1591

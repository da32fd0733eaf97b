using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using CAsoft.IO.Spf;
#if WPF
using GalaSoft.MvvmLight.CommandWpf;
#else
using GalaSoft.MvvmLight.Command;
#endif
using LightCore;
using MvvmValidation;
using LANRONIX.Device.Contracts;
using LANRONIX.Device.Swr2;
using LANRONIX.Resources;
using LANRONIX.Tools;
using LANRONIX.UI.Panels;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANRONIX.Wizard.Steps
{
    /// <summary>
    /// Wizard step that edits grid-protection parameters in a working copy, then writes the set to
    /// the device and reads it back.
    /// </summary>
    internal class GipParameterizationStep : WizardLogicStep
    {
        private readonly ObservableCollection<GipParameter> _parametersWorkingCopy = new ObservableCollection<GipParameter>();

        private static readonly long[] Vde4105PresetIds = new[] { 29L, 30L, 31L};
        private static readonly List<GipTarget> Vde4105LockedTargets = new List<GipTarget> { GipTarget.VoltageLnMax, GipTarget.VoltageLnMin };
        /// <summary>
        /// Targets that must always keep at least one parameter in the set.
        /// </summary>
        private static readonly List<GipTarget> MinTargets = new List<GipTarget>
            {
                GipTarget.VoltageLnMax,
                GipTarget.VoltageLnMin,
                GipTarget.FrequencyMax,
                GipTarget.FrequencyMin,
                GipTarget.Rocof
            };

        public GipParameterizationStep(LightCore.IContainer container, WizardLogic logic)
            : base(container, logic)
        {
            // Subscribed before any parameter is added, so every added parameter gets
            // ParameterChanged and edits revalidate the step.
            _parametersWorkingCopy.CollectionChanged += ParametersWorkingCopyCollectionChanged;

            Panel = new GipParameterizationPanel(this);

            // One-way switch: once enabled, the command's CanExecute stays false.
            EnableAddRemoveCommand = new RelayCommand(() =>
                                                          {
                                                              IsAddRemoveEnabled = true;

                                                              RaisePropertyChanged(() => IsAddRemoveEnabled);
                                                          }, () => !IsAddRemoveEnabled);

            ResetCommand = new RelayCommand(() =>
                                                {
                                                    // The working copy is rebuilt from the device data,
                                                    // so any edits not yet written are discarded.
                                                    _parametersWorkingCopy.Clear();

                                                    // The parameters are cloned, so edits in the panel
                                                    // leave WizardLogic.Data untouched until Validate
                                                    // replaces it with the readback.
                                                    WizardLogic.Data.GipParameters
                                                        .Select(p => (GipParameter)p.Clone())
                                                        .ToList()
                                                        .ForEach(p =>
                                                                     {
                                                                         // Locked voltage limits stay in the set but are
                                                                         // disabled. This also blocks their removal, because
                                                                         // RemoveParameterCommand requires IsEnabled.
                                                                         if (IsVde4105 && Vde4105LockedTargets.Contains(p.Target))
                                                                         {
                                                                             p.IsEnabled = false;
                                                                         }
                                                                         _parametersWorkingCopy.Add(p);
                                                                     });
                                                    RaisePropertyChanged(() => Parameters);
                                                    RaisePropertyChanged(() => SelectedParameter);
                                                    RaisePropertyChanged(() => AvailableTargets);
                                                    Validator.ValidateAllAsync();
                                                });

            AddParameterCommand = new RelayCommand<GipTarget>(t =>
                                                                  {
                                                                      GipParameter newParameter = GipParameter.FromRaw(new GipRawParameter { Target = t }, WizardLogic.Data.GipRanges);

                                                                      _parametersWorkingCopy.Add(newParameter);
                                                                      SelectedParameter = newParameter;
                                                                      RaisePropertyChanged(() => Parameters);
                                                                      RaisePropertyChanged(() => SelectedParameter);
                                                                      RaisePropertyChanged(() => AvailableTargets);
                                                                      Validator.ValidateAllAsync();
                                                                  }, t => t != GipTarget.Empty);

            // A parameter can be removed only if it is enabled and its target is not in
            // MinTargets, or another parameter with the same target remains, so each MinTargets
            // entry keeps at least one parameter.
            RemoveParameterCommand = new RelayCommand<GipParameter>(p =>
                                                                        {
                                                                            // The selection is cleared first, so the panel never
                                                                            // keeps a removed parameter selected.
                                                                            if (p == SelectedParameter) SelectedParameter = null;
                                                                            _parametersWorkingCopy.Remove(p);
                                                                            RaisePropertyChanged(() => Parameters);
                                                                            RaisePropertyChanged(() => SelectedParameter);
                                                                            RaisePropertyChanged(() => AvailableTargets);
                                                                            Validator.ValidateAllAsync();
                                                                        },
                                                                    p => (!MinTargets.Contains(p.Target) || _parametersWorkingCopy.Count(pp => pp.Target == p.Target) > 1) && p.IsEnabled);

            Validator.AddChildValidatableCollection(() => Parameters);
            Validator.ResultChanged += ValidatorResultChanged;
            AllowPrevious = true;
            AllowNext = true;
            AllowCancel = true;
            TitleNext = Localization.ParameterizationStepButtonAccept;
        }

        private void ParametersWorkingCopyCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (e.NewItems != null) e.NewItems.Cast<GipParameter>().ToList().ForEach(p => p.PropertyChanged += ParameterChanged);
                    break;

                case NotifyCollectionChangedAction.Remove:
                    if (e.OldItems != null) e.OldItems.Cast<GipParameter>().ToList().ForEach(p => p.PropertyChanged -= ParameterChanged);
                    break;

                case NotifyCollectionChangedAction.Replace:
                    if (e.OldItems != null) e.OldItems.Cast<GipParameter>().ToList().ForEach(p => p.PropertyChanged -= ParameterChanged);
                    if (e.NewItems != null) e.NewItems.Cast<GipParameter>().ToList().ForEach(p => p.PropertyChanged += ParameterChanged);
                    break;

                case NotifyCollectionChangedAction.Reset:
                    if (e.OldItems != null) e.OldItems.Cast<GipParameter>().ToList().ForEach(p => p.PropertyChanged -= ParameterChanged);
                    break;
            }
        }

        private void ParameterChanged(object sender, PropertyChangedEventArgs e)
        {
            Validator.ValidateAllAsync();
        }

        private void ValidatorResultChanged(object sender, ValidationResultChangedEventArgs e)
        {
            // Next is allowed only while the whole working copy validates.
            AllowNext = Validator.GetResult().IsValid;
        }

        public bool IsAddRemoveEnabled { get; private set; }

        public GipParameter SelectedParameter { get; set; }

        public IEnumerable<GipParameter> Parameters
        {
           get {
                // Only targets changeable for the current power id and API version are listed, but
                // hidden parameters stay in the working copy and are still written to the device
                // in Validate.
                return _parametersWorkingCopy.Where(p => GipParameter.GetChangeableTargets(WizardLogic.Data.PowerId, WizardLogic.Data.GipApiInfo.ApiVersion).Contains(p.Target));
           }
        }

        public IEnumerable<GipTarget> AvailableTargets
        {
            get
            {
                // A target is offered only while its count in the working copy is below the
                // per-target limit from GipTargetCounts; with a limit of 2 and two present, it
                // disappears. Locked VDE 4105 targets are never offered.
                return GipParameter.GetChangeableTargets(WizardLogic.Data.PowerId, WizardLogic.Data.GipApiInfo.ApiVersion)                    
                    .Where(t => _parametersWorkingCopy.Count(p => p.Target == t) < WizardLogic.Data.GipTargetCounts.GetCount(t))
                    .Where(t => !IsVde4105 || !Vde4105LockedTargets.Contains(t))
                    .OrderBy(t => t);
            }
        }

        public bool IsVde4105
        {
            // The preset restriction applies only to presets 29, 30 and 31, and only for user
            // levels below 4.
            get { return Vde4105PresetIds.Contains(WizardLogic.Data.ConfigurationPresetId) && WizardLogic.AuthenticatedUserLevel < 4; }
        }

        public RelayCommand EnableAddRemoveCommand { get; private set; }

        public RelayCommand ResetCommand { get; private set; }

        public RelayCommand<GipTarget> AddParameterCommand { get; private set; }

        public RelayCommand<GipParameter> RemoveParameterCommand { get; private set; }

        public override bool Validate()
        {
            IGridInterfaceProtectionFeature feature = _container.Resolve<IGridInterfaceProtectionFeature>();

            // Answering No keeps the wizard on this step without touching the device.
            if (MessageBoxEx.Show(Program.MainForm, Localization.ParameterizationStepWriteParam, Localization.ParameterizationStepWriteParamTitle,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }

            using (new SpfAutoOffline(_container.Resolve<Spf>()))
            using (WorkingHelper workingHelper = new WorkingHelper())
            {
                try
                {
                    workingHelper.SetWorkingInfo(Localization.TransferParameterset);
                    workingHelper.SetWorkingProgress(0);

                    // Clearing, adding and saving happen only while configuration is enabled.
                    // Configuration is switched off again before the readback, and also when one
                    // of them fails.
                    feature.EnableConfigurationAndWaitForSuccess(true);
                    workingHelper.SetWorkingProgress(5);

                    try
                    {
                        // The device's parameter set is replaced entirely, not merged.
                        feature.ClearParameters();
                        workingHelper.SetWorkingProgress(10);

                        for (int i = 0; i < _parametersWorkingCopy.Count; ++i)
                        {
                            feature.AddParameter(_parametersWorkingCopy[i]);
                            // Adding spans 10 to 45 percent. With 7 parameters, i = 3 gives 10 + 3 *
                            // 35 / 7 = 25. An empty working copy skips the loop, so there is no
                            // division by zero.
                            workingHelper.SetWorkingProgress(10.0f + i*35.0f/_parametersWorkingCopy.Count);
                        }

                        workingHelper.SetWorkingProgress(45);
                        feature.SaveParameters();
                        workingHelper.SetWorkingProgress(50);
                    }
                    finally
                    {
                        feature.EnableConfigurationAndWaitForSuccess(false);
                    }
                    workingHelper.SetWorkingProgress(55);

                    byte count = feature.ReadNoOfParameters();
                    workingHelper.SetWorkingProgress(60);

                    // WizardLogic.Data takes what the device reports back, so the next reset shows
                    // the stored set rather than the edited one.
                    WizardLogic.Data.GipParameters.Clear();
                    for (byte index = 0; index < count; ++index)
                    {
                        WizardLogic.Data.GipParameters.Add(GipParameter.FromRaw(feature.ReadParameter(index), WizardLogic.Data.GipRanges));
                        // Readback spans 60 to 100 percent. A count of 0 skips the loop and its
                        // division.
                        workingHelper.SetWorkingProgress(60.0f + index * 40.0f / count);
                    }
                    workingHelper.SetWorkingProgress(100);
                }
                catch (NotSupportedException exception)
                {
                    // Only these two exception types are reported here; returning false keeps the
                    // wizard on this step.
                    Program.WriteErrorLog(exception);
                    MessageBoxEx.Show(Program.MainForm, Localization.GipParameterizationStepWriteParamNotSupportedException, Localization.GlobalError,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                catch (SpfCommunicationException exception)
                {
                    Program.WriteErrorLog(exception);
                    MessageBoxEx.Show(Program.MainForm, Localization.GipParameterizationStepWriteParamCommException, Localization.GlobalError,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }

        public override void OnEnter()
        {
            // Each entry to the step reloads the working copy, locks and validation from
            // WizardLogic.Data.
            ResetCommand.Execute(null);

            base.OnEnter();
        }
    }
}

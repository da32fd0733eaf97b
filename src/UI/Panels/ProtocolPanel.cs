/*
 * Builds a Report Viewer LocalReport from the wizard step's data, and lets the operator preview
 * it, print it, or save it as PDF. GenerateReport chooses the definition by _step.Task, loads it
 * localized through ReportLocalization, binds data through BindingSources and sets report
 * parameters. For the power-control task it also loads optional subreport definitions, and the
 * Get…ReportDataSource methods supply their data on each SubreportProcessing call. ShowSubReportN
 * parameters tell the main report which subreports were loaded. Printing renders EMF pages into
 * memory and draws them through PrintDocument, saving renders PDF bytes to a chosen file, and both
 * then call _step.PrintedOrSaved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using LANRONIX.Device.Contracts;
using static LANRONIX.Device.Mmi;
using LANRONIX.Tools;
using LANRONIX.UI.Dialogs;
using LANRONIX.Wizard;
using LANRONIX.Wizard.Steps;

namespace LANRONIX.UI.Panels
{
    internal partial class ProtocolPanel : WizardPanel
    {
        /// <summary>
        /// Supplies every report value, the task, the read-only flag, the file naming data and the
        /// support flags. Its Enter event drives StepEnter.
        /// </summary>
        private readonly ProtocolStep _step;
        /// <summary>
        /// Each report method resolves WizardLogic from here at call time, so the report shows the
        /// device data as it stands when rendering, not when the panel was built.
        /// </summary>
        private readonly LightCore.IContainer _container;

        /// <summary>
        /// The step is subscribed only after InitializeComponent, so StepEnter can never run before
        /// label2 exists.
        /// </summary>
        public ProtocolPanel(LightCore.IContainer container, ProtocolStep step)
        {
            _container = container;
            InitializeComponent();

            _step = step;
            _step.Enter += StepEnter;
        }

        /// <summary>
        /// _step and _container stay null on this path, so only the designer surface works with
        /// such an instance; the button handlers and StepEnter need the other constructor.
        /// </summary>
        protected internal ProtocolPanel()
        {
            // Only for designer usage.
            InitializeComponent();
        }

        /// <summary>
        /// Runs each time the step is entered, so label2 follows a read-only mode that changes
        /// between visits: shown when editable, hidden when read-only.
        /// </summary>
        private void StepEnter(object sender, EventArgs e)
        {
            label2.Visible = !_step.ReadOnlyMode;
        }

        private void ButtonProtocolShowClick(object sender, EventArgs e)
        {
            // The data is bound to the dialog's own LocalReport before it is shown. The dialog is
            // modal, so the operator returns here after closing it, and it is disposed then.
            using (var form = new ReportForm())
            {
                GenerateReport(form.LocalReport);

                form.ShowDialog();
            }
        }

        /// <summary>
        /// Rendering happens before the print dialog appears; see PrintReport for what happens on
        /// cancel or an empty render.
        /// </summary>
        private void ButtonProtocolPrintClick(object sender, EventArgs e)
        {
            PrintReport();
        }

        /// <summary>
        /// Proposes a free file name in the protocol folder, lets the operator confirm or change
        /// it, then writes the PDF and marks the step as printed or saved.
        /// </summary>
        private void ButtonProtocolSaveClick(object sender, EventArgs e)
        {
            // CreateDirectory does nothing if the folder exists; it runs first so that the
            // File.Exists checks and the dialog's InitialDirectory point at a real folder.
            Directory.CreateDirectory(_step.ProtocolPath);

            // Every character that Windows forbids in file names becomes '-', for example "WR
            // 5/2:A" becomes "WR 5-2-A". PrintReport repeats the same replacements for its
            // document name, so both must be changed together.
            string safeInverterName = _step.InverterName;
            safeInverterName = safeInverterName.Replace('\\', '-').Replace('/', '-');
            safeInverterName = safeInverterName.Replace(':', '-');
            safeInverterName = safeInverterName.Replace('*', '-');
            safeInverterName = safeInverterName.Replace('?', '-');
            safeInverterName = safeInverterName.Replace('"', '-');
            safeInverterName = safeInverterName.Replace('<', '-').Replace('>', '-');
            safeInverterName = safeInverterName.Replace('|', '-');

            // The invariant culture keeps the name the same for every UI language, giving for
            // example "Set_WR 5-2-A_123.pdf".
            string filename = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Set_{0}_{1}.pdf", safeInverterName, _step.SerialNo);
            // Once the plain name is taken, numbering starts at 1 and the first free number wins:
            // with "Set_X_7.pdf" and "Set_X_7_1.pdf" present, the loop tries _1, finds it taken,
            // and stops at "Set_X_7_2.pdf". The plain name is never proposed again.
            if (File.Exists(Path.Combine(_step.ProtocolPath, filename)))
            {
                var fileNumber = 1;
                while (true)
                {
                    filename = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Set_{0}_{1}_{2}.pdf", safeInverterName, _step.SerialNo, fileNumber);
                    if (!File.Exists(Path.Combine(_step.ProtocolPath, filename)))
                    {
                        break;
                    }
                    fileNumber++;
                }
            }

            // The Filter property needs description and pattern pairs separated by '|', so the
            // localized text supplies the description and "|*.pdf" the only pattern, which
            // FilterIndex 1 selects.
            saveFileDialog.Title = Resources.Localization.ProtocalPanelSaveAsTitle;
            saveFileDialog.DefaultExt = "pdf";
            saveFileDialog.Filter = Resources.Localization.ProtocolPanelSaveAsFilter + "|*.pdf";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.FileName = filename;
            saveFileDialog.InitialDirectory = _step.ProtocolPath;

            // On cancel nothing is rendered and the step is not marked as printed or saved.
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The path comes from the dialog, not from filename, because the operator may have
            // changed it. PrintedOrSaved follows the export, so an exception during rendering or
            // writing leaves the step unmarked.
            ExportReportPdf(saveFileDialog.FileName);
            _step.PrintedOrSaved();
        }

        /// <summary>
        /// Collects the data sources for the reactive-power subreport, its optional fallback copy,
        /// the fallback timeout strategy and the 16-entry online table. It is called from
        /// SubreportProcessing, so a new list with new BindingSources is built on each call.
        /// </summary>
        private IEnumerable<ReportDataSource> GetPowerControlReactivePowerChangeReportDataSource()
        {
            // WizardLogic is resolved once here and captured by the local function below for the
            // support flags it reads.
            var wizardLogic = _container.Resolve<WizardLogic>();
            var reportDataSourceList = new List<ReportDataSource>();

            // Dispatches on the runtime type of the configuration and adds the datasets its
            // subreport definition expects. The dataset names must match the definitions
            // GetRpcReport loads, including the "_Fallback" renaming done there.
            void AddReactivePowerDataSources(FixedReactivePower fixedReactivePower, bool isFallback) {

                // An empty suffix for the normal configuration and "_Fallback" for the fallback
                // one keep the two copies apart when both subreports render in the same report.
                string fallbackPostfix = isFallback ? "_Fallback" : "" ;

                // This case adds no data source, which matches GetRpcReport loading the no-Q
                // definition without renaming.
                if (fixedReactivePower is FixedReactivePowerNone)
                {

                }

                else if (fixedReactivePower is FixedReactivePowerCosPhi)
                {
                    // DeltaCosPhi is a signed deviation from 1: the shown value is 1 −
                    // |DeltaCosPhi| and the sign picks the excitation, with zero or below meaning
                    // under-excited. For example −0.05 shows "0.950", under-excited, and +0.05
                    // shows "0.950", over-excited.
                    var bindingSource = new BindingSource();
                    var p = fixedReactivePower as FixedReactivePowerCosPhi;
                    bindingSource.DataSource = new PowerControlFixedCosPhiChangeReportData
                    {
                        CosPhi = "{0:F3}".FormatWith(1.0 - Math.Abs(p.DeltaCosPhi)),
                        Excitement =
                            p.DeltaCosPhi.CompareTo(0.0) <= 0
                            ? Resources.Localization.UnderExcited
                            : Resources.Localization.OverExcited
                    };

                    // A single object bound through a BindingSource gives the report a one-row
                    // dataset.
                    reportDataSourceList.Add(new ReportDataSource("LANRONIX_PowerControlFixedCosPhiChangeReportData" + fallbackPostfix, bindingSource));
                }

                else if (fixedReactivePower is FixedReactivePowerQ)
                {
                    // Q is a fraction of the nominal apparent power; the report shows its
                    // magnitude in var and its sign as excitation. For example Q = −0.3 with 10000
                    // VA gives "3000 var", under-excited; Q = 0 shows "0 var", under-excited.
                    var bindingSource = new BindingSource();
                    var p = fixedReactivePower as FixedReactivePowerQ;
                    bindingSource.DataSource = new PowerControlFixedQChangeReportData
                    {
                        Excitement =
                            p.Q.CompareTo(0.0) <= 0
                            ? Resources.Localization.UnderExcited
                            : Resources.Localization.OverExcited,
                        AbsoluteQ =
                            "{0:F0} var".FormatWith(Math.Abs(p.Q * _step.NominalMaxAcApparentPower))
                    };

                    reportDataSourceList.Add(new ReportDataSource("LANRONIX_PowerControlFixedQChangeReportData" + fallbackPostfix, bindingSource));
                }

                else if (fixedReactivePower is FixedReactivePowerCosPhiPCharacteristic)
                {
                    // Two sources are needed because the header values and the list of
                    // characteristic points are separate datasets in the definition.
                    var bindingSource1 = new BindingSource();
                    var bindingSource2 = new BindingSource();
                    var p = fixedReactivePower as FixedReactivePowerCosPhiPCharacteristic;
                    // NaN lock-in or lock-out voltages, and an unsupported settling time, show
                    // "-*-". The chart is drawn from the same points as the table and passed as
                    // bytes so the report can embed it. Each point keeps its order in reportData.Params.
                    var reportData = new PowerControlFixedCosPhiPCharacteristicChangeReportData
                    {
                        LockInVoltage = double.IsNaN(p.LockInVoltage) ? "-*-" : "{0:P0}".FormatWith(p.LockInVoltage),
                        LockOutVoltage = double.IsNaN(p.LockOutVoltage) ? "-*-" : "{0:P0}".FormatWith(p.LockOutVoltage),
                        SettlingTime = !wizardLogic.Data.IsSettlingTimeForCosPhiPCharacteristicSupported ? "-*-" : "{0:F0}".FormatWith(p.SettlingTime),
                        Graph = ChartImageGenerator.ToByteArray(ChartImageGenerator.CreatePowerControlFixedCosPhiPCharacteristicChartImageControl(_step.MaxDeltaCosPhiForCosPhi, p.Points, true))
                    };

                    // Each point uses the same cos φ and excitation rule as the fixed cos φ case;
                    // Power is a fraction formatted as a percentage, so 0.5 shows as 50 percent.
                    foreach (var point in p.Points)
                    {
                        reportData.Params.Add(new PowerCosPhiPointReportData
                        {
                            CosPhi = "{0:F3}".FormatWith(1.0 - Math.Abs(point.DeltaCosPhi)),
                            Power = "{0:P0}".FormatWith(point.Power),
                            Excitement =
                                point.DeltaCosPhi.CompareTo(0.0) <= 0
                                ? Resources.Localization.UnderExcited
                                : Resources.Localization.OverExcited
                        });
                    }

                    // The point table is bound only after the loop, so the report sees every point
                    // added above.
                    bindingSource1.DataSource = reportData;
                    bindingSource2.DataSource = reportData.Params;

                    // The two names become "…Data" and "…Data_Params", or "…Data_Fallback" and
                    // "…Data_Fallback_Params"; the latter pair matches what
                    // ReplaceStringInReportDefinition produces from the definition's names.
                    reportDataSourceList.Add(new ReportDataSource("LANRONIX_PowerControlFixedCosPhiPCharacteristicChangeReportData" + fallbackPostfix, bindingSource1));
                    reportDataSourceList.Add(new ReportDataSource("LANRONIX_PowerControlFixedCosPhiPCharacteristicChangeReportData" + fallbackPostfix + "_Params", bindingSource2));
                }

                else if (fixedReactivePower is FixedReactivePowerQuCharacteristic)
                {
                    // Four voltage points and four Q values are shown, each Q as an absolute
                    // percentage with its own excitation and its cos φ at Smax, computed as
                    // cos(asin(|Q|)). For example Q1 = −0.436 shows "43.60 %", under-excited, with
                    // cos φ 0.900. A |Q| above 1 makes Asin return NaN, so the text then shows
                    // NaN. Optional values that are NaN show "---"; KFactor shows as "0" when
                    // unsupported, otherwise KFactor × 100, so 0.5 shows "50".
                    var bindingSource = new BindingSource();
                    var p = fixedReactivePower as FixedReactivePowerQuCharacteristic;
                    bindingSource.DataSource = new PowerControlFixedQUCharacteristicChangeReportData
                    {
                        Voltage1 = "{0:P0}".FormatWith(p.Voltage1),
                        VoltageNormal1 = "{0:P0}".FormatWith(p.VoltageNormal1),
                        VoltageNormal2 = "{0:P0}".FormatWith(p.VoltageNormal2),
                        Voltage2 = "{0:P0}".FormatWith(p.Voltage2),
                        Q1 = "{0:P2}".FormatWith(Math.Abs(p.Q1)),
                        QNormal1 = "{0:P2}".FormatWith(Math.Abs(p.QNormal1)),
                        QNormal2 = "{0:P2}".FormatWith(Math.Abs(p.QNormal2)),
                        Q2 = "{0:P2}".FormatWith(Math.Abs(p.Q2)),
                        Excitement1 = p.Q1.CompareTo(0.0) <= 0 ? Resources.Localization.UnderExcited : Resources.Localization.OverExcited,
                        Excitement2 = p.Q2.CompareTo(0.0) <= 0 ? Resources.Localization.UnderExcited : Resources.Localization.OverExcited,
                        ExcitementNormal1 = p.QNormal1.CompareTo(0.0) <= 0 ? Resources.Localization.UnderExcited : Resources.Localization.OverExcited,
                        ExcitementNormal2 = p.QNormal2.CompareTo(0.0) <= 0 ? Resources.Localization.UnderExcited : Resources.Localization.OverExcited,
                        LockInPower = double.IsNaN(p.LockInPower) ? "---" : "{0:P0}".FormatWith(p.LockInPower),
                        LockOutPower = double.IsNaN(p.LockOutPower) ? "---" : "{0:P0}".FormatWith(p.LockOutPower),
                        MinCosPhi = double.IsNaN(p.MinCosPhi) ? "---" : "{0:F3}".FormatWith(p.MinCosPhi),
                        DelayTime = double.IsNaN(p.DelayTime) ? "---" : "{0:F0}".FormatWith(p.DelayTime),
                        DelayReactionTime = double.IsNaN(p.DelayReactionTime) ? "---" : "{0:F0}".FormatWith(p.DelayReactionTime),
                        Deadband = !wizardLogic.Data.IsDeadbandForQuSupported ? "---" : "-{0:P0} / +{1:P0}".FormatWith(p.NegativeDeadband, p.PositiveDeadband),
                        KFactor = !wizardLogic.Data.IsKFactorForQuSupported ? "{0:F0}".FormatWith(0.0) : "{0:F0}".FormatWith(p.KFactor * 100.0),
                        HoldReactivePowerOnVoltageReturn = p.HoldOn ? Resources.Localization.Enabled : Resources.Localization.Disabled,
                        CosPhi1 = string.Format(@"(cos φ = {0:F3} @ Smax)", Math.Cos(Math.Asin(Math.Abs(p.Q1)))),
                        CosPhi2 = string.Format(@"(cos φ = {0:F3} @ Smax)", Math.Cos(Math.Asin(Math.Abs(p.Q2)))),
                        CosPhiNormal1 = string.Format(@"(cos φ = {0:F3} @ Smax)", Math.Cos(Math.Asin(Math.Abs(p.QNormal1)))),
                        CosPhiNormal2 = string.Format(@"(cos φ = {0:F3} @ Smax)", Math.Cos(Math.Asin(Math.Abs(p.QNormal2))))
                    };

                    // The Q(U) characteristic has no point list, so one dataset is enough.
                    reportDataSourceList.Add(new ReportDataSource("LANRONIX_PowerControlFixedQUCharacteristicChangeReportData" + fallbackPostfix, bindingSource));
                }

                else if (fixedReactivePower is FixedReactivePowerQpCharacteristic)
                {
                    // Same header and point-table split as the cos φ(P) case, but without a chart,
                    // and the settling time fills the DelayTime field.
                    var bindingSource1 = new BindingSource();
                    var bindingSource2 = new BindingSource();
                    var p = fixedReactivePower as FixedReactivePowerQpCharacteristic;
                    var reportData = new PowerControlFixedQPCharacteristicChangeReportData
                    {
                        LockInPower = double.IsNaN(p.LockInPower) ? "---" : "{0:P0}".FormatWith(p.LockInPower),
                        LockOutPower = double.IsNaN(p.LockOutPower) ? "---" : "{0:P0}".FormatWith(p.LockOutPower),
                        DelayTime = double.IsNaN(p.SettlingTime) ? "---" : "{0:F0}".FormatWith(p.SettlingTime)
                    };

                    foreach (var point in p.Points)
                    {
                        // DeltaQ is decimal, hence the 0.0M comparison and the float cast for
                        // Math.Asin. For example DeltaQ = 0.3 shows "30.00 %", over-excited, with
                        // cos φ = cos(asin 0.3) ≈ 0.954.
                        reportData.Params.Add(new PowerControlFixedQPCharacteristicChangeReportData.PowerQReportData
                        {
                            Power = "{0:P0}".FormatWith(point.Power),
                            Q = "{0:P2}".FormatWith(Math.Abs(Math.Abs(point.DeltaQ))),
                            Excitement = point.DeltaQ.CompareTo(0.0M) <= 0 ? Resources.Localization.UnderExcited : Resources.Localization.OverExcited,
                            CosPhi = string.Format(@"(cos φ = {0:F3} @ Smax)", Math.Cos(Math.Asin(Math.Abs((float)point.DeltaQ)))),
                        });
                    }

                    // As in the cos φ(P) case, the table is bound after all points have been
                    // added.
                    bindingSource1.DataSource = reportData;
                    bindingSource2.DataSource = reportData.Params;

                    // These names take the same "_Fallback" and "_Params" forms that
                    // GetRpcReport's renaming produces.
                    reportDataSourceList.Add(new ReportDataSource("LANRONIX_PowerControlFixedQPCharacteristicChangeReportData" + fallbackPostfix, bindingSource1));
                    reportDataSourceList.Add(new ReportDataSource("LANRONIX_PowerControlFixedQPCharacteristicChangeReportData" + fallbackPostfix + "_Params", bindingSource2));
                }
            };


            // The normal configuration is added without suffix on every call; GenerateReport
            // always loads "SubReport" for it.
            AddReactivePowerDataSources(_step.FixedReactivePower, false);
            // The same flag decides in GenerateReport whether SubReport2 and SubReport3 are
            // loaded, so the datasets and definitions appear together.
            if (wizardLogic.Data.IsExternalControlFallbackStrategySupported)
            {

                // Stays at the default text when the selection is neither UseFallback nor
                // HoldLast.
                string strategyString = Resources.Localization.FallbackStrategyDefault;


                if (wizardLogic.Data.ExternalControlFallbackStrategySelection == ReactivePowerStrategySelection.UseFallback)
                {
                    strategyString = Resources.Localization.FallbackStrategyFallback;
                }
                else if (wizardLogic.Data.ExternalControlFallbackStrategySelection == ReactivePowerStrategySelection.HoldLast)
                {
                    strategyString = Resources.Localization.FallbackStrategyHold;
                }

                {
                    // The timeout is shown in whole seconds, so a 90-second TimeSpan shows "90".
                    // UseFallback lets the definition show or hide the parts that concern the
                    // fallback configuration.
                    var bindingSource = new BindingSource();
                    bindingSource.DataSource = new PowerControlFallbackTimeoutStrategyChangeReportData
                    {
                        Timeout = "{0:F0}".FormatWith(wizardLogic.Data.ExternalControlFallbackTimeout.TotalSeconds),
                        Strategy = strategyString,
                        UseFallback = wizardLogic.Data.ExternalControlFallbackStrategySelection == ReactivePowerStrategySelection.UseFallback
                    };

                    // Added whenever the fallback strategy is supported, matching SubReport2,
                    // which has the same condition.
                    reportDataSourceList.Add(new ReportDataSource("LANRONIX_PowerControlFallbackTimeoutStrategyChangeReportData", bindingSource));
                }


                if (wizardLogic.Data.ExternalControlFallbackStrategySelection == ReactivePowerStrategySelection.UseFallback)
                {

                    // Only UseFallback adds the suffixed copy; the same selection loads SubReport3
                    // with the renamed definition.
                    AddReactivePowerDataSources(wizardLogic.Data.FixedReactivePowerFallback, true);
                }

            }
            

            // Only a non-blank configuration is read. It needs entries 0 to 15, and every
            // ActivePowerCommand must be an EvuCommandPowerReduction, or the cast throws
            // InvalidCastException. P is a fraction and is multiplied by 100 for display, so 0.6
            // appears as 60. ReactivePowerCommand is shown through its ToString.
            if (!_step.MmiEvuConfiguration.IsBlank)
            {
                // Added under the same IsBlank condition that loads SubReport4 in GenerateReport.
                var bindingSource = new BindingSource();
                bindingSource.DataSource = new PowerControlOnlineChangeReportData
                {
                    Power00 = ((EvuCommandPowerReduction)_step.MmiEvuConfiguration[0].ActivePowerCommand).P * 100.0,
                    Power01 = ((EvuCommandPowerReduction)_step.MmiEvuConfiguration[1].ActivePowerCommand).P * 100.0,
                    Power02 = ((EvuCommandPowerReduction)_step.MmiEvuConfiguration[2].ActivePowerCommand).P * 100.0,
                    Power03 = ((EvuCommandPowerReduction)_step.MmiEvuConfiguration[3].ActivePowerCommand).P * 100.0,
                    Power04 = ((EvuCommandPowerReduction)_step.MmiEvuConfiguration[4].ActivePowerCommand).P * 100.0,
                    Power05 = ((EvuCommandPowerReduction)_step.MmiEvuConfiguration[5].ActivePowerCommand).P * 100.0,
                    Power06 = ((EvuCommandPowerReduction)_step.MmiEvuConfiguration[6].ActivePowerCommand).P * 100.0,
                    Power07 = ((EvuCommandPowerReduction)_step.MmiEvuConfiguration[7].ActivePowerCommand).P * 100.0,
                    Power08 = ((EvuCommandPowerReduction)_step.MmiEvuConfiguration[8].ActivePowerCommand).P * 100.0,
                    Power09 = ((EvuCommandPowerReduction)_step.MmiEvuConfiguration[9].ActivePowerCommand).P * 100.0,
                    Power10 = ((EvuCommandPowerReduction)_step.MmiEvuConfiguration[10].ActivePowerCommand).P * 100.0,
                    Power11 = ((EvuCommandPowerReduction)_step.MmiEvuConfiguration[11].ActivePowerCommand).P * 100.0,
                    Power12 = ((EvuCommandPowerReduction)_step.MmiEvuConfiguration[12].ActivePowerCommand).P * 100.0,
                    Power13 = ((EvuCommandPowerReduction)_step.MmiEvuConfiguration[13].ActivePowerCommand).P * 100.0,
                    Power14 = ((EvuCommandPowerReduction)_step.MmiEvuConfiguration[14].ActivePowerCommand).P * 100.0,
                    Power15 = ((EvuCommandPowerReduction)_step.MmiEvuConfiguration[15].ActivePowerCommand).P * 100.0,
                    ReactivePower00 = _step.MmiEvuConfiguration[0].ReactivePowerCommand.ToString(),
                    ReactivePower01 = _step.MmiEvuConfiguration[1].ReactivePowerCommand.ToString(),
                    ReactivePower02 = _step.MmiEvuConfiguration[2].ReactivePowerCommand.ToString(),
                    ReactivePower03 = _step.MmiEvuConfiguration[3].ReactivePowerCommand.ToString(),
                    ReactivePower04 = _step.MmiEvuConfiguration[4].ReactivePowerCommand.ToString(),
                    ReactivePower05 = _step.MmiEvuConfiguration[5].ReactivePowerCommand.ToString(),
                    ReactivePower06 = _step.MmiEvuConfiguration[6].ReactivePowerCommand.ToString(),
                    ReactivePower07 = _step.MmiEvuConfiguration[7].ReactivePowerCommand.ToString(),
                    ReactivePower08 = _step.MmiEvuConfiguration[8].ReactivePowerCommand.ToString(),
                    ReactivePower09 = _step.MmiEvuConfiguration[9].ReactivePowerCommand.ToString(),
                    ReactivePower10 = _step.MmiEvuConfiguration[10].ReactivePowerCommand.ToString(),
                    ReactivePower11 = _step.MmiEvuConfiguration[11].ReactivePowerCommand.ToString(),
                    ReactivePower12 = _step.MmiEvuConfiguration[12].ReactivePowerCommand.ToString(),
                    ReactivePower13 = _step.MmiEvuConfiguration[13].ReactivePowerCommand.ToString(),
                    ReactivePower14 = _step.MmiEvuConfiguration[14].ReactivePowerCommand.ToString(),
                    ReactivePower15 = _step.MmiEvuConfiguration[15].ReactivePowerCommand.ToString()
                };
                reportDataSourceList.Add(new ReportDataSource("LANRONIX_PowerControlOnlineChangeReportData", bindingSource));
            }

            // An empty list is possible only when the configuration is FixedReactivePowerNone,
            // fallback is unsupported and the online configuration is blank.
            return reportDataSourceList;
        }

        /// <summary>
        /// A NaN maximum active power shows the localized "Dynamic" with " W"; otherwise both
        /// powers show as whole numbers in the current culture, so 4600.4 shows "4600 W".
        /// </summary>
        private ReportDataSource GetPowerControlEeg6ChangeReportDataSource()
        {
            var wizardLogic = _container.Resolve<WizardLogic>();
            var bindingSource = new BindingSource();
            bindingSource.DataSource = new PowerControlEeg6ChangeReportData
            {
                MaxAcActivePower =
                    double.IsNaN(wizardLogic.Data.MaxAcActivePower)
                    ? Resources.Localization.Dynamic + " W"
                    : string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F0} W", wizardLogic.Data.MaxAcActivePower),
                MaxAcApparentPower = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F0} VA", wizardLogic.Data.NominalMaxAcApparentPower)
            };

            return new ReportDataSource("LANRONIX_PowerControlEeg6ChangeReportData", bindingSource);
        }

        /// <summary>
        /// Reduction fields are filled only when reduction is enabled, increase fields only when
        /// increase is enabled, and the shared limits and times when either is; the rest show
        /// "-*-". The configuration is read only inside those conditions, so it may be null only
        /// while both are disabled. For example a Statics of 0.4 shows "40.0 %", and a PfDelayTime
        /// of 0.2 seconds shows "200 ms".
        /// </summary>
        private ReportDataSource GetPowerOverFrequencyChangeReportDataSource()
        {
            var wizardLogic = _container.Resolve<WizardLogic>();
            var bindingSource = new BindingSource();

            // Both flags and the configuration are read once, so every field of the row comes from
            // the same snapshot.
            var configuration = wizardLogic.Data.PowerOverFrequencyConfiguration;
            var enabled = wizardLogic.Data.PowerOverFrequencyReductionEnabled;
            var increaseEnabled = wizardLogic.Data.PowerOverFrequencyIncreaseEnabled;
            bindingSource.DataSource = new PowerOverFrequencyChangeReportData
            {
                Enabled = enabled ? Resources.Localization.Enabled : Resources.Localization.Disabled,
                Statism = enabled ? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:P1}", configuration.Statics) : "-*-",
                Gradient = enabled ? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:P1}/Hz", configuration.Gradient) : "-*-",
                StartFrequency = enabled ? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F2} Hz", configuration.FrequencyRampStart) : "-*-",

                IncreaseEnabled = increaseEnabled ? Resources.Localization.Enabled : Resources.Localization.Disabled,
                IncreaseStatism = increaseEnabled ? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:P1}", configuration.IncreaseStatic) : "-*-",
                IncreaseGradient = increaseEnabled ? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:P1}", configuration.IncreaseGradient) : "-*-",
                IncreaseStartFrequency = increaseEnabled ? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F2} Hz", configuration.IncreaseStartFrequency) : "-*-",

                FrequencyLowerLimit = enabled || increaseEnabled ? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F2} Hz", configuration.FrequencyLowerLimit) : "-*-",
                FrequencyUpperLimit = enabled || increaseEnabled ? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F2} Hz", configuration.FrequencyUpperLimit) : "-*-",

                CheckTime = enabled || increaseEnabled ? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F0} s", configuration.PfCheckTime) : "-*-",
                DelayTime =
                    enabled || increaseEnabled
                    ? configuration.PfDelayTimeSupported ? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F0} ms", configuration.PfDelayTime * 1000.0) : "-*-"
                    : "-*-",
                HoldPowerOnFrequencyDecrease = enabled || increaseEnabled
                                                  ? configuration.HoldPowerOnFrequencyDecrease ? Resources.Localization.Enabled : Resources.Localization.Disabled
                                                  : "-*-",
                UseRampOnFrequencyReturn = enabled || increaseEnabled
                                             ? configuration.UseRampOnFrequencyReturn ? Resources.Localization.Enabled : Resources.Localization.Disabled
                                             : "-*-"
            };

            // Built on every SubreportProcessing call, even when SubReport7 was not loaded.
            return new ReportDataSource("LANRONIX_PowerOverFrequencyChangeReportData", bindingSource);
        }

        /// <summary>
        /// With the function enabled every field is filled from the configuration; otherwise every
        /// field shows "-*-", including the Enabled text, which then shows the localized Disabled.
        /// </summary>
        private ReportDataSource GetPowerOverVoltageChangeReportDataSource()
        {
            var wizardLogic = _container.Resolve<WizardLogic>();
            var bindingSource = new BindingSource();

            // A null configuration is replaced by a new default one, so the enabled branch never
            // reads through null.
            var configuration = wizardLogic.Data.PowerOverVoltageConfiguration ?? new PowerOverVoltageConfiguration();
            if (wizardLogic.Data.PowerOverVoltageEnabled)
            {
                // The voltages are fractions shown as percentages with one decimal, so 1.1 shows
                // "110.0 %"; the settling time shows "-*-" when the configuration marks it
                // unsupported.
                bindingSource.DataSource = new PowerOverVoltageChangeReportData
                {
                    Enabled = Resources.Localization.Enabled,
                    ReductionStartVoltage = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:P1}", configuration.ReductionStartVoltage),
                    ReductionEndVoltage = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:P1}", configuration.ReductionEndVoltage),
                    ReductionOffVoltage = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:P1}", configuration.ReductionOffVoltage),
                    WaitTimeOnVoltageReturn = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F0} s", configuration.WaitTimeOnVoltageReturn),
                    SettlingTime = !configuration.SettlingTimeSupported ? "-*-" : string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F0} s", configuration.SettlingTime),
                    HoldPowerOnVoltageDecrease = configuration.HoldPowerOnVoltageDecrease ? Resources.Localization.Enabled : Resources.Localization.Disabled,
                    UseRampOnVoltageReturn = configuration.UseRampOnVoltageReturn ? Resources.Localization.Enabled : Resources.Localization.Disabled
                };
            }
            else
            {
                // Placeholders keep the dataset's columns filled when the function is off.
                bindingSource.DataSource = new PowerOverVoltageChangeReportData
                {
                    Enabled = Resources.Localization.Disabled,
                    ReductionStartVoltage = "-*-",
                    ReductionEndVoltage = "-*-",
                    ReductionOffVoltage = "-*-",
                    WaitTimeOnVoltageReturn = "-*-",
                    SettlingTime = "-*-",
                    HoldPowerOnVoltageDecrease = "-*-",
                    UseRampOnVoltageReturn = "-*-"
                };
            }
            return new ReportDataSource("LANRONIX_PowerOverVoltageChangeReportData", bindingSource);
        }

        /// <summary>
        /// A null configuration is replaced by a default one, so this row is always built; it is
        /// shown only when SubReport9 is loaded.
        /// </summary>
        private ReportDataSource GetStartUpRampChangeReportDataSource()
        {
            var wizardLogic = _container.Resolve<WizardLogic>();
            var bindingSource = new BindingSource();

            var configuration = wizardLogic.Data.StartUpRampConfiguration ?? new StartUpRampConfiguration();
            bindingSource.DataSource = new StartUpRampChangeReportData
            {
                RampTime = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F0} s", configuration.RampTime),
                OnEveryStart = configuration.OnEveryStart ? Resources.Localization.Enabled : Resources.Localization.Disabled,
                OnlyAfterGridError = configuration.OnlyAfterGridError ? Resources.Localization.Enabled : Resources.Localization.Disabled
            };

            return new ReportDataSource("LANRONIX_StartUpRampChangeReportData", bindingSource);
        }

        /// <summary>
        /// Starts from a row that describes the default mode with every value as "-*-", then fills
        /// in what the device supports. In each outcome exactly one of UseDefault, UsePt1 and
        /// UseGradient is true, which the definition can use to pick the section to show.
        /// </summary>
        private ReportDataSource GetSettlingTimeExtReactivePowerControlChangeReportDataSource()
        {
            var wizardLogic = _container.Resolve<WizardLogic>();
            var bindingSource = new BindingSource();

            var reportData = new SettlingTimeExtReactivePowerControlChangeReportData
            {
                SettlingTime = "-*-",
                Mode = Resources.Localization.Default,
                UseDefault = true,
                UsePt1 = false,
                UseGradient = false,
                Pt1Time = "-*-",
                Pt1LowPriorityTime = "-*-",
                Gradient = "-*-",
                GradientLowPriority = "-*-"
            };

            // Without this support the row keeps every default, including the localized Default
            // mode.
            if (wizardLogic.Data.IsSettlingTimeForExtReactivePowerControlSupported)
            {
                reportData.SettlingTime = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F0}", wizardLogic.Data.SettlingTimeForExtReactivePowerControl);

                // Any mode other than Pt1 or LinearGradient keeps the Default flags, though the
                // settling time is already filled in.
                if (wizardLogic.Data.ExternalPowerReductionTime.IsPt1OrGradientSupported)
                {
                    var mode = wizardLogic.Data.ExternalPowerReductionTime.Mode;
                    if (mode == ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.Pt1)
                    {
                        reportData.Mode = Resources.Localization.PT1;
                        reportData.UseDefault = false;
                        reportData.UsePt1 = true;
                        reportData.Pt1Time = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F0}", wizardLogic.Data.ExternalPowerReductionTime.Pt1Time);
                        reportData.Pt1LowPriorityTime = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F0}", wizardLogic.Data.ExternalPowerReductionTime.Pt1LowPriorityTime);
                    }
                    else if (mode == ExternalPowerReductionTimeConfiguration.ExternalPowerReductionMode.LinearGradient)
                    {
                        reportData.Mode = Resources.Localization.PowerGradient;
                        reportData.UseDefault = false;
                        reportData.UseGradient = true;
                        reportData.Gradient = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F0}", wizardLogic.Data.ExternalPowerReductionTime.Gradient);
                        reportData.GradientLowPriority = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F0}", wizardLogic.Data.ExternalPowerReductionTime.GradientLowPriority);
                    }
                }
            }

            bindingSource.DataSource = reportData;

            return new ReportDataSource("LANRONIX_SettlingTimeExtReactivePowerControlChangeReportData", bindingSource);
        }

        /// <summary>
        /// A null configuration gives "-*-" in every field but VoltageRefIsInfo, which stays empty.
        /// Otherwise LVRT fields and HVRT fields show "---" when their own function is off, and the
        /// shared fields show "---" unless either is on. The thresholds are already percentages, so
        /// 90 shows "90 %", unlike the fraction values formatted with P elsewhere in this file.
        /// </summary>
        private ReportDataSource GetLvrtHvrtChangeReportDataSource()
        {
            var wizardLogic = _container.Resolve<WizardLogic>();
            var bindingSource = new BindingSource();

            var configuration = wizardLogic.Data.LvrtHvrtConfiguration;
            if (configuration != null)
            {
                bindingSource.DataSource = new LvrtHvrtChangeReportData
                {
                    EnableLvrt = configuration.EnableLvrt ? Resources.Localization.Enabled : Resources.Localization.Disabled,
                    EntryThresholdLvrt = configuration.EnableLvrt ? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F0} %", configuration.EntryThresholdLvrt) : "---",
                    ExitThresholdLvrt = configuration.EnableLvrt ? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F0} %", configuration.ExitThresholdLvrt) : "---",
                    KFactorLvrt = configuration.EnableLvrt ? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F1}", configuration.KFactorLvrt) : "---",

                    EnableHvrt = configuration.EnableHvrt ? Resources.Localization.Enabled : Resources.Localization.Disabled,
                    EntryThresholdHvrt = configuration.EnableHvrt ? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F0} %", configuration.EntryThresholdHvrt) : "---",
                    ExitThresholdHvrt = configuration.EnableHvrt ? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F0} %", configuration.ExitThresholdHvrt) : "---",
                    KFactorHvrt = configuration.EnableHvrt ? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F1}", configuration.KFactorHvrt) : "---",

                    FillUpWithActiveCurrent = (configuration.EnableLvrt || configuration.EnableHvrt) ? (configuration.FillUpWithActiveCurrent ? Resources.Localization.Enabled : Resources.Localization.Disabled) : "---",
                    AddReactivePowerBeforeFaultToKfactorCharacteristic = (configuration.EnableLvrt || configuration.EnableHvrt) ? (configuration.AddReactivePowerBeforeFaultToKfactorCharacteristic ? Resources.Localization.Enabled : Resources.Localization.Disabled) : "---",
                    RampTime = (configuration.EnableLvrt || configuration.EnableHvrt) ? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:F1} s", configuration.RampTime) : "---",
                    VoltageRefIsInfo = (configuration.EnableLvrt || configuration.EnableHvrt) ? (configuration.VoltageRefIsNominalVoltage ? Resources.Localization.VoltageRefIsNominalVoltage : Resources.Localization.VoltageRefIsFaultVoltage) : ""
                };
            }
            else
            {
                bindingSource.DataSource = new LvrtHvrtChangeReportData
                {
                    EnableLvrt = "-*-",
                    EntryThresholdLvrt = "-*-",
                    ExitThresholdLvrt = "-*-",
                    KFactorLvrt = "-*-",

                    EnableHvrt = "-*-",
                    EntryThresholdHvrt = "-*-",
                    ExitThresholdHvrt = "-*-",
                    KFactorHvrt = "-*-",

                    FillUpWithActiveCurrent = "-*-",
                    AddReactivePowerBeforeFaultToKfactorCharacteristic = "-*-",
                    RampTime = "-*-",
                    VoltageRefIsInfo = ""
                };
            }

            // Built on every SubreportProcessing call, even when SubReport10 was not loaded.
            return new ReportDataSource("LANRONIX_LvrtHvrtChangeReportData", bindingSource);
        }

        
        
        /// <summary>
        /// The preview passes the dialog's own report; printing and export pass nothing, get a new
        /// LocalReport and dispose it. Tasks other than the three cases below skip the switch and
        /// only receive the common parameters at the end.
        /// </summary>
        private LocalReport GenerateReport(LocalReport localReport = null)
        {
            var wizardLogic = _container.Resolve<WizardLogic>();

            if (localReport == null) localReport = new LocalReport();
            switch (_step.Task)
            {
                case WizardLogic.Tasks.Gip:
                    {
                        // The data sources are registered with empty BindingSources first; their
                        // DataSource is set after the definition has loaded, and the report reads
                        // them only when it is rendered.
                        var bindingSource1 = new BindingSource();
                        var bindingSource2 = new BindingSource();
                        localReport.DataSources.Add(new ReportDataSource("LANRONIX_GipChangeReportData", bindingSource1));
                        localReport.DataSources.Add(new ReportDataSource("LANRONIX_GipChangeReportData_Params", bindingSource2));

                        // The read-only protocol passes the read localization first and the change
                        // localization as the third argument; the editable one passes only the
                        // change localization.
                        TextReader tr;
                        if (!_step.ReadOnlyMode)
                        {
                            tr = Tools.ReportLocalization.GetLocalizedReport(
                                "LANRONIX.Reports.GipChangeReport.rdlc",
                                "LANRONIX.Resources.EnsChangeReportLocalization",
                                null);
                        }
                        else
                        {
                            tr = Tools.ReportLocalization.GetLocalizedReport(
                                "LANRONIX.Reports.GipChangeReport.rdlc",
                                "LANRONIX.Resources.EnsReadReportLocalization",
                                "LANRONIX.Resources.EnsChangeReportLocalization");
                        }

                        // A missing localized definition is raised as InvalidOperationException
                        // without a message, so it propagates to the button handler.
                        if (tr != null)
                        {
                            // Both other definition sources are cleared so that only the stream
                            // loaded next defines the report.
                            localReport.ReportPath = "";
                            localReport.ReportEmbeddedResource = "";
                            localReport.LoadReportDefinition(tr);
                        }
                        else
                        {
                            throw new InvalidOperationException();
                        }
                        // The report data is fetched after the definition has loaded.
                        // reportData.Params feeds the "_Params" table.
                        var reportData = _step.GetGipReportData();
                        bindingSource1.DataSource = reportData;
                        bindingSource2.DataSource = reportData.Params;
                        break;
                    }
                // The self-test report has three datasets: the header, its parameter list and its
                // measurements.
                case WizardLogic.Tasks.GipSelfTest:
                    {
                        var bindingSource1 = new BindingSource();
                        var bindingSource2 = new BindingSource();
                        var bindingSource3 = new BindingSource();
                        localReport.DataSources.Add(new ReportDataSource("LANRONIX_GipSelfTestReportData", bindingSource1));
                        localReport.DataSources.Add(new ReportDataSource("LANRONIX_GipSelfTestReportData_Params", bindingSource2));
                        localReport.DataSources.Add(new ReportDataSource("LANRONIX_GipSelfTestReportData_Measures", bindingSource3));

                        // This report has one localization and no read-only variant.
                        var tr = Tools.ReportLocalization.GetLocalizedReport(
                            "LANRONIX.Reports.GipSelfTestReport.rdlc",
                            "LANRONIX.Resources.GipSelfTestReportLocalization",
                            null);

                        if (tr != null)
                        {
                            localReport.ReportPath = "";
                            localReport.ReportEmbeddedResource = ""; 
                            localReport.LoadReportDefinition(tr);
                        }
                        else
                        {
                            throw new InvalidOperationException();
                        }
                        // The three tables of the self-test data feed the three sources registered
                        // above.
                        var reportData = _step.GetGipSelfTestReportData();
                        bindingSource1.DataSource = reportData;
                        bindingSource2.DataSource = reportData.Params;
                        bindingSource3.DataSource = reportData.Measures;
                        break;
                    }
                case WizardLogic.Tasks.PowerControl:
                    {
                        // One dataset carries the main power-control values; everything else
                        // reaches the report through subreports.
                        var bindingSource = new BindingSource();
                        localReport.DataSources.Add(new ReportDataSource("LANRONIX_PowerControlChangeReportData", bindingSource));

                        // The handler runs for each subreport instance the report processes and
                        // adds every power-control data source each time, whichever subreport
                        // asked. Because the data is fetched in the handler, the values are those
                        // of WizardLogic at render time.
                        localReport.SubreportProcessing += (o, e) =>
                        {
                            foreach (var dataSource in GetPowerControlReactivePowerChangeReportDataSource())
                            {
                                e.DataSources.Add(dataSource);
                            }
                            e.DataSources.Add(GetPowerControlEeg6ChangeReportDataSource());
                            e.DataSources.Add(GetPowerOverFrequencyChangeReportDataSource());
                            e.DataSources.Add(GetPowerOverVoltageChangeReportDataSource());
                            e.DataSources.Add(GetStartUpRampChangeReportDataSource());
                            e.DataSources.Add(GetSettlingTimeExtReactivePowerControlChangeReportDataSource());
                            e.DataSources.Add(GetLvrtHvrtChangeReportDataSource());
                        };

                        // The same localization pair is passed for the main report and every
                        // subreport, so all parts of one protocol use the same resource set.
                        string reportLocalization;
                        string reportLocalizationFallback = null;
                        if (!_step.ReadOnlyMode)
                        {
                            reportLocalization = "LANRONIX.Resources.PowerControlChangeReportLocalization";
                        }
                        else
                        {
                            reportLocalization = "LANRONIX.Resources.PowerControlReadReportLocalization";
                            reportLocalizationFallback = "LANRONIX.Resources.PowerControlChangeReportLocalization";
                        }

                        TextReader tr = Tools.ReportLocalization.GetLocalizedReport("LANRONIX.Reports.PowerControlChangeReport.rdlc", reportLocalization, reportLocalizationFallback);
                        if (tr != null)
                        {
                            localReport.ReportPath = "";
                            localReport.ReportEmbeddedResource = "";
                            localReport.LoadReportDefinition(tr);

                            // The first subreport, "SubReport", has no flag because it is always
                            // loaded; SubReport6 has one but is always set to true.
                            var showSubReport2 = false;
                            var showSubReport3 = false;
                            var showSubReport4 = false;
                            var showSubReport5 = false;
                            var showSubReport6 = false;
                            var showSubReport7 = false;
                            var showSubReport8 = false;
                            var showSubReport9 = false;
                            var showSubReport10 = false;

                            // The normal reactive-power configuration is loaded without renaming;
                            // an unknown subtype throws NotSupportedException from GetRpcReport.
                            tr = GetRpcReport(_step.FixedReactivePower, false, reportLocalization, reportLocalizationFallback);
                            localReport.LoadSubreportDefinition("SubReport", tr);

                            // Same conditions as the fallback datasets in
                            // GetPowerControlReactivePowerChangeReportDataSource, so a loaded
                            // subreport always finds its data.
                            if (wizardLogic.Data.IsExternalControlFallbackStrategySupported)
                            {
                                tr = Tools.ReportLocalization.GetLocalizedReport("LANRONIX.Reports.PowerControlFallbackTimeoutStrategy.rdlc", reportLocalization, reportLocalizationFallback);
                                localReport.LoadSubreportDefinition("SubReport2", tr);
                                showSubReport2 = true;

                                if (wizardLogic.Data.ExternalControlFallbackStrategySelection == ReactivePowerStrategySelection.UseFallback)
                                {
                                    // The fallback definition is renamed to the "_Fallback"
                                    // datasets, so it can sit beside "SubReport" even when both
                                    // use the same definition file.
                                    tr = GetRpcReport(wizardLogic.Data.FixedReactivePowerFallback, true, reportLocalization, reportLocalizationFallback);
                                    localReport.LoadSubreportDefinition("SubReport3", tr);
                                    showSubReport3 = true;
                                }

                                
                            }


                            // Matches the IsBlank check that adds the online dataset.
                            if (!_step.MmiEvuConfiguration.IsBlank)
                            {
                                tr = Tools.ReportLocalization.GetLocalizedReport("LANRONIX.Reports.PowerControlOnlineChangeReport.rdlc", reportLocalization, reportLocalizationFallback);
                                localReport.LoadSubreportDefinition("SubReport4", tr);
                                showSubReport4 = true;
                            }

                            // Matches the support check inside
                            // GetSettlingTimeExtReactivePowerControlChangeReportDataSource.
                            if (wizardLogic.Data.IsSettlingTimeForExtReactivePowerControlSupported)
                            {
                                tr = Tools.ReportLocalization.GetLocalizedReport("LANRONIX.Reports.SettlingTimeExtReactivePowerControlChangeReport.rdlc", reportLocalization, reportLocalizationFallback);
                                localReport.LoadSubreportDefinition("SubReport5", tr);
                                showSubReport5 = true;
                            }

                            // Loaded unconditionally, unlike the subreports around it.
                            tr = Tools.ReportLocalization.GetLocalizedReport("LANRONIX.Reports.PowerControlLimitationChangeReport.rdlc", reportLocalization, reportLocalizationFallback);
                            localReport.LoadSubreportDefinition("SubReport6", tr);
                            showSubReport6 = true;

                            // The over-frequency and over-voltage subreports need both device
                            // support and the function enabled (for P(f), its reduction or its
                            // increase). Their data sources are still built in every
                            // SubreportProcessing call.
                            if (_step.IsPfConfigurationSupported && (wizardLogic.Data.PowerOverFrequencyReductionEnabled || wizardLogic.Data.PowerOverFrequencyIncreaseEnabled))
                            {
                                tr = Tools.ReportLocalization.GetLocalizedReport("LANRONIX.Reports.PowerOverFrequencyChangeReport.rdlc", reportLocalization, reportLocalizationFallback);
                                localReport.LoadSubreportDefinition("SubReport7", tr);
                                showSubReport7 = true;
                            }

                            // The over-voltage subreport needs device support and the function
                            // enabled.
                            if (_step.IsPuConfigurationSupported && wizardLogic.Data.PowerOverVoltageEnabled)
                            {
                                tr = Tools.ReportLocalization.GetLocalizedReport("LANRONIX.Reports.PowerOverVoltageChangeReport.rdlc", reportLocalization, reportLocalizationFallback);
                                localReport.LoadSubreportDefinition("SubReport8", tr);
                                showSubReport8 = true;
                            }

                            // Depends only on device support; the start-up ramp data is always
                            // built.
                            if (_step.IsStartUpRampConfigurationSupported)
                            {
                                tr = Tools.ReportLocalization.GetLocalizedReport("LANRONIX.Reports.StartUpRampChangeReport.rdlc", reportLocalization, reportLocalizationFallback);
                                localReport.LoadSubreportDefinition("SubReport9", tr);
                                showSubReport9 = true;
                            }

                            // Depends only on device support; when the configuration is null its
                            // data shows placeholders.
                            if (_step.IsLvrtHvrtConfigurationSupported)
                            {
                                tr = Tools.ReportLocalization.GetLocalizedReport("LANRONIX.Reports.LvrtHvrtChangeReport.rdlc", reportLocalization, reportLocalizationFallback);
                                localReport.LoadSubreportDefinition("SubReport10", tr);
                                showSubReport10 = true;
                            }

                            // SetParameters checks the names against the loaded definition, so it
                            // must follow LoadReportDefinition. The values are the strings "true"
                            // and "false".
                            localReport.SetParameters(new[] { 
                                new ReportParameter("ShowSubReport2", showSubReport2 ? "true" : "false"), 
                                new ReportParameter("ShowSubReport3", showSubReport3 ? "true" : "false"),
                                new ReportParameter("ShowSubReport4", showSubReport4 ? "true" : "false"),
                                new ReportParameter("ShowSubReport5", showSubReport5 ? "true" : "false"),
                                new ReportParameter("ShowSubReport6", showSubReport6 ? "true" : "false"),
                                new ReportParameter("ShowSubReport7", showSubReport7 ? "true" : "false"),
                                new ReportParameter("ShowSubReport8", showSubReport8 ? "true" : "false"),
                                new ReportParameter("ShowSubReport9", showSubReport9 ? "true" : "false"),
                                new ReportParameter("ShowSubReport10", showSubReport10 ? "true" : "false")
                            });                          
                        }
                        else
                        {
                            // As above, a missing main definition ends rendering here before any
                            // parameters are set.
                            throw new InvalidOperationException();
                        }


                        // The main dataset is bound last, after all subreport definitions have
                        // been loaded.
                        bindingSource.DataSource = _step.GetPowerControlReportData();
                        break;
                    }
            }

            // Set for every task, so each main definition must declare both IsDemo and ProtocolId.
            // The "N" format writes the Guid as 32 hex digits without hyphens.
            localReport.SetParameters(new ReportParameter("IsDemo", "true"));
            localReport.SetParameters(new ReportParameter("ProtocolId", _step.ProtocolId.ToString("N")));
            // Refresh makes the report process again with the data and parameters set above, which
            // matters for a report already shown in a viewer.
            localReport.Refresh();
            return localReport;
        }

        /// <summary>
        /// Renders one EMF stream per page into memory, asks for a printer, then draws the pages in
        /// order. The step is marked printed only after Print has run; an empty render or a
        /// cancelled dialog leaves it unmarked.
        /// </summary>
        private void PrintReport()
        {
            using (var localReport = GenerateReport())
            {
                var streams = new List<Stream>();
                Warning[] warnings;
                // The page is A4, 8.26 × 11.69 inches, with about 1 cm top and bottom and 2 cm
                // left and right margins, the same settings as the PDF export.
                localReport.Render(
                    "Image",
                    "<DeviceInfo>" +
                    "  <OutputFormat>EMF</OutputFormat>" +
                    "  <PageWidth>8.26in</PageWidth>" +
                    "  <PageHeight>11.69in</PageHeight>" +
                    "  <MarginTop>0.39in</MarginTop>" +
                    "  <MarginLeft>0.78in</MarginLeft>" +
                    "  <MarginRight>0.78in</MarginRight>" +
                    "  <MarginBottom>0.39in</MarginBottom>" +
                    "</DeviceInfo>",
                    (name, extension, encoding, mimeType, willSeek) =>
                    {
                        // The renderer calls this once for each stream it needs, so the list holds
                        // the pages in render order.
                        Stream stream = new MemoryStream();
                        streams.Add(stream);
                        return stream;
                    },
                    out warnings);
                // With nothing rendered the method returns before the print dialog appears.
                if (streams.Count == 0)
                {
                    return;
                }
                // Rendering leaves each stream at its end; Metafile reads from the current
                // position, so each stream is rewound first.
                foreach (Stream stream in streams)
                {
                    stream.Position = 0;
                }
                using (var printDocument = new System.Drawing.Printing.PrintDocument())
                {
                    // Cancelling returns here, after rendering and before anything is printed.
                    if (printDialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    // Same replacements as in the save handler; the result names the print job,
                    // without the ".pdf" extension.
                    string safeInverterName = _step.InverterName;
                    safeInverterName = safeInverterName.Replace('\\', '-').Replace('/', '-');
                    safeInverterName = safeInverterName.Replace(':', '-');
                    safeInverterName = safeInverterName.Replace('*', '-');
                    safeInverterName = safeInverterName.Replace('?', '-');
                    safeInverterName = safeInverterName.Replace('"', '-');
                    safeInverterName = safeInverterName.Replace('<', '-').Replace('>', '-');
                    safeInverterName = safeInverterName.Replace('|', '-');
                    string filename = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Set_{0}_{1}", safeInverterName, _step.SerialNo);

                    // Captured by the PrintPage handler, so it counts pages across its calls,
                    // starting at the first stream.
                    var currentPageIndex = 0;
                    printDocument.DocumentName = filename;
                    printDocument.PrinterSettings = printDialog.PrinterSettings;
                    printDocument.PrintPage += (sender, ev) =>
                    {
                        var pageImage = new Metafile(streams[currentPageIndex]);
                        // The Graphics origin sits at the printable area, so subtracting the hard
                        // margins moves the rectangle to the paper's corner and the page image,
                        // which already holds its own margins, covers the full sheet. For example,
                        // a hard margin of 16 hundredths of an inch puts Left at −16.
                        var pageBounds = new Rectangle(ev.PageBounds.Left - (int)ev.PageSettings.HardMarginX,
                                                       ev.PageBounds.Top - (int)ev.PageSettings.HardMarginY,
                                                       ev.PageBounds.Width, ev.PageBounds.Height);
                        // The white fill comes first so that parts of the page the metafile does
                        // not cover are painted white.
                        ev.Graphics.FillRectangle(Brushes.White, pageBounds);
                        ev.Graphics.DrawImage(pageImage, pageBounds);
                        // Each page's Metafile is disposed right after drawing, so only one page
                        // image is held at a time.
                        pageImage.Dispose();
                        currentPageIndex++;
                        // Stops after the last stream; with three pages the third call sets the
                        // index to 3 and HasMorePages to false.
                        ev.HasMorePages = currentPageIndex < streams.Count;
                    };
                    printDocument.Print();
                }
                _step.PrintedOrSaved();
            }
        }

        /// <summary>
        /// Renders the whole report to PDF bytes with the same page setup as printing and writes
        /// them to the path. Only the bytes are used; the other output values are ignored.
        /// </summary>
        private void ExportReportPdf(string path)
        {
            using (var localReport = GenerateReport())
            {
                string mimeType;
                string encoding;
                string filenameExtension;
                string[] streamids;
                Warning[] warnings;
                var bytes = localReport.Render(
                    "PDF",
                    "<DeviceInfo>" +
                    "  <OutputFormat>PDF</OutputFormat>" +
                    "  <PageWidth>8.26in</PageWidth>" +
                    "  <PageHeight>11.69in</PageHeight>" +
                    "  <MarginTop>0.39in</MarginTop>" +
                    "  <MarginLeft>0.78in</MarginLeft>" +
                    "  <MarginRight>0.78in</MarginRight>" +
                    "  <MarginBottom>0.39in</MarginBottom>" +
                    "</DeviceInfo>",
                    out mimeType,
                    out encoding,
                    out filenameExtension,
                    out streamids,
                    out warnings);

                // File.Create overwrites an existing file, so a name the operator chose in the
                // dialog replaces that file.
                var fs = File.Create(path);
                fs.Write(bytes, 0, bytes.Length);
                fs.Close();
            }
        }

        
        /// <summary>
        /// Chooses the subreport definition for the concrete reactive-power type. For the fallback
        /// copy, the dataset names get the suffix "_Fallback", so the same definition can be loaded
        /// a second time and bind to the separate data sources that AddReactivePowerDataSources adds
        /// with isFallback set. The names here and in AddReactivePowerDataSources must change
        /// together. FixedReactivePowerNone needs no rename because AddReactivePowerDataSources adds
        /// no data for it. An unknown subtype throws NotSupportedException here, while
        /// AddReactivePowerDataSources adds nothing for it.
        /// </summary>
        private static TextReader GetRpcReport(FixedReactivePower rpc, bool isFallback, string reportLocalization, string reportLocalizationFallback)
        {
            // The no-Q definition is returned unchanged even for the fallback copy.
            if (rpc is FixedReactivePowerNone)
            {
                return ReportLocalization.GetLocalizedReport(
                                               "LANRONIX.Reports.PowerControlFixedNoQChangeReport.rdlc",
                                               reportLocalization,
                                               reportLocalizationFallback);
            }
            else if (rpc is FixedReactivePowerCosPhi)
            {
                var result = ReportLocalization.GetLocalizedReport(
                           "LANRONIX.Reports.PowerControlFixedCosPhiChangeReport.rdlc",
                           reportLocalization,
                           reportLocalizationFallback);
                // Renaming "…ChangeReportData" also renames any dataset that begins with it; the
                // cos φ case has no such second dataset.
                return (isFallback ? ReplaceStringInReportDefinition(result, "LANRONIX_PowerControlFixedCosPhiChangeReportData", "LANRONIX_PowerControlFixedCosPhiChangeReportData_Fallback") : result);
            }
            else if (rpc is FixedReactivePowerQ)
            {
                var result = ReportLocalization.GetLocalizedReport(
                            "LANRONIX.Reports.PowerControlFixedQChangeReport.rdlc",
                            reportLocalization,
                            reportLocalizationFallback);
                return (isFallback ? ReplaceStringInReportDefinition(result, "LANRONIX_PowerControlFixedQChangeReportData", "LANRONIX_PowerControlFixedQChangeReportData_Fallback") : result);
            }
            else if (rpc is FixedReactivePowerCosPhiPCharacteristic)
            {
                var result = ReportLocalization.GetLocalizedReport(
                            "LANRONIX.Reports.PowerControlFixedCosPhiPCharacteristicChangeReport.rdlc",
                            reportLocalization,
                            reportLocalizationFallback);
                // The one replacement renames both the header dataset and its "_Params" table.
                return (isFallback ? ReplaceStringInReportDefinition(result, "LANRONIX_PowerControlFixedCosPhiPCharacteristicChangeReportData", "LANRONIX_PowerControlFixedCosPhiPCharacteristicChangeReportData_Fallback") : result);
            }
            else if (rpc is FixedReactivePowerQuCharacteristic)
            {
                var result = ReportLocalization.GetLocalizedReport(
                            "LANRONIX.Reports.PowerControlFixedQUCharacteristicChangeReport.rdlc",
                            reportLocalization,
                            reportLocalizationFallback);
                return (isFallback ? ReplaceStringInReportDefinition(result, "LANRONIX_PowerControlFixedQUCharacteristicChangeReportData", "LANRONIX_PowerControlFixedQUCharacteristicChangeReportData_Fallback") : result);
            }
            else if (rpc is FixedReactivePowerQpCharacteristic)
            {
                var result = ReportLocalization.GetLocalizedReport(
                          "LANRONIX.Reports.PowerControlFixedQPCharacteristicChangeReport.rdlc",
                          reportLocalization,
                          reportLocalizationFallback);
                // As in the cos φ(P) case, the "_Params" table is renamed along with the header.
                return (isFallback ? ReplaceStringInReportDefinition(result, "LANRONIX_PowerControlFixedQPCharacteristicChangeReportData", "LANRONIX_PowerControlFixedQPCharacteristicChangeReportData_Fallback") : result);
            }
            else
            {
                // Reached by any FixedReactivePower subtype not listed above, and GenerateReport
                // does not catch it.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Reads the whole definition and replaces every occurrence of oldName, so a dataset name
        /// that begins with oldName is renamed as well. For example, "…ChangeReportData_Params"
        /// becomes "…ChangeReportData_Fallback_Params", which is the name AddReactivePowerDataSources
        /// gives the fallback point table. If oldName does not occur at all, this throws, so a definition whose
        /// dataset was renamed fails here instead of rendering without data. The passed reader is
        /// consumed to its end and cannot be read again.
        /// </summary>
        internal static TextReader ReplaceStringInReportDefinition(TextReader reader, string oldName, string newName)
        {
            // The whole definition is held in memory as one string, so the replacement sees every
            // occurrence.
            var stringRead = reader.ReadToEnd();
            if (!stringRead.Contains(oldName)) throw new InvalidOperationException();
            // A new StringReader holds the renamed text and can be passed straight to
            // LoadSubreportDefinition.
            return new StringReader(stringRead.Replace(oldName, newName));
        }
    }
}

/*
 * Supplies the last wizard page: it exposes read-only views of the data and settings gathered by
 * the wizard, and builds three report objects from them. Every value is read from WizardLogic or
 * WizardLogic.Data at the moment it is used, so a report shows the data as it stands when its
 * builder is called. Navigation stays locked until PrintedOrSaved is called, and each entry into
 * the step starts a new protocol id. All three report builders fill the same header: program
 * version, user, the three addresses, today's date and a three-line inverter block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LightCore;
using LANRONIX.Device;
using LANRONIX.Device.Contracts;
using LANRONIX.Device.Swr2;
using LANRONIX.Tools;
using LANRONIX.UI.Panels;
using LANRONIX.Wizard;

namespace LANRONIX.Wizard.Steps
{
   /// <summary>
   ///   Kapselt alle im Verlaufsprotokoll abgelegten Informationen und sorgt für
   ///   die Anzeige des Verlaufsprotokolls.
   /// </summary>
   internal class ProtocolStep : WizardLogicStep
   {
      #region Felder

      /// <summary>
      /// Empty until the step is first entered, and replaced on every Enter.
      /// </summary>
      private Guid _protocolId;

      #endregion Felder

      #region Konstruktor

      /// <summary>
      ///   Initialisiert eine Instanz der <see cref="ProtocolStep"/> Klasse.
      /// </summary>
      /// <param name="container">Der Container.</param>
      /// <param name="logic">Die WizardLogic-Instanz.</param>
      public ProtocolStep(IContainer container, WizardLogic logic)
         : base(container, logic)
      {
         Panel = new ProtocolPanel(container, this);
         // All three buttons start disabled so the page cannot be left before the protocol is
         // printed or saved; PrintedOrSaved later unlocks Next and Cancel, but Previous stays
         // disabled.
         AllowPrevious = false;
         AllowNext = false;
         AllowCancel = false;
         Enter += StepEnter;
      }

      #endregion Konstruktor

      #region Ereignisse

      private void StepEnter(object sender, EventArgs eventArgs)
      {
         // A fresh Guid on each entry, so entering the step again gives a ProtocolId that differs
         // from the previous run.
         _protocolId = Guid.NewGuid();
      }

      #endregion Ereignisse

      #region Eigenschaften

      /// <summary>
      /// Gibt die Id des aktuellen Protokolls zurück
      /// </summary>
      public Guid ProtocolId
      {
         get { return _protocolId; }
      }

      public double NominalMaxAcApparentPower
      {
         get { return WizardLogic.Data.NominalMaxAcApparentPower; }
      }

      public double MaxDeltaCosPhiForCosPhi
      {
         get { return WizardLogic.Data.MaxDeltaCosPhiForCosPhi; }
      }

      public Mmi.EvuConfiguration MmiEvuConfiguration
      {
         get { return WizardLogic.Data.MmiEvuConfiguration; }
      }

      public FixedReactivePower FixedReactivePower
      {
         get { return WizardLogic.Data.FixedReactivePower; }
      }

      #endregion Eigenschaften

      #region Methoden

      public override bool Validate()
      {
         // Always passes; whether the page can be left depends only on the Allow flags.
         return true;
      }

      public void PrintedOrSaved()
      {
         AllowNext = true;
         AllowCancel = true;
      }

      #endregion

      #region Protocol

      public WizardLogic.Tasks Task
      {
         get { return WizardLogic.Task; }
      }

      public bool ReadOnlyMode
      {
         get { return WizardLogic.ReadOnlyMode; }
      }

      private string AuthenticatedUser
      {
         get { return WizardLogic.AuthenticatedUser; }
      }

      public SerialNo SerialNo
      {
         get { return WizardLogic.Data.SerialNo; }
      }

      private string ProductName
      {
         get { return WizardLogic.Data.ProductName; }
      }

      private string ArticleNoText
      {
         get { return WizardLogic.Data.ArticleNoText; }
      }

      public string InverterName
      {
         get { return WizardLogic.Data.InverterName; }
      }

      private UtilityAddress AddressUtility
      {
         get { return WizardLogic.Data.AddressUtility; }
      }

      private FitterAddress AddressFitter
      {
         get { return WizardLogic.Data.AddressFitter; }
      }

      private StationAddress AddressStation
      {
         get { return WizardLogic.Data.AddressStation; }
      }

      public IEnumerable<GipParameter> GipParameters
      {
         get
         {
            // Keeps only parameters whose Target is among the changeable targets for the device's
            // PowerId and GIP API version, then sorts them by the parameters' own ordering. The
            // target list is fetched again for each parameter, and the whole query runs again on
            // every read of the property.
            return WizardLogic.Data.GipParameters.Where(
               p => GipParameter.GetChangeableTargets(WizardLogic.Data.PowerId, WizardLogic.Data.GipApiInfo.ApiVersion).Contains(p.Target))
               .OrderBy(p => p);
         }
      }

      public string ProtocolPath
      {
         get
         {
            // The path is taken from whatever Settings instance the container returns at the time
            // of the read.
            var settings = _container.Resolve<Settings>();
            return settings.ProtocolPath;
         }
      }

      public Boolean IsPfConfigurationSupported
      {
         get { return WizardLogic.Data.AllowPowerOverFrequency; }
      }

      public Boolean IsPuConfigurationSupported
      {
         get { return WizardLogic.Data.IsPowerOverVoltageSupported; }
      }

      public Boolean IsLvrtHvrtConfigurationSupported
      {
         get { return WizardLogic.Data.IsLvrtHvrtSupported; }
      }

      public Boolean IsRoCoFSupported
      {
         get { return WizardLogic.Data.IsRoCoFSupported; }
      }

      public Boolean IsStartUpRampConfigurationSupported
      {
         get { return WizardLogic.Data.IsStartUpRampSupported; }
      }

      public GipChangeReportData GetGipReportData()
      {
         var reportData = new GipChangeReportData
         {
            Version = string.Format(CultureInfo.CurrentCulture, " v{0}", typeof(Program).Assembly.GetName().Version.ToString(3)),
            UserId = AuthenticatedUser,
            UtilityAddress = AddressUtility.ToString(),
            FitterAddress = AddressFitter.ToString(),
            StationAddress = AddressStation.ToString(),
            Date = DateTime.Now.ToShortDateString(),
            InverterInfo = string.Format(
            CultureInfo.CurrentCulture,
            "{0}\n{3} {1}\n{4} {2}",
            ProductName,
            ArticleNoText,
            SerialNo,
            Resources.Localization.ProtocolPanelArticleNo,
            Resources.Localization.ProtocolPanelSerialNo)
         };

         // Makes one report row per filtered parameter, in sorted order. The type checks below are
         // tried in turn and the first match wins; a parameter that matches none of them gets only
         // its Target.
         reportData.Params.AddRange(GipParameters.Select(p =>
         {
            var param = new GipParameterReportData
            {
               Target = p.Target.GetFriendlyName(),
            };

            if (p is GipParameterLimitAndTime)
            {
               GipParameterLimitAndTime gipParameter = (GipParameterLimitAndTime)p;
               // The limit is printed with as many decimals as the parameter asks for, so a limit
               // of 1.5 with two decimal places and unit V gives "1.50V" in a culture that uses a
               // point.
               param.Data1 = gipParameter.Limit.ToString("F" + gipParameter.LimitDecimalPlaces.ToString(CultureInfo.CurrentCulture), CultureInfo.CurrentCulture) + gipParameter.Unit;
               // A NaN time is shown as "-*-", the same mark used for absent values; any other
               // time gets three decimals and "s", so 0.2 gives "0.200s".
               param.Data2 = (float.IsNaN(gipParameter.Time) ? "-*-" : gipParameter.Time.ToString("F3", CultureInfo.CurrentCulture) + "s");
            }
            else if (p is GipParameterLimit)
            {
               GipParameterLimit gipParameter = (GipParameterLimit)p;
               param.Data1 = gipParameter.Limit.ToString("F" + gipParameter.LimitDecimalPlaces.ToString(CultureInfo.CurrentCulture), CultureInfo.CurrentCulture) + gipParameter.Unit;
               param.Data2 = "-*-";
            }
            else if (p is GipParameterTime)
            {
               GipParameterTime gipParameter = (GipParameterTime)p;
               // Time-only parameters use one decimal instead of three, so 20 gives "20.0s", and
               // the second column is left as "-*-".
               param.Data1 = gipParameter.Time.ToString("F1", CultureInfo.CurrentCulture) + "s";
               param.Data2 = "-*-";
            }

            return param;
         }));

         return reportData;
      }

      public PowerControlChangeReportData GetPowerControlReportData()
      {
         var reportData = new PowerControlChangeReportData
                  {
                     Version = string.Format(CultureInfo.CurrentCulture, " v{0}", typeof(Program).Assembly.GetName().Version.ToString(3)),
                     UserId = AuthenticatedUser,
                     UtilityAddress = AddressUtility.ToString(),
                     FitterAddress = AddressFitter.ToString(),
                     StationAddress = AddressStation.ToString(),
                     Date = DateTime.Now.ToShortDateString()
                  };

         // This report carries only the header; no parameter rows are added.
         reportData.InverterInfo = string.Format(
            CultureInfo.CurrentCulture,
            "{0}\n{3} {1}\n{4} {2}",
            ProductName,
            ArticleNoText,
            SerialNo,
            Resources.Localization.ProtocolPanelArticleNo,
            Resources.Localization.ProtocolPanelSerialNo);

         return reportData;
      }

      public GipSelfTestReportData GetGipSelfTestReportData()
      {
         var reportData = new GipSelfTestReportData
         {
            Version = string.Format(CultureInfo.CurrentCulture, " v{0}", typeof(Program).Assembly.GetName().Version.ToString(3)),
            UserId = AuthenticatedUser,
            UtilityAddress = AddressUtility.ToString(),
            FitterAddress = AddressFitter.ToString(),
            StationAddress = AddressStation.ToString(),
            Date = DateTime.Now.ToShortDateString(),
            InverterInfo = string.Format(
                  CultureInfo.CurrentCulture,
                  "{0}\n{3} {1}\n{4} {2}",
                  ProductName,
                  ArticleNoText,
                  SerialNo,
                  Resources.Localization.ProtocolPanelArticleNo,
                  Resources.Localization.ProtocolPanelSerialNo)
         };

         // Self-test rows keep the order of the stored self-test parameters and, unlike the GIP
         // report, are neither filtered nor sorted. Phase is zero-based in the data and printed
         // one-based, so 0 becomes "L1", and a NaN result time is shown as "-*-".
         reportData.Params.AddRange(WizardLogic.Data.GipSelfTestParameters.Select(p =>
            new GipSelfTestParameterReportData
            {
               Target = p.Target.GetFriendlyName(),
               Phase = "L" + (p.Phase + 1).ToString(CultureInfo.CurrentCulture),
               Limit = p.Limit.ToString("F2", CultureInfo.CurrentCulture) + p.Unit,
               ResultTime = !float.IsNaN(p.ResultTime) ? p.ResultTime.ToString("F3", CultureInfo.CurrentCulture) + "s" : "-*-",
               State = p.State.GetFriendlyName(),
               Time = p.Time.ToString("F3", CultureInfo.CurrentCulture) + "s"
            }));

         // Tolerance uses the percent format, which multiplies by 100, so 0.015 becomes 1.50 with
         // the current culture's percent sign; both measured values get two decimals and the unit.
         reportData.Measures.AddRange(WizardLogic.Data.GipSelfTestMeasures.Select(m =>
            new GipSelfTestMeasureReportData
            {
               Measure = m.Measure.GetFriendlyName(),
               ExternalValue = m.ExternalValue.ToString("F2", CultureInfo.CurrentCulture) + m.Unit,
               InternalValue = m.InternalValue.ToString("F2", CultureInfo.CurrentCulture) + m.Unit,
               Tolerance = m.Tolerance.ToString("P2", CultureInfo.CurrentCulture),
            }));

         return reportData;
      }
      #endregion
   }
}

/*
 * Holds the task the user picks (Mode, PowerControl by default) and, when the user moves on,
 * checks over the device connection whether that task can run. Validate first hands the mode to
 * WizardLogic. For every mode except Gip, it then reads the analog input function from the device
 * and checks the stored reactive-power settings against what the device allows. It asks the user
 * before dropping an unsupported fixed setting. AllowGipSelfTest combines the inverter's
 * generation with a fixed table of power ids that the static constructor fills once.
 */
using System;
using System.Collections.Generic;
using LANRONIX.Device;
using LANRONIX.Device.Contracts;
using LANRONIX.Resources;
using LANRONIX.Tools;
using LANRONIX.UI.Panels;
using LANRONIX.Wizard;
using CAsoft.IO.Spf;
using LightCore;

namespace LANRONIX.Wizard.Steps
{
   /// <summary>
   /// Kapselt die Einstellungen zur aktuellen Aufgabe und zeigt den Dialog
   /// zur Aufgabenbestimmung.
   /// </summary>
   internal class TaskStep : WizardLogicStep
   {
      #region Fields

      /// <summary>
      /// Power ids for which the self-test is offered. The inverter must also be of the second
      /// generation (StringInverterSecondGeneration).
      /// </summary>
      private static readonly List<uint> GipSelfTestPowerIdList;

      #endregion Fields

      #region Constructor

      /// <summary>
      /// Initialisiert eine Instanz der <see cref="TaskStep"/> Klasse.
      /// </summary>
      /// <param name="container">The container.</param>
      /// <param name="logic">Die WizardLogic-Instanz.</param>
      public TaskStep(IContainer container, WizardLogic logic)
         : base(container, logic)
      {
         // PowerControl stays the selected task until the panel changes Mode.
         Mode = WizardLogic.Modes.PowerControl;
         Panel = new TaskPanel(this);
         AllowPrevious = true;
         AllowNext = true;
         AllowCancel = true;
      }

      #endregion Constructor

      #region Properties

      public WizardLogic.Modes Mode
      {
         get;
         set;
      }

      public bool AllowGipSelfTest
      {
         get
         {
            // The inverter is resolved from the container on every read; the self-test is offered
            // only when the generation matches and the exact PowerId appears in the table.
            Inverter inverter = _container.Resolve<Inverter>();
            return inverter.Generation == InverterGeneration.StringInverterSecondGeneration && GipSelfTestPowerIdList.Contains(WizardLogic.Data.PowerId);
         }
      }

      public bool ReadOnlyMode
      {
         get { return WizardLogic.ReadOnlyMode; }
      }

      #endregion Properties

      #region Methods

      static TaskStep()
      {
         // Filled once, before the class is first used; the lookup is an exact match against these
         // values.
         GipSelfTestPowerIdList = new List<uint>()
                                     {
                                        3001, 3002,
                                        4201, 4600, 5501,
                                        7001,
                                        8301, 8500,
                                        10001, 10010,
                                        12000, 12010,
                                        15000, 15010,
                                        17000, 17010,
                                        20000, 20001, 20010,
                                        36000, 36001, 36010
                                     };
      }

      /// <summary>
      /// Validates this instance.
      /// </summary>
      /// <returns>
      ///   <c>true</c> wenn alle Angaben vom Benutzer gültig sind und zum nächsten Schritt gegangen werden kann;
      ///   Andernfalls <c>false</c>.
      /// </returns>
      public override bool Validate()
      {
         // The mode is handed over before any check, so it stays set even when validation later
         // returns false.
         WizardLogic.SetMode(Mode);

         Mmi mmiFunctions = _container.Resolve<Mmi>();
         using (WorkingHelper workingHelper = new WorkingHelper())
         {
            // Every return path below leaves both using blocks, including the early false returns
            // and the exception handler, so the SpfAutoOffline object and then the working helper
            // are disposed each time.
            using (new SpfAutoOffline(_container.Resolve<Spf>()))
            {
               try
               {
                  workingHelper.SetWorkingInfo(Localization.ConnectionStepReadProductData);
                  workingHelper.SetWorkingProgress(30);

                  // Gip mode skips the analog input and reactive-power checks and ends with true
                  // unless communication fails.
                  if (Mode != WizardLogic.Modes.Gip)
                  {
                     try
                     {
                        // There are three outcomes: exactly 0x30 rejects with the not-supported
                        // message, any value outside 0x30 to 0x35 rejects with the not-checked
                        // message, and 0x31 to 0x35 continue.
                        byte input = mmiFunctions.ReadAnalogInputFunction();
                        if (input == 0x30)
                        {
                           MessageBoxEx.Show(Program.MainForm, Localization.TaskStepReactivePowerNotSupported, Localization.GlobalError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                           return false;
                        }
                        else if (input < 0x30 || input > 0x35)
                        {
                           MessageBoxEx.Show(Program.MainForm, Localization.TaskStepReactivePowerNotChecked, Localization.GlobalError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                           return false;
                        }
                     }
                     catch (NotSupportedException ex)
                     {
                        // A device that cannot report the function is treated like the value 0x30:
                        // the error is logged and the same warning is shown.
                        Program.WriteErrorLog(ex);
                        MessageBoxEx.Show(Program.MainForm, Localization.TaskStepReactivePowerNotSupported, Localization.GlobalError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;
                     }
                     
                     workingHelper.SetWorkingProgress(100);
                     bool hasUnsupportedFixedQCommand = false;

                     // All 16 configuration entries are scanned. hasUnsupportedFixedQCommand becomes
                     // true if any entry uses a fixed-Q command while Q is not allowed.
                     for (var i = 0; i < 16; i++)
                     {
                        if (WizardLogic.Data.MmiEvuConfiguration[i].ReactivePowerCommand is Mmi.EvuCommandFixedQ && !WizardLogic.Data.AllowReactivePowerQ)
                        {
                           hasUnsupportedFixedQCommand = true;
                        }
                     }

                     // A setting counts as unsupported when the fixed reactive power is a Q value
                     // without Q permission, or a Q(U) characteristic without that permission, or
                     // when the loop found any fixed-Q command.
                     if ((WizardLogic.Data.FixedReactivePower is FixedReactivePowerQ && !WizardLogic.Data.AllowReactivePowerQ)
                         || (WizardLogic.Data.FixedReactivePower is FixedReactivePowerQuCharacteristic && !WizardLogic.Data.AllowReactivePowerQuCharacteristic)
                         || hasUnsupportedFixedQCommand)
                     {
                        // Any answer other than Yes, including closing the box, keeps the user on
                        // this step.
                        if (MessageBoxEx.Show(Program.MainForm, Localization.NotSupportedQMode, Localization.GlobalError, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
                        {
                           return false;
                        }

                        // Only the fixed setting is reset to FixedReactivePowerNone; fixed-Q
                        // commands in the EVU configuration stay as they are.
                        if ((WizardLogic.Data.FixedReactivePower is FixedReactivePowerQ && !WizardLogic.Data.AllowReactivePowerQ)
                           || (WizardLogic.Data.FixedReactivePower is FixedReactivePowerQuCharacteristic && !WizardLogic.Data.AllowReactivePowerQuCharacteristic))
                        {
                           WizardLogic.Data.FixedReactivePower = new FixedReactivePowerNone();
                        }

                        return true;
                     }
                  }
                  else
                  {
                     workingHelper.SetWorkingProgress(100);
                  }
               }
               catch (SpfCommunicationException ex)
               {
                  // A communication failure anywhere in the checks is logged and reported, and the
                  // step is not left.
                  Program.WriteErrorLog(ex);
                  MessageBoxEx.Show(Program.MainForm, Localization.GlobalCommunicationError, Localization.GlobalError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                  return false;
               }
            }
         }

         // Reached in Gip mode, and in the other modes when the analog input value was accepted
         // and no unsupported reactive-power setting was found.
         return true;
      }

      #endregion Methods
   }
}

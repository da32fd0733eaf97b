/*
 * Chooses between read-only and write task mode and, for writing, makes sure a user is
 * authenticated. Validate stores the mode on WizardLogic and switches to task mode before any
 * check, so read mode needs no password. Writing either reuses a stored user and password or shows
 * a password dialog. It then verifies the entry and stores user, password and level on
 * WizardLogic.
 */
using System.Resources;
using System.Threading.Tasks;
using System.Windows.Forms;
using LightCore;
using LANRONIX.Device;
using LANRONIX.Resources;
using LANRONIX.Tools;
using LANRONIX.UI.Dialogs;
using LANRONIX.UI.Panels;
using CAsoft.IO.Spf;
using LANRONIX.Device.Contracts;

namespace LANRONIX.Wizard.Steps
{
    class ReadWriteStep : WizardLogicStep
    {

        /// <summary>
        /// Can be set from outside but read only inside the step; the constructor sets it to false,
        /// so Validate takes the write path unless it is changed.
        /// </summary>
        public bool ReadMode { private get; set; }

        public ReadWriteStep(IContainer container, WizardLogic logic) :
            base(container, logic)
        {
            ReadMode = false;
            Panel = new ReadWritePanel(this);
            
            AllowPrevious = true;
            AllowNext = true;
            AllowCancel = true;
        }

        public override bool Validate()
        {
            WizardLogic.ReadOnlyMode = ReadMode;
            WizardLogic.SetMode(WizardLogic.Modes.Task);

            if (ReadMode)
            {
                return true;
            }

            // The dialog is shown only when either stored credential is null or empty; otherwise
            // the existing login is reused without checking it again.
            if (string.IsNullOrEmpty(WizardLogic.AuthenticatedUser) ||
                string.IsNullOrEmpty(WizardLogic.AuthenticatedUserPassword))
            {
                using (var pwp = new UserPasswordProtection("USER_KEY_PLACEHOLDER"))
                using (var pwdlg = new DevicePasswordForm
                {
                    Password = "PASSWORD_PLACEHOLDER"
                })
                {
                    if (pwdlg.ShowDialog() == DialogResult.OK)
                    {
                        uint membernumber;
                        byte userlvl;
                        // A failed verification or a user level of 0 is rejected, and all stored
                        // credentials are cleared.
                        if (!pwp.VerifyPassword(pwdlg.Password, out membernumber, out userlvl) || userlvl < 1)
                        {
                            MessageBoxEx.Show(Program.MainForm,
                                              Localization.TaskStepInvalidPassword,
                                              Localization.GlobalError,
                                              MessageBoxButtons.OK,
                                              MessageBoxIcon.Warning);
                            WizardLogic.AuthenticatedUser = string.Empty;
                            WizardLogic.AuthenticatedUserPassword = string.Empty;
                            WizardLogic.AuthenticatedUserLevel = 0;
                            return false;
                        }
                        // The member number becomes two fields: bits 20 to 23 padded to two digits
                        // and the low 20 bits padded to at least six; e.g. 0x00312345 gives 3 and
                        // 74565, so "03/074565".
                        WizardLogic.AuthenticatedUser = ((membernumber >> 20) & 0x0F).ToString("D2", System.Globalization.CultureInfo.InvariantCulture) +
                                                        "/" +
                                                        (membernumber & 0xFFFFF).ToString("D6", System.Globalization.CultureInfo.InvariantCulture);
                        WizardLogic.AuthenticatedUserPassword = pwdlg.Password;
                        WizardLogic.AuthenticatedUserLevel = userlvl;
                    }
                    else
                    {
                        // Cancelling the dialog blocks the step and leaves any stored credentials
                        // as they were.
                        return false;
                    }
                }
            }
            return true;
        }
    }
}

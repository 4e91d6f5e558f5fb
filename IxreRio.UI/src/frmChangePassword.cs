/*
 * Changes a password: the Dalritro admin password when DalritroAdmin is set, otherwise the
 * password of UserName. Callers set DalritroAdmin, UserName and RequireCurrentPassword before
 * showing the form, because Load reads them once. EnableSave keeps OK disabled until all three
 * boxes hold non-blank text. cmdOK_Click sends the trimmed values to the matching business-layer
 * call, shows any returned error inline, and closes with DialogResult.OK on success.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace IxreRio.UI
{
    public partial class frmChangePassword : System.Windows.Forms.Form
    {

        /// <summary>
        /// Backing field for RequireCurrentPassword. It defaults to true, so the current password
        /// must be typed unless a caller turns this off.
        /// </summary>
        private bool mvarRequireCurrentPassword = true;

        public frmChangePassword()
        {
            InitializeComponent();
        }

        // ================================================================================
        //  PROPERTIES
        // ================================================================================
        public bool DalritroAdmin { get; set; } = false;
        public string UserName { get; set; }

        public bool RequireCurrentPassword
        {
            get
            {
                return mvarRequireCurrentPassword;
            }
            set
            {
                mvarRequireCurrentPassword = value;
            }
        }

        // ================================================================================
        //  FORM EVENTS
        // ================================================================================
        private void frmChangePassword_Load(object sender, EventArgs e)
        {
            Forms.Set(this);
            // Admin mode returns before Translate and before the RequireCurrentPassword check. The
            // title therefore stays untranslated and the current password box stays enabled.
            if (DalritroAdmin == true)
            {
                lblTitle.Text = "Change Dalritro Admin Password";
                lblChangePW.Text = null;
                return;
            }
            Translate();
            // With the English pattern shown, UserName BOB gives "Change password for user BOB".
            lblChangePW.Text = Gnosis.Globalizer.Translator.GetString("CHANGE_PW_FOR_USER", "Change password for user {0}", new[] { UserName });
            if (RequireCurrentPassword == false)
            {
                // The placeholder makes EnableSave's non-blank check pass for this box.
                // cmdOK_Click still sends this placeholder as the current password.
                txtCurrentPW.Text = "*****************";
                txtCurrentPW.Enabled = false;
                lblAsteriskCurrent.Visible = false;
            }
        }

        // ================================================================================
        //  PRIVATE METHODS
        // ================================================================================

        // Translate form controls
        private void Translate()
        {
            // Exit if culture is en-GB
            if ((Gnosis.Globalizer.Translator.CurrentCulture == "en-GB"))
            {
                return;
            }

            Gnosis.Globalizer.Translator.TranslateText("CHANGE_PASSWORD", lblTitle);
            Gnosis.Globalizer.Translator.TranslateText("CURRENT_PASSWORD", lblCurrentPW);
            Gnosis.Globalizer.Translator.TranslateText("NEW_PASSWORD", lblNewPW, ":");
            Gnosis.Globalizer.Translator.TranslateText("CONFIRM_NEW_PASSWORD", lblConfirmPW);
            Gnosis.Globalizer.Translator.TranslateText("OK", cmdOK);
            Gnosis.Globalizer.Translator.TranslateText("CANCEL", cmdCancel);
        }

        // ================================================================================
        //  CONTROL EVENTS
        // ================================================================================
        private void EnableSave(System.Object sender, System.EventArgs e)
        {
            string currentPW = txtCurrentPW.Text.Trim();
            string newPW = txtNewPW.Text.Trim();
            string confirmPW = txtConfirmPW.Text.Trim();
            // Wired to TextChanged on all three boxes. Trim turns whitespace-only input into
            // blank, so "  " keeps OK disabled.
            cmdOK.Enabled = !string.IsNullOrEmpty(currentPW) && !string.IsNullOrEmpty(newPW) && !string.IsNullOrEmpty(confirmPW);
        }

        private void cmdOK_Click(System.Object sender, System.EventArgs e)
        {
            lblError.Visible = false;
            // The boxes force upper-case characters, so these values are already upper-case. This
            // form does not compare new and confirmation itself; all three go to the business
            // call, changed only by trimming.
            string currentPW = txtCurrentPW.Text.Trim();
            string newPW = txtNewPW.Text.Trim();
            string confirmPW = txtConfirmPW.Text.Trim();
            string errorMessage = null;

            if (DalritroAdmin == true)
            {
                errorMessage = BL.ConfigManager.ChangeDalritroPassword(currentPW, newPW, confirmPW);
                // A non-empty message means the change was refused. The form stays open so the
                // user can correct the entries.
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    lblError.Text = errorMessage;
                    lblError.Visible = true;
                    return;
                }

                Messaging.ShowInformation("Password was successfully changed", "Change Dalritro Password");
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                var user = BL.SecurityManager.ChangePassword(UserName, currentPW, newPW, confirmPW, out errorMessage);

                if (!string.IsNullOrEmpty(errorMessage))
                {
                    lblError.Text = errorMessage;
                    lblError.Visible = true;
                    return;
                }

                Messaging.ShowInformation("Password was successfully changed", "Change Password", "PW_CHANGED", "CHANGE_PASSWORD");
                // The user returned by ChangePassword replaces the current user only after a
                // successful change.
                BO.Config.CurrentUser = user;
                DialogResult = DialogResult.OK;
                Close();
            }

        }
    }
}

/*
 * Shows the system settings dialog, loading shared Config values into its controls and writing
 * them back when the user saves. On load the form is passed to Forms.Set, its captions are
 * translated unless the culture is en-GB, and LoadConfig calls ConfigManager.SetGlobal before
 * reading Config. Save runs only after cmdOK_Click has checked the auto-logout interval; it copies
 * each control back into Config and then calls ConfigManager.Save. Cancel closes without touching
 * Config, so unsaved edits are dropped with the form.
 */
using System;
using System.Windows.Forms;
using IxreRio.BO;
using Gnosis.Logging;
using Gnosis.Globalizer;
using System.Globalization;

namespace IxreRio.UI
{
    public partial class frmSettings : Form
    {
        #region Constructor

        public frmSettings()
        {
            InitializeComponent();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Translate runs before LoadConfig, but neither needs the other: Translate sets captions
        /// only, and LoadConfig sets check states plus the text of the interval box and the
        /// delimiter list, neither of which is translated.
        /// </summary>
        private void frmSettings_Load(object sender, EventArgs e)
        {
            Forms.Set(this);

            Translate();
            LoadConfig();
        }

        #endregion

        #region Private methods

        private void Translate()
        {
            // The designer captions are already English, so en-GB keeps them and skips every
            // lookup; any other culture replaces each caption through its resource key.
            if (Translator.CurrentCulture == "en-GB") return;

            Translator.TranslateText("USER_PREFERENCES", lblTitle);

            Translator.TranslateText("SECURITY", gbSecurity);
            Translator.TranslateText("USE_ADVANCED_SECURITY", chkAdvancedSecurity);
            Translator.TranslateText("ADVANCED_SECURITY_INFO", lblAdvancedSecurityInfo);
            Translator.TranslateText("AUTO_LOGOUT_AFTER", chkAutoLogout);
            Translator.TranslateText("MINUTES_ACTIVITY", lblMinutesInactivity);

            Translator.TranslateText("BOOKINOUT_DISPOSAL", gbBookInOut);
            Translator.TranslateText("AUTO_BOOKIN_ONCREATE", chkBookSampleInAfterCreate);
            Translator.TranslateText("EDIT_BOOKEDIN", chkAllowEditWhenBookedIn);
            Translator.TranslateText("SPLIT_BOOKEDIN", chkAllowSplitWhenBookedIn);
            Translator.TranslateText("BOOKIN_CHILD_AFTER_SPLIT", chkBookChildInAfterSplit);
            Translator.TranslateText("BOOKIN_ORIG_AFTER_SPLIT", chkBookOriginalInAfterSplit);
            Translator.TranslateText("ALLOW_RETIRE_BOOKEDIN", chkAllowRetireAfterBookIn);
            Translator.TranslateText("ALLOW_DISPOSE_BOOKEDIN", chkAllowDisposeAfterBookIn);
            Translator.TranslateText("REQUIRE_BOOKOUT_REASON", chkRequireBookOutReason);
            Translator.TranslateText("REQUIRE_DISPOSE_REASON", chkRequireDisposalReason);

            Translator.TranslateText("IMPORT_EXPORT", gbImportExport);
            Translator.TranslateText("CSV_FIELD_DELIM", lblCSVFieldDelim, ":");

            Translator.TranslateText("ALERTS", gbAlerts);
            Translator.TranslateText("DIAGNOSTICS", gbDiagnostics);
            Translator.TranslateText("ALERTS_INCLUDE_RETIRED", chkAlertsIncludeRetired);
            Translator.TranslateText("ALERTS_INCLUDE_DISPOSED", chkAlertsIncludeDisposed);
            Translator.TranslateText("RUNTIME_ERRORS_SEND_EMAIL", chkAutoSendErrorEmail);

            Translator.TranslateText("SAVE", cmdOK);
            Translator.TranslateText("CANCEL", cmdCancel);
        }

        private void LoadConfig()
        {
            // SetGlobal runs before any Config property is read below.
            IxreRio.BL.ConfigManager.SetGlobal();

            chkAdvancedSecurity.Checked = Config.AdvancedSecurity;
            chkAutoLogout.Checked = Config.AutoLogout;
            // This is set explicitly because assigning Checked raises CheckedChanged only when the
            // value changes: with AutoLogout false and the box already unchecked, the handler
            // would not run and the text box would stay enabled, as the designer leaves it.
            txtAutoLogoutInterval.Enabled = Config.AutoLogout;
            txtAutoLogoutInterval.Text = Config.AutoLogoutInterval.ToString();

            chkBookSampleInAfterCreate.Checked = Config.BookSampleInAfterCreate;
            chkAllowEditWhenBookedIn.Checked = Config.AllowEditWhenBookedIn;
            chkAllowSplitWhenBookedIn.Checked = Config.AllowSplitWhenBookedIn;
            chkBookChildInAfterSplit.Checked = Config.BookChildInAfterSplit;
            chkBookOriginalInAfterSplit.Checked = Config.BookOriginalInAfterSplit;
            chkAllowRetireAfterBookIn.Checked = Config.AllowRetireAfterBookIn;
            chkAllowDisposeAfterBookIn.Checked = Config.AllowDisposeAfterBookIn;
            chkRequireBookOutReason.Checked = Config.RequireBookOutReason;
            chkRequireDisposalReason.Checked = Config.RequireDisposalReason;

            cboCSVFieldDelim.Text = Config.CSVFieldSeparator;
            chkAlertsIncludeRetired.Checked = Config.AlertsIncludeRetired;
            chkAlertsIncludeDisposed.Checked = Config.AlertsIncludeDisposed;
            chkAutoSendErrorEmail.Checked = Config.AutoSendRuntimeErrorEmail;
        }

        private void Save()
        {
            Config.AdvancedSecurity = chkAdvancedSecurity.Checked;
            Config.AutoLogout = chkAutoLogout.Checked;
            // A blank interval leaves Config.AutoLogoutInterval unchanged; non-blank text has
            // already passed the check in cmdOK_Click, the only caller of Save.
            if (!string.IsNullOrEmpty(txtAutoLogoutInterval.Text.Trim()))
                Config.AutoLogoutInterval = Convert.ToInt32(txtAutoLogoutInterval.Text);

            Config.BookSampleInAfterCreate = chkBookSampleInAfterCreate.Checked;
            Config.AllowEditWhenBookedIn = chkAllowEditWhenBookedIn.Checked;
            Config.AllowSplitWhenBookedIn = chkAllowSplitWhenBookedIn.Checked;
            Config.BookChildInAfterSplit = chkBookChildInAfterSplit.Checked;
            Config.BookOriginalInAfterSplit = chkBookOriginalInAfterSplit.Checked;
            Config.AllowRetireAfterBookIn = chkAllowRetireAfterBookIn.Checked;
            Config.AllowDisposeAfterBookIn = chkAllowDisposeAfterBookIn.Checked;
            Config.RequireBookOutReason = chkRequireBookOutReason.Checked;
            Config.RequireDisposalReason = chkRequireDisposalReason.Checked;

            Config.CSVFieldSeparator = cboCSVFieldDelim.Text;
            Config.AlertsIncludeRetired = chkAlertsIncludeRetired.Checked;
            Config.AlertsIncludeDisposed = chkAlertsIncludeDisposed.Checked;
            Config.AutoSendRuntimeErrorEmail = chkAutoSendErrorEmail.Checked;
            
            // Persisting happens once, after every Config property has been assigned from the
            // controls.
            IxreRio.BL.ConfigManager.Save();
        }

        #endregion

        #region Control event handlers

        private void cmdOK_Click(object sender, EventArgs e)
        {
            int n = 0;

            // Blank text is accepted here and skipped by Save. Otherwise the trimmed text must
            // parse as an integer: "15" passes and is saved as 15, while "ab" shows the
            // not-valid-number message naming the auto-logout caption, focuses the box and
            // returns, leaving the dialog open and Config untouched.
            if (!string.IsNullOrEmpty(txtAutoLogoutInterval.Text.Trim()) && !int.TryParse(txtAutoLogoutInterval.Text.Trim(), NumberStyles.Integer, System.Globalization.CultureInfo.CurrentUICulture, out n))
            {
                Messaging.ShowNotValidNumber(chkAutoLogout.Text);
                txtAutoLogoutInterval.Focus();
                return;
            }

            Save();

            // Setting DialogResult to OK tells a caller using ShowDialog that the settings were
            // saved; Close then ends the dialog.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Keeps the interval box editable only while auto-logout is ticked; disabling it keeps its
        /// text, and Save still writes a non-blank value.
        /// </summary>
        private void chkAutoLogout_CheckedChanged(object sender, EventArgs e)
        {
            txtAutoLogoutInterval.Enabled = chkAutoLogout.Checked;
        }

        #endregion
    }
}

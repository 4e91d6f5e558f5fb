/*
 * Loads and saves the application-wide settings held in the static IxreRio.BO.Config members,
 * which are shared state for the rest of the program. SetGlobal reads settings row 1 into Config,
 * then assigns three fixed values that have no database column, then reads two printer names and a
 * list warning level from the registry. Save writes the same database-backed fields back to row 1
 * and then writes the three registry values. Because Save persists whatever Config currently
 * holds, SetGlobal has to have filled Config first, or defaults would overwrite stored settings.
 * Both methods log exceptions; SetGlobal can leave Config partly updated when it fails.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Samples = Dalritro.Samples;

namespace IxreRio.DA
{
    public class ConfigDA
    {
        /// <summary>
        /// If row 1 is missing, the database-backed Config members keep whatever values they
        /// already had, but the fixed values and registry values are still assigned.
        /// </summary>
        public static void SetGlobal()
        {
            try
            {
                using (var conn = DBHelpers.GetConnection())
                {
                    string query = "SELECT * FROM settings WHERE ID=@ID";

                    using (DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, query))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@ID", 1, System.Data.DbType.String);

                        using (DbDataReader r = DBHelpers.GetDataReader(cmd))
                        {
                            // Each column read here has a matching parameter in Save's UPDATE, so
                            // adding a setting means changing both methods.
                            if (r.Read())
                            {
                                IxreRio.BO.Config.AdvancedSecurity = DBHelpers.ToBoolean(r, "advancedsecurity");
                                IxreRio.BO.Config.BookSampleInAfterCreate = DBHelpers.ToBoolean(r, "newsamplein");
                                IxreRio.BO.Config.AllowEditWhenBookedIn = DBHelpers.ToBoolean(r, "editsamplein");
                                IxreRio.BO.Config.AllowSplitWhenBookedIn = DBHelpers.ToBoolean(r, "splitsamplein");
                                IxreRio.BO.Config.BookChildInAfterSplit = DBHelpers.ToBoolean(r, "splitchildin");
                                IxreRio.BO.Config.BookOriginalInAfterSplit = DBHelpers.ToBoolean(r, "splitoriginalin");
                                IxreRio.BO.Config.AllowRetireAfterBookIn = DBHelpers.ToBoolean(r, "retirein");
                                IxreRio.BO.Config.AllowDisposeAfterBookIn = DBHelpers.ToBoolean(r, "disposein");
                                IxreRio.BO.Config.RequireBookOutReason = DBHelpers.ToBoolean(r, "requirebookoutreason");
                                IxreRio.BO.Config.RequireDisposalReason = DBHelpers.ToBoolean(r, "requiredisposalreason");
                                IxreRio.BO.Config.AlertsIncludeRetired = DBHelpers.ToBoolean(r, "alertsincluderetired");
                                IxreRio.BO.Config.AlertsIncludeDisposed = DBHelpers.ToBoolean(r, "alertsincludedisposed");
                                IxreRio.BO.Config.AutoSendRuntimeErrorEmail = DBHelpers.ToBoolean(r, "autoemailruntimeerrors");
                                IxreRio.BO.Config.CSVFieldSeparator = DBHelpers.ToString(r, "csvfieldseparator", ",");
                                IxreRio.BO.Config.AutoLogout = DBHelpers.ToBoolean(r, "timeout");
                                IxreRio.BO.Config.AutoLogoutInterval = DBHelpers.ToInt32(r, "timeoutinterval");
                                IxreRio.BO.Config.DBVersion = DBHelpers.ToString(r, "version");
                                IxreRio.BO.Config.DalritroAdminPassword = DBHelpers.ToString(r, "adminpassword");
                            }

                            // Not stored in DB
                            IxreRio.BO.Config.PWExpiryDays = 90;
                            // These assignments sit outside the if, so they run whether or not a
                            // row was found, and Save never writes them back.
                            IxreRio.BO.Config.LockOutAttempts = 0;
                            IxreRio.BO.Config.LogSampleAudits = true;

                            r.Close();
                        }
                    }

                    conn.Close();
                }

                // A missing registry value yields "" because of the default argument, while the
                // literal "(Not set)" is turned into null. Callers can therefore see either null
                // or an empty string for an unset printer.
                IxreRio.BO.Config.ReportPrinter = Samples.RegistryManager.RegistryManager.GetValue(Samples.RegistryManager.RegistryValue.ReportPrinter, "").ToString();
                if (IxreRio.BO.Config.ReportPrinter == "(Not set)") IxreRio.BO.Config.ReportPrinter = null;

                IxreRio.BO.Config.LabelPrinter = Samples.RegistryManager.RegistryManager.GetValue(Samples.RegistryManager.RegistryValue.LabelPrinter, "").ToString();
                if (IxreRio.BO.Config.LabelPrinter == "(Not set)") IxreRio.BO.Config.LabelPrinter = null;

                // The default "1000" is used when the value is absent. A non-numeric value makes
                // Convert.ToInt32 throw, which is caught below after both printer names have
                // already been assigned.
                IxreRio.BO.Config.ListCountWarningLevel = Convert.ToInt32(Samples.RegistryManager.RegistryManager.GetValue(Samples.RegistryManager.RegistryValue.ListCountWarningLevel, "1000"));
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ConfigDA.GetGlobal()");
            }
        }

        /// <summary>
        /// Every path assigns retVal before the return: the executed UPDATE's count, or 0 from the
        /// catch.
        /// </summary>
        public static int Save()
        {
            int retVal;

            try
            {
                using (var conn = DBHelpers.GetConnection())
                {
                    // Only row 1 is updated. If that row does not exist the UPDATE affects 0 rows
                    // and Save returns 0, but the registry values are still written.
                    string query = "UPDATE settings SET advancedsecurity=@AS,newsamplein=@NSI,editsamplein=@ESI,splitsamplein=@SSI,splitchildin=@SCI,splitoriginalin=@SOI,retirein=@RI,disposein=@DI,requirebookoutreason=@ROR,requiredisposalreason=@RDR,timeout=@TO,timeoutinterval=@TOI,csvfieldseparator=@CSV,version=@VER,adminpassword=@APW, alertsincluderetired=@AIR,alertsincludedisposed=@AID,autoemailruntimeerrors=@AER WHERE ID = @ID";

                    using (DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, query))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@ID", 1, System.Data.DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@AS", IxreRio.BO.Config.AdvancedSecurity, System.Data.DbType.Boolean);
                        DBHelpers.AddParameterWithValue(cmd, "@NSI", IxreRio.BO.Config.BookSampleInAfterCreate, System.Data.DbType.Boolean);
                        DBHelpers.AddParameterWithValue(cmd, "@ESI", IxreRio.BO.Config.AllowEditWhenBookedIn, System.Data.DbType.Boolean);
                        DBHelpers.AddParameterWithValue(cmd, "@SSI", IxreRio.BO.Config.AllowSplitWhenBookedIn, System.Data.DbType.Boolean);
                        DBHelpers.AddParameterWithValue(cmd, "@SCI", IxreRio.BO.Config.BookChildInAfterSplit, System.Data.DbType.Boolean);
                        DBHelpers.AddParameterWithValue(cmd, "@SOI", IxreRio.BO.Config.BookOriginalInAfterSplit, System.Data.DbType.Boolean);
                        DBHelpers.AddParameterWithValue(cmd, "@RI", IxreRio.BO.Config.AllowRetireAfterBookIn, System.Data.DbType.Boolean);
                        DBHelpers.AddParameterWithValue(cmd, "@DI", IxreRio.BO.Config.AllowDisposeAfterBookIn, System.Data.DbType.Boolean);
                        DBHelpers.AddParameterWithValue(cmd, "@ROR", IxreRio.BO.Config.RequireBookOutReason, System.Data.DbType.Boolean);
                        DBHelpers.AddParameterWithValue(cmd, "@RDR", IxreRio.BO.Config.RequireDisposalReason, System.Data.DbType.Boolean);
                        DBHelpers.AddParameterWithValue(cmd, "@CSV", IxreRio.BO.Config.CSVFieldSeparator, System.Data.DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@TO", IxreRio.BO.Config.AutoLogout, System.Data.DbType.Boolean);
                        // A zero interval is sent through DBNullIfZero, unlike AutoLogout and the
                        // other values, which are sent unchanged.
                        DBHelpers.AddParameterWithValue(cmd, "@TOI", DBHelpers.DBNullIfZero(IxreRio.BO.Config.AutoLogoutInterval), System.Data.DbType.Int32);
                        DBHelpers.AddParameterWithValue(cmd, "@VER", IxreRio.BO.Config.DBVersion, System.Data.DbType.String);
                        // The admin password goes through DBNullIfNullOrEmpty, while
                        // CSVFieldSeparator and DBVersion are sent as-is.
                        DBHelpers.AddParameterWithValue(cmd, "@APW", DBHelpers.DBNullIfNullOrEmpty(IxreRio.BO.Config.DalritroAdminPassword), System.Data.DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@AIR", IxreRio.BO.Config.AlertsIncludeRetired, System.Data.DbType.Boolean);
                        DBHelpers.AddParameterWithValue(cmd, "@AID", IxreRio.BO.Config.AlertsIncludeDisposed, System.Data.DbType.Boolean);
                        DBHelpers.AddParameterWithValue(cmd, "@AER", IxreRio.BO.Config.AutoSendRuntimeErrorEmail, System.Data.DbType.Boolean);

                        // The affected-row count becomes the return value, assuming the registry
                        // writes below succeed.
                        retVal = DBHelpers.ExecuteCmd(cmd);
                    }
                }

                // Writes Config's current printer names unchanged. A value that SetGlobal turned
                // into null from "(Not set)" is passed here as null, not as the original text.
                Samples.RegistryManager.RegistryManager.SetValue(Samples.RegistryManager.RegistryValue.ReportPrinter, IxreRio.BO.Config.ReportPrinter, Microsoft.Win32.RegistryValueKind.String);
                Samples.RegistryManager.RegistryManager.SetValue(Samples.RegistryManager.RegistryValue.LabelPrinter, IxreRio.BO.Config.LabelPrinter, Microsoft.Win32.RegistryValueKind.String);
                // Stored as a DWord, which SetGlobal reads back through Convert.ToInt32.
                Samples.RegistryManager.RegistryManager.SetValue(Samples.RegistryManager.RegistryValue.ListCountWarningLevel, IxreRio.BO.Config.ListCountWarningLevel, Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ConfigDA.Save()");
                // A registry write that throws after a successful UPDATE also lands here, so 0 can
                // be returned even though the database row was changed.
                retVal = 0;
            }

            return retVal;
        }
    }
}

/*
 * Reads and writes the single company record, which always has ID 1. Get reads that row, copies
 * each column into a Company object and builds a display address string from it; on any exception
 * it logs and returns null. The public Save opens a connection and transaction, hands them to the
 * internal overload, and commits only when the insert reports affected rows, otherwise rolling
 * back. The internal overload deletes every row with ID above zero and then inserts the new row as
 * ID 1, so it can run inside a caller's transaction.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace IxreRio.DA
{
    public class CompanyDA
    {
        public static IxreRio.BO.Company Get()
        {
            // Stays null when the query returns no row, so a null result means either no company
            // row or a logged error.
            IxreRio.BO.Company item = null;

            try
            {
                string query = "SELECT * FROM company WHERE ID=1";

                using (var conn = DBHelpers.GetConnection())
                using (DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, query))
                using (DbDataReader r = DBHelpers.GetDataReader(cmd))
                {
                    // Only the first row is read, and ID is set to the constant 1 rather than
                    // read, which matches the WHERE clause.
                    if (r.Read())
                    {
                        item = new IxreRio.BO.Company();

                        item.ID = 1;
                        item.Name = DBHelpers.ToString(r, "company");
                        item.ContactName = DBHelpers.ToString(r, "contact");
                        item.Address1 = DBHelpers.ToString(r, "add1");
                        item.Address2 = DBHelpers.ToString(r, "add2");
                        item.Address3 = DBHelpers.ToString(r, "add3");
                        item.Town = DBHelpers.ToString(r, "town");
                        item.County = DBHelpers.ToString(r, "county");
                        item.Postcode = DBHelpers.ToString(r, "postcode");
                        item.Telephone = DBHelpers.ToString(r, "tel");
                        item.Email = DBHelpers.ToString(r, "email");
                        item.WebsiteUrl = DBHelpers.ToString(r, "websiteurl");

                        // Address parts are joined with ", " on one line, and contact and
                        // telephone go on new lines; null or empty parts are skipped, so there are
                        // no doubled commas. Example: Name "Main Office", Address1 "1 High
                        // Street", Town "Northtown", Telephone "0123" gives "Main Office, 1 High
                        // Street, Northtown\r\nTel: 0123". Email and WebsiteUrl are never
                        // included.
                        item.AddressString = item.Name;
                        if (!string.IsNullOrEmpty(item.Address1)) item.AddressString += ", " + item.Address1;
                        if (!string.IsNullOrEmpty(item.Address2)) item.AddressString += ", " + item.Address2;
                        if (!string.IsNullOrEmpty(item.Address3)) item.AddressString += ", " + item.Address3;
                        if (!string.IsNullOrEmpty(item.Town)) item.AddressString += ", " + item.Town;
                        if (!string.IsNullOrEmpty(item.County)) item.AddressString += ", " + item.County;
                        if (!string.IsNullOrEmpty(item.Postcode)) item.AddressString += ", " + item.Postcode;
                        if (!string.IsNullOrEmpty(item.ContactName)) item.AddressString += "\r\nContact: " + item.ContactName;
                        if (!string.IsNullOrEmpty(item.Telephone)) item.AddressString += "\r\nTel: " + item.Telephone;
                    }
                    r.Close();
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed here, and callers only see null.
                LogsDA.WriteErrorLog(ex, "CompanyDA.Get()");
                item = null;
            }

            return item;
        }

        public static int Save(IxreRio.BO.Company company)
        {
            int retVal = 0;

            using (var conn = DBHelpers.GetConnection())
            using (DbTransaction trans = conn.BeginTransaction())
            {
                // The overload returns the insert's affected-row count, or 0 if either statement
                // threw.
                retVal = Save(company, conn, trans);
                // Commit only after a positive count. If the commit itself throws, the rollback
                // and 0 return make the failure look the same as a failed insert.
                if (retVal > 0)
                {
                    try
                    {
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        retVal = 0;
                        LogsDA.WriteErrorLog(ex, "CompanyDA.Save.Commit()");
                    }
                }
                else
                {
                    // Rolling back also undoes the delete, so the previous company row survives a
                    // failed insert.
                    trans.Rollback();
                    retVal = 0;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Overload - for saving within an existing connection and transaction
        /// </summary>
        internal static int Save(IxreRio.BO.Company company, DbConnection conn, DbTransaction trans = null)
        {
            int retVal = 0;

            try
            {
                // Clears existing rows first so the table ends with just the row ID 1 that Get
                // reads. Rows with ID 0 or below are left in place.
                string query = "DELETE FROM company WHERE ID > 0;";

                // One command object runs both statements. The parameters are added only after the
                // delete has run, so the delete executes without any.
                using (DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, query, trans))
                {
                    DBHelpers.ExecuteCmd(cmd);

                    cmd.CommandText = "INSERT INTO company (ID,company,contact,add1,add2,add3,town,county,postcode,tel,email,websiteurl) VALUES (@ID,@Name,@Contact,@Add1,@Add2,@Add3,@Town,@County,@Postcode,@Tel,@Email,@Web);";

                    DBHelpers.AddParameterWithValue(cmd, "@ID", 1, System.Data.DbType.Int32);
                    // Name goes in as-is, while every other text field is passed through
                    // DBNullIfNullOrEmpty.
                    DBHelpers.AddParameterWithValue(cmd, "@Name", company.Name, System.Data.DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Contact", DBHelpers.DBNullIfNullOrEmpty(company.ContactName), System.Data.DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Add1", DBHelpers.DBNullIfNullOrEmpty(company.Address1), System.Data.DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Add2", DBHelpers.DBNullIfNullOrEmpty(company.Address2), System.Data.DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Add3", DBHelpers.DBNullIfNullOrEmpty(company.Address3), System.Data.DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Town", DBHelpers.DBNullIfNullOrEmpty(company.Town), System.Data.DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@County", DBHelpers.DBNullIfNullOrEmpty(company.County), System.Data.DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Postcode", DBHelpers.DBNullIfNullOrEmpty(company.Postcode), System.Data.DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Tel", DBHelpers.DBNullIfNullOrEmpty(company.Telephone), System.Data.DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Email", DBHelpers.DBNullIfNullOrEmpty(company.Email), System.Data.DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Web", DBHelpers.DBNullIfNullOrEmpty(company.WebsiteUrl), System.Data.DbType.String);

                    // The returned count comes from the insert alone; the delete's count is
                    // discarded.
                    retVal = DBHelpers.ExecuteCmd(cmd);
                }
            }
            catch (Exception ex)
            {
                // When no transaction was passed in, the delete has already executed by the time
                // an insert failure reaches here.
                LogsDA.WriteErrorLog(ex, "CompanyDA.Save(company)");
                retVal = 0;
            }

            return retVal;
        }


    }
}

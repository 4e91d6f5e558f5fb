/*
 * Lets the user type a SQL statement and run it through DatabaseManager.ExecuteSQL, then shows a
 * status line and any returned rows in a read-only grid. Execute stays disabled until the box
 * holds non-blank text. Statements that do not start with "select " ask for confirmation first.
 */
namespace IxreRio.UI
{
    #region Using Directives

    using System;
    using System.Windows.Forms;
    using System.Data;

    using IxreRio.BO;
    using IxreRio.BL;

    using Dynamite;
    #endregion

    public partial class frmRunSQL : Form
    {

        public frmRunSQL()
        {
            InitializeComponent();
        }


        #region Event Handlers

        private void frmRunSQL_Load(object sender, EventArgs e)
        {
            Forms.Set(this);

            ClearGrid();
        }

        #endregion


        #region Internal Functions

        private void ClearGrid()
        {
            grdResults.DataSource = null;
            grdResults.Clear();
            grdResults.Rows.Count = 1;
        }
        #endregion


        private void cmdExecute_Click(object sender, EventArgs e)
        {
            // The test lowercases but does not trim, so "  SELECT 1" still asks for confirmation;
            // answering No returns before the grid is cleared.
            if (txtSQL.Text.ToLower().StartsWith("select ") == false)
            {
                DialogResult dialogResult = Messaging.ShowYesNo("Are you sure?", "Execute SQL", null, null, null, null, null, null, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.No)
                    return;
            }

            ClearGrid();
            ExecuteSQL();
        }

        private void ExecuteSQL()
        {
            txtResults.Text = null;

            string sql = txtSQL.Text.Trim();
            int numRecordsAffected;

            DataTable dt = DatabaseManager.ExecuteSQL(sql, out numRecordsAffected);

            // A count below -1 is shown as a syntax error, -1 as success without a count, and 0 or
            // more with the count, so 3 gives "Records affected: 3".
            if (numRecordsAffected < -1)
            {
                txtResults.Text = "Error(s) in SQL syntax";
            }
            else if (numRecordsAffected == -1)
            {
                txtResults.Text = "Query executed successfully";
            }
            else
            {
                txtResults.Text = "Query executed successfully. Records affected: " + numRecordsAffected.ToString();
            }

            // With no table the grid stays as ClearGrid left it; BeginUpdate and EndUpdate wrap
            // the binding and column sizing.
            if (dt != null)
            {
                grdResults.BeginUpdate();
                grdResults.DataSource = dt;
                grdResults.AutoSizeCols();
                grdResults.EndUpdate();
            }
        }

        private void txtSQL_TextChanged(object sender, EventArgs e)
        {
            // Text that is only whitespace counts as empty and keeps Execute disabled.
            cmdExecute.Enabled = txtSQL.Text.Trim().Length > 0;
        }
    }
}

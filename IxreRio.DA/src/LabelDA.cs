/*
 * Stores label layouts in the labels table and their printable elements in labelelements, keeps
 * each label's default printer name in the registry through RegistryManager, and moves a label
 * with its elements to and from an XML file. Public methods open their own connection. The
 * overloads that take a connection and transaction let Duplicate and Import chain a label save,
 * element saves and a delete, so these commit or roll back together. Errors are logged through
 * LogsDA and returned as null, 0 or negative codes instead of being thrown. Export's column
 * aliases and its added DefPrinterName column are the exact names Import reads back.
 */
using System;
using IxreRio.BO;
using Dalritro.Samples.RegistryManager;
using System.Data;

namespace IxreRio.DA
{
    /// <summary>
    /// Has no fields: every member is static, and state lives only in the database, the registry
    /// and the objects callers pass in.
    /// </summary>
    public class LabelDA
    {
        #region Public methods
        /// <summary>
        /// Get a list of labels, optionally including one with the specfied ID and name
        /// </summary>
        /// <param name="type">The type of label required</param>
        public static LabelList GetList(LabelType type, string topItemText = null)
        {
            // The optional top item has ID 0 and is added before any rows, so it stays first
            // whatever the labelname order; for example, topItemText "(none)" with labels B and A
            // gives (none), A, B.
            var result = new LabelList();
            try
            {
                if (!string.IsNullOrEmpty(topItemText))
                {
                    result.Add(new DalritroLabel() { ID = 0, Name = topItemText, Type = type });
                }
                using (System.Data.Common.DbConnection conn = DBHelpers.GetConnection())
                {
                    string sql = "SELECT * FROM labels WHERE type=@Type ORDER BY labelname;";
                    using (System.Data.Common.DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql))
                    {
                        // The label type is bound as a byte, matching how Fill reads the type
                        // column back.
                        DBHelpers.AddParameterWithValue(cmd, "@Type", type, DbType.Byte);
                        using (var rdr = DBHelpers.GetDataReader(cmd))
                        {
                            while (rdr.Read())
                            {
                                result.Add(Fill(rdr));
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogsDA.WriteErrorLog(e, "LabelDA.GetList(type)");
                // On any failure the whole list, including the top item, is replaced by null, so
                // callers must test for null rather than for an empty list.
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Get a list of labels, optionally including one with the specified ID and name
        /// </summary>
        public static LabelList GetList(string topItemText = null)
        {
            var result = new LabelList();
            try
            {
                if (!string.IsNullOrEmpty(topItemText))
                {
                    // Unlike the typed overload, this top item has no Type set, so it keeps
                    // LabelType's default value.
                    result.Add(new DalritroLabel() { ID = 0, Name = topItemText });
                }
                using (System.Data.Common.DbConnection conn = DBHelpers.GetConnection())
                {
                    string sql = "SELECT * FROM labels ORDER BY labelname;";
                    using (System.Data.Common.DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql))
                    {
                        using (var rdr = DBHelpers.GetDataReader(cmd))
                        {
                            while (rdr.Read())
                            {
                                result.Add(Fill(rdr));
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogsDA.WriteErrorLog(e, "LabelDA.GetList()");
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Get the details for specified label
        /// </summary>
        public static DalritroLabel GetSingle(int labelID)
        {
            // Returns null both when no row has this ID and when an error occurs.
            DalritroLabel result = null;
            try
            {
                using (System.Data.Common.DbConnection conn = DBHelpers.GetConnection())
                {
                    string sql = "SELECT * FROM labels WHERE ID=@ID;";
                    using (System.Data.Common.DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@ID", labelID, DbType.Int32);
                        using (var rdr = DBHelpers.GetDataReader(cmd))
                        {
                            if (rdr.Read())
                            {
                                result = Fill(rdr);
                            }
                            // The reader is closed first so that the connection is free when
                            // GetElements runs a second command on it.
                            rdr.Close();
                            if (result != null)
                            {
                                result.Elements = GetElements(result, conn);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogsDA.WriteErrorLog(e, "LabelDA.GetSingle(id)");
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Same lookup as the public overload, but on the caller's connection and transaction, so
        /// it can read a label inserted earlier in that still uncommitted transaction, as Duplicate
        /// does.
        /// </summary>
        internal static DalritroLabel GetSingle(int labelID, System.Data.Common.DbConnection conn, System.Data.Common.DbTransaction trans)
        {
            DalritroLabel result = null;
            try
            {
                string sql = "SELECT * FROM labels WHERE ID=@ID;";
                using (System.Data.Common.DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql, trans))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@ID", labelID, DbType.Int32);
                    using (var rdr = DBHelpers.GetDataReader(cmd))
                    {
                        if (rdr.Read())
                        {
                            result = Fill(rdr);
                        }
                        rdr.Close();
                    }
                    result.Elements = GetElements(result, conn, trans);
                }
            }
            catch (Exception e)
            {
                LogsDA.WriteErrorLog(e, "LabelDA.GetSingle(id,conn,trans)");
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Maps one labels row to a label; column names differ from property names (width and
        /// height to WidthMM and HeightMM, across to Columns, gap to ColumnGap, offseth and offsetv
        /// to the two offsets).
        /// </summary>
        static DalritroLabel Fill(System.Data.Common.DbDataReader rdr)
        {
            var result = new DalritroLabel();
            try
            {
                result.ID = DBHelpers.ToInt32(rdr, "ID", 0);
                result.Name = DBHelpers.ToString(rdr, "labelname", null);
                // The type column is read as a byte and cast to LabelType; in C# such a cast
                // succeeds even for a value with no matching enum member.
                result.Type = (LabelType)DBHelpers.ToByte(rdr, "type", 0);
                result.WidthMM = DBHelpers.ToInt32(rdr, "width", 0);
                result.HeightMM = DBHelpers.ToInt32(rdr, "height", 0);
                result.Columns = DBHelpers.ToInt32(rdr, "across", 0);
                result.ColumnGap = DBHelpers.ToInt32(rdr, "gap", 0);
                result.HorizontalOffset = DBHelpers.ToInt32(rdr, "offseth", 0);
                result.VerticalOffset = DBHelpers.ToInt32(rdr, "offsetv", 0);
                // The printer name is not stored in the database; it is read from the registry
                // keyed by label ID, so every filled row costs a registry read, and Save writes it
                // back.
                result.DefaultPrinterName = RegistryManager.GetDefaultLabelPrinterName(result.ID);
            }
            catch (Exception e)
            {
                LogsDA.WriteErrorLog(e, "LabelDA.Fill()");
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Add update details for a label
        /// </summary>
        public static int Save(DalritroLabel label)
        {
            // Unlike the readers, this wrapper has no catch of its own, so a failure to open the
            // connection or begin the transaction reaches the caller; errors inside the inner Save
            // are caught there and come back as 0.
            int result = 0;
            using (System.Data.Common.DbConnection conn = DBHelpers.GetConnection())
            {
                using (System.Data.Common.DbTransaction trans = conn.BeginTransaction())
                {
                    result = Save(label, conn, trans);
                    // The inner Save returns the label ID, so any positive value means the row was
                    // written and is committed, while 0 rolls back.
                    if (result > 0) //success
                    {
                        //commit
                        try
                        {
                            trans.Commit();
                        }
                        catch (Exception ex1)
                        {
                            //rollback
                            trans.Rollback();
                            result = 0;
                            LogsDA.WriteErrorLog(ex1, "LabelDA.Save.Commit()");
                        }
                    }
                    else
                    {
                        trans.Rollback();
                        result = 0;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Picks one of three statements: Importing inserts the row with its given ID, a positive
        /// ID without Importing updates that row, and anything else inserts a new row and takes its
        /// generated ID. Example: a label with ID 0 is inserted, GetInsertID returns say 17,
        /// label.ID becomes 17 and 17 is returned; a label with ID 5 updates row 5 and returns 5.
        /// </summary>
        internal static int Save(DalritroLabel label, System.Data.Common.DbConnection conn, System.Data.Common.DbTransaction trans)
        {
            int result = 0;
            try
            {
                string sql = "INSERT INTO labels (labelname,type,width,height,across,gap,offseth,offsetv) VALUES (@Name,@Type,@Width,@Height,@Cols,@Gap,@OffsetH,@OffsetV);";
                if (label.Importing)
                {
                    sql = "INSERT INTO labels (ID,labelname,type,width,height,across,gap,offseth,offsetv) VALUES (@ID,@Name,@Type,@Width,@Height,@Cols,@Gap,@OffsetH,@OffsetV);";
                }
                else if (label.ID > 0)
                {
                    sql = "UPDATE labels SET labelname=@Name,type=@Type,width=@Width,height=@Height,across=@Cols,gap=@Gap,offseth=@OffsetH,offsetv=@OffsetV WHERE ID=@ID;";
                }
                using (System.Data.Common.DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql, trans))
                {
                    // @ID is bound in every case; the plain INSERT does not reference it.
                    DBHelpers.AddParameterWithValue(cmd, "@ID", label.ID, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@Name", label.Name, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Type", label.Type, DbType.Byte);
                    DBHelpers.AddParameterWithValue(cmd, "@Width", label.WidthMM, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@Height", label.HeightMM, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@Cols", label.Columns, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@Gap", label.ColumnGap, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@OffsetH", label.HorizontalOffset, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@OffsetV", label.VerticalOffset, DbType.Int32);
                    result = DBHelpers.ExecuteCmd(cmd);
                    if (result > 0 && label.ID == 0)
                    {
                        label.ID = DBHelpers.GetInsertID(cmd, "labels");
                    }
                    // The return is label.ID rather than the affected-row count, and the label
                    // object passed in now carries that ID.
                    result = label.ID;
                }
                // The registry write happens outside the database transaction, so a later rollback
                // does not undo it.
                if (!label.Importing)
                {
                    RegistryManager.SetDefaultLabelPrinterName(label.ID, label.DefaultPrinterName);
                }
            }
            catch (Exception e)
            {
                LogsDA.WriteErrorLog(e, "LabelDA.Save(label,conn,trans)");
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// Save copy of a label with all elements to a new record
        /// </summary>
        public static int Duplicate(DalritroLabel sourceLabel)
        {
            // Copies a label by saving it again as a new row and re-inserting each element under
            // the new ID, all in one transaction. The caller's objects are changed in place:
            // afterwards sourceLabel.ID holds the new label's ID and each element's ID is the ID
            // of its new row.
            int result = 0;
            using (System.Data.Common.DbConnection conn = DBHelpers.GetConnection())
            {
                using (System.Data.Common.DbTransaction trans = conn.BeginTransaction())
                {
                    // Save writes the generated ID back into sourceLabel, so from here on that
                    // object describes the copy.
                    sourceLabel.ID = 0; //so that it will be added
                    var newLabelID = Save(sourceLabel, conn, trans);
                    var newLabel = GetSingle(newLabelID, conn, trans);
                    foreach (var element in sourceLabel.Elements)
                    {
                        // Each element is inserted rather than updated.
                        element.ID = 0; //add it
                        element.LabelID = newLabelID;
                        SaveElement(element, conn, trans);
                    }
                    result = newLabelID;
                    // Commit is decided by newLabelID alone.
                    if (result > 0) //success
                    {
                        //commit all at once
                        try
                        {
                            trans.Commit();
                        }
                        catch (Exception ex1)
                        {
                            //rollback
                            trans.Rollback();
                            result = 0;
                            LogsDA.WriteErrorLog(ex1, "LabelDA.Duplicate.Commit()");
                        }
                    }
                    else
                    {
                        trans.Rollback();
                        result = 0;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the number of label rows deleted; 0 means no label had this ID, and the
        /// transaction is rolled back.
        /// </summary>
        public static int Delete(int labelID)
        {
            int result = 0;
            using (System.Data.Common.DbConnection conn = DBHelpers.GetConnection())
            {
                using (System.Data.Common.DbTransaction trans = conn.BeginTransaction())
                {
                    result = Delete(labelID, conn, trans);
                    if (result > 0) //success
                    {
                        //commit
                        try
                        {
                            trans.Commit();
                        }
                        catch (Exception ex1)
                        {
                            //rollback
                            trans.Rollback();
                            result = 0;
                            LogsDA.WriteErrorLog(ex1, "LabelDA.Delete.Commit()");
                        }
                    }
                    else
                    {
                        trans.Rollback();
                        result = 0;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Shared with Import, which calls it inside its own transaction when overwriting a label;
        /// the statement touches only the labels table.
        /// </summary>
        static int Delete(int labelID, System.Data.Common.DbConnection conn, System.Data.Common.DbTransaction trans)
        {
            int result = 0;
            try
            {
                string sql = "DELETE FROM labels WHERE ID=@LabelID;";
                using (System.Data.Common.DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql, trans))
                {
                    cmd.Parameters.Clear();
                    DBHelpers.AddParameterWithValue(cmd, "@LabelID", labelID, DbType.Int32);
                    result = DBHelpers.ExecuteCmd(cmd);
                }
            }
            catch (Exception e)
            {
                LogsDA.WriteErrorLog(e, "LabelDA.Delete(labelid)");
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// Loads every element of a label and sets each element's Label to the parent object passed
        /// in; SaveElement later reads the parent ID from that reference. trans is null for callers
        /// that have no transaction.
        /// </summary>
        static LabelElementList GetElements(DalritroLabel label, System.Data.Common.DbConnection conn, System.Data.Common.DbTransaction trans = null)
        {
            LabelElementList result = new LabelElementList();
            try
            {
                string sql = "SELECT * FROM labelelements WHERE labelid=@ID;";
                using (System.Data.Common.DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql, trans))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@ID", label.ID, DbType.Int32);
                    using (System.Data.Common.DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                    {
                        while (rdr.Read())
                        {
                            var e = FillElement(rdr);
                            e.Label = label;
                            result.Add(e);
                        }
                        rdr.Close();
                    }
                }
            }
            catch (Exception e)
            {
                LogsDA.WriteErrorLog(e, "LabelDA.GetElements(label)");
                // An error yields null rather than a partial list.
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Opens its own connection and returns from inside the using block, which still disposes
        /// the connection before the value reaches the caller.
        /// </summary>
        public static LabelElement GetElement(int elementID)
        {
            LabelElement result = null;
            try
            {
                using (System.Data.Common.DbConnection conn = DBHelpers.GetConnection())
                {
                    return GetElement(elementID, conn);
                }
            }
            catch (Exception e)
            {
                LogsDA.WriteErrorLog(e, "LabelDA.GetElement(id)");
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Looks up one element by ID and returns null when no row matches or on error; unlike
        /// GetElements, it does not set the element's Label.
        /// </summary>
        static LabelElement GetElement(int elementID, System.Data.Common.DbConnection conn, System.Data.Common.DbTransaction trans = null)
        {
            LabelElement result = null;
            try
            {
                string sql = "SELECT * FROM labelelements WHERE ID=@ID;";
                using (System.Data.Common.DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql, trans))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@ID", elementID, DbType.Int32);
                    using (System.Data.Common.DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                    {
                        if (rdr.Read())
                        {
                            result = FillElement(rdr);
                        }
                        rdr.Close();
                    }
                }
            }
            catch (Exception e)
            {
                LogsDA.WriteErrorLog(e, "LabelDA.GetElement(id,conn,trans)");
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Maps one labelelements row: x and y become Left and Top, and rotation is read as an
        /// integer and cast to RotationDegrees.
        /// </summary>
        static LabelElement FillElement(System.Data.Common.DbDataReader rdr)
        {
            var result = new LabelElement();
            try
            {
                result.ID = DBHelpers.ToInt32(rdr, "ID", 0);
                result.LabelID = DBHelpers.ToInt32(rdr, "labelid", 0);
                result.Type = (LabelElementType)DBHelpers.ToByte(rdr, "type", 0);
                result.Left = DBHelpers.ToInt32(rdr, "x", 0);
                result.Top = DBHelpers.ToInt32(rdr, "y", 0);
                result.Rotation = (RotationDegrees)DBHelpers.ToInt32(rdr, "rotation", 0);
                result.PointSize = DBHelpers.ToInt32(rdr, "pointsize", 0);
                result.Height = DBHelpers.ToInt32(rdr, "height", 0);
                result.ShowHumanReadable = DBHelpers.ToBoolean(rdr, "showhumanreadable");
                result.Font = DBHelpers.ToString(rdr, "font", null);
                result.DataFieldName = DBHelpers.ToString(rdr, "datafield", null);
                // DataIsFieldName is derived, not stored: a non-empty datafield means the element
                // prints a data field, and otherwise it prints the fixeddata text. Because
                // SaveElement writes an empty field name as NULL, that state reloads as false.
                result.DataIsFieldName = !string.IsNullOrEmpty(result.DataFieldName);
                result.Data = DBHelpers.ToString(rdr, "fixeddata", null);
            }
            catch (Exception e)
            {
                LogsDA.WriteErrorLog(e, "LabelDA.FillElement()");
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Add or update an element of the label
        /// </summary>
        public static int SaveElement(LabelElement element)
        {
            int result = 0;
            using (System.Data.Common.DbConnection conn = DBHelpers.GetConnection())
            {
                using (System.Data.Common.DbTransaction trans = conn.BeginTransaction())
                {
                    result = SaveElement(element, conn, trans);
                    if (result > 0) //success
                    {
                        //commit
                        try
                        {
                            trans.Commit();
                        }
                        catch (Exception ex1)
                        {
                            //rollback
                            trans.Rollback();
                            result = 0;
                            LogsDA.WriteErrorLog(ex1, "LabelDA.SaveElement.Commit()");
                        }
                    }
                    else
                    {
                        trans.Rollback();
                        result = 0;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Chooses INSERT when the element ID is 0 or less and UPDATE when it is positive, and
        /// returns the element's ID, which after an insert is the newly generated one. The parent
        /// label is taken from element.Label.ID; the LabelID property is not read here.
        /// </summary>
        internal static int SaveElement(LabelElement element, System.Data.Common.DbConnection conn, System.Data.Common.DbTransaction trans)
        {
            int result = 0;
            try
            {
                string sql = "INSERT INTO labelelements (labelid,type,x,y,rotation,pointsize,height,showhumanreadable,font,fixeddata,datafield) "
                + "VALUES (@LabelID,@Type,@X,@Y,@Rotation,@PointSize,@Height,@ShowText,@Font,@FixedData,@DataField);";
                if (element.ID > 0)
                {
                    sql = "UPDATE labelelements SET labelid=@LabelID,type=@Type,x=@X,y=@Y,rotation=@Rotation,pointsize=@PointSize,height=@Height,showhumanreadable=@ShowText,"
                    + "font=@Font, fixeddata=@FixedData,datafield=@DataField WHERE ID=@ID;";
                }
                using (System.Data.Common.DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql, trans))
                {
                    // @ID is bound for both statements; only the UPDATE references it.
                    DBHelpers.AddParameterWithValue(cmd, "@ID", element.ID, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@LabelID", element.Label.ID, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@Type", element.Type, DbType.Byte);
                    DBHelpers.AddParameterWithValue(cmd, "@X", element.Left, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@Y", element.Top, DbType.Int32);
                    // Rotation is bound as a byte here, while FillElement reads it back as an
                    // integer.
                    DBHelpers.AddParameterWithValue(cmd, "@Rotation", element.Rotation, DbType.Byte);
                    // Zero and empty values are stored as NULL: PointSize 0 becomes NULL, and an
                    // empty Font or DataFieldName becomes NULL. Example: an element with PointSize
                    // 0 is saved with a NULL pointsize.
                    DBHelpers.AddParameterWithValue(cmd, "@PointSize", DBHelpers.DBNullIfZero(element.PointSize), DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@Height", element.Height, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@ShowText", element.ShowHumanReadable, DbType.Boolean);
                    DBHelpers.AddParameterWithValue(cmd, "@Font", DBHelpers.DBNullIfNullOrEmpty(element.Font), DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@FixedData", element.Data, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@DataField", DBHelpers.DBNullIfNullOrEmpty(element.DataFieldName), DbType.String);
                    result = DBHelpers.ExecuteCmd(cmd);
                    // The generated ID is fetched only when a row was inserted and no ID was
                    // supplied.
                    if (result > 0 && element.ID == 0)
                    {
                        element.ID = DBHelpers.GetInsertID(cmd, "labelelements");
                    }
                    result = element.ID;
                }
            }
            catch (Exception e)
            {
                LogsDA.WriteErrorLog(e, "LabelDA.SaveElement(element,conn,trans)");
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// Update only the position properties of the specified element
        /// </summary>
        public static int UpdateElementPosition(int elementID, int left, int top)
        {
            // Changes only x and y, without a transaction or a read of the element; the result is
            // the affected-row count, so 0 means no element had this ID or an error was logged.
            int result = 0;
            try
            {
                string sql = "UPDATE labelelements SET x=@Left,y=@Top WHERE ID=@ID;";
                using (System.Data.Common.DbConnection conn = DBHelpers.GetConnection())
                {
                    using (System.Data.Common.DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@ID", elementID, DbType.Int32);
                        DBHelpers.AddParameterWithValue(cmd, "@Left", left, DbType.Int32);
                        DBHelpers.AddParameterWithValue(cmd, "@Top", top, DbType.Int32);
                        result = DBHelpers.ExecuteCmd(cmd);
                    }
                }
            }
            catch (Exception e)
            {
                LogsDA.WriteErrorLog(e, "LabelDA.UpdateElementPosition(elementid,left,top)");
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// Returns the affected-row count: positive when a row was removed, 0 when none matched or
        /// an error was logged.
        /// </summary>
        public static int DeleteElement(int elementID)
        {
            int result = 0;
            try
            {
                string sql = "DELETE FROM labelelements WHERE ID=@ID;";
                using (System.Data.Common.DbConnection conn = DBHelpers.GetConnection())
                {
                    using (System.Data.Common.DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@ID", elementID, DbType.Int32);
                        result = DBHelpers.ExecuteCmd(cmd);
                    }
                }
            }
            catch (Exception e)
            {
                LogsDA.WriteErrorLog(e, "LabelDA.DeleteElement(elementid)");
                result = 0;
            }
            return result;
        }
        #endregion
        #region Import/Export methods
        /// <summary>
        /// Check if a label candidate for import already exists by name
        /// </summary>
        /// <returns>Label ID if matching name exists</returns>
        public static int CheckImport(string filePath)
        {
            // Returns -1 when the file cannot be read, holds no rows, or any other error occurs; 0
            // when no label has the file's name; and otherwise the ID of the first matching label.
            // The name comes from the first row, since Export repeats the label columns on every
            // row.
            DataSet ds = new DataSet();
            int result = 0;
            try
            {
                //read the data from the file to a dataset
                ds.ReadXml(filePath);
                if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                {
                    // The finally block still disposes the DataSet on this early return.
                    return -1;
                }
                string labelName = ds.Tables[0].Rows[0]["labelname"].ToString();
                //check labels for the exact same name
                using (System.Data.Common.DbConnection conn = DBHelpers.GetConnection())
                {
                    string sql = "SELECT ID FROM labels WHERE labelname=@Name;";
                    using (System.Data.Common.DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@Name", labelName, DbType.String);
                        using (var rdr = DBHelpers.GetDataReader(cmd))
                        {
                            if (rdr.Read())
                            {
                                // If several labels share the name, the first row the reader
                                // returns decides the ID.
                                result = DBHelpers.ToInt32(rdr, "ID");
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LabelDA.CheckImport(path)");
                result = -1;
            }
            finally
            {
                ds.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Import a label from the specified file, optionally overwriting an existing one
        /// </summary>
        public static int Import(string filePath, int overwriteID)
        {
            // Return codes: -1 for an empty file; -3 for an exception such as a missing column or
            // an unconvertible value; 0 when the label or an element fails to save or the commit
            // fails; otherwise the new label's ID.
            DataSet ds = new DataSet();
            int result = 0;
            try
            {
                //read the data from the file to a dataset
                ds.ReadXml(filePath);
                if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                {
                    return -1;
                }
                var table = ds.Tables[0];
                //create the label
                var label = new DalritroLabel();
                // ID 0 makes Save insert a new row with a fresh ID; the labelid column in the file
                // is not used.
                label.ID = 0;
                // Label-level values come from the first row, using Export's aliases labeltype and
                // labelheight, because both tables have type and height columns.
                label.Name = (string)table.Rows[0]["labelname"];
                label.Type = (LabelType)Convert.ToInt32(table.Rows[0]["labeltype"]);
                label.WidthMM = Convert.ToInt32(table.Rows[0]["width"]);
                label.HeightMM = Convert.ToInt32(table.Rows[0]["labelheight"]);
                label.Columns = Convert.ToInt32(table.Rows[0]["across"]);
                label.ColumnGap = Convert.ToInt32(table.Rows[0]["gap"]);
                label.HorizontalOffset = Convert.ToInt32(table.Rows[0]["offseth"]);
                label.VerticalOffset = Convert.ToInt32(table.Rows[0]["offsetv"]);
                // Export fills DefPrinterName only on the first row, which is the only row read
                // here.
                label.DefaultPrinterName = (string)table.Rows[0]["DefPrinterName"];

                //save to DB
                using (System.Data.Common.DbConnection conn = DBHelpers.GetConnection())
                {
                    using (System.Data.Common.DbTransaction trans = conn.BeginTransaction())
                    {
                        // The old label is deleted inside the same transaction, so if any later
                        // save fails the rollback restores it; the import goes on whatever Delete
                        // returns.
                        if (overwriteID > 0)
                        {
                            Delete(overwriteID, conn, trans);
                        }
                        //add the label first
                        var newid = Save(label, conn, trans);
                        // When Save returns 0, the element loop is skipped and 0 is returned.
                        if (newid > 0)
                        {
                            //add each element
                            foreach (DataRow dr in table.Rows)
                            {
                                // Skips rows without an element: the LEFT OUTER JOIN in Export
                                // gives a label with no elements one row whose element columns are
                                // null, and when no row has a value the column can be missing from
                                // the XML altogether.
                                if (!table.Columns.Contains("elementtype") || dr["elementtype"] is DBNull)
                                {
                                    continue;
                                }
                                var element = new LabelElement();
                                // SaveElement reads the parent ID from element.Label, so the new
                                // ID is set there.
                                element.Label.ID = newid;
                                element.Type = (LabelElementType)Convert.ToInt32(dr["elementtype"]);
                                element.Left = Convert.ToInt32(dr["x"]);
                                element.Top = Convert.ToInt32(dr["y"]);
                                element.Rotation = (RotationDegrees)Convert.ToInt32(dr["rotation"]);
                                // showhumanreadable must hold a value Convert.ToBoolean accepts,
                                // such as true or false.
                                element.ShowHumanReadable = Convert.ToBoolean(dr["showhumanreadable"]);
                                // Text elements carry a point size and font; other element types carry
                                // a height instead.
                                if (element.Type == LabelElementType.Text)
                                {
                                    // A null pointsize becomes 0, which SaveElement stores back as
                                    // NULL.
                                    element.PointSize = dr["pointsize"] is DBNull ? 0 : Convert.ToInt32(dr["pointsize"]);
                                    element.Font = dr["font"] is DBNull ? null : Convert.ToString(dr["font"]);
                                }
                                else
                                {
                                    // Non-text elements need an elementheight value; a DBNull
                                    // there makes the conversion throw and the import returns -3.
                                    element.Height = Convert.ToDouble(dr["elementheight"]);
                                }
                                try
                                {
                                    // Reading a column that is absent throws, so the catch treats
                                    // a missing datafield column as fixed data.
                                    element.DataIsFieldName = !(dr["datafield"] is DBNull);
                                }
                                catch
                                {
                                    element.DataIsFieldName = false;
                                }
                                if (element.DataIsFieldName)
                                {
                                    element.DataFieldName = Convert.ToString(dr["datafield"]);
                                }
                                // Convert.ToString turns a DBNull fixeddata into an empty string
                                // rather than null.
                                element.Data = Convert.ToString(dr["fixeddata"]);
                                // One failed element zeroes newid and stops the loop, so the
                                // rollback below discards the label, the earlier elements and any
                                // overwrite delete.
                                if (SaveElement(element, conn, trans) <= 0)
                                {
                                    newid = 0;
                                    break;
                                }
                            }
                            result = newid;
                            if (result > 0) //success
                            {
                                try
                                {
                                    trans.Commit();
                                }
                                catch (Exception ex1)
                                {
                                    //rollback
                                    trans.Rollback();
                                    result = 0;
                                    LogsDA.WriteErrorLog(ex1, "LabelDA.Import.Commit()");
                                }
                            }
                            else
                            {
                                //rollback
                                trans.Rollback();
                                result = 0;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LabelDA.Import(path)");
                result = -3;
            }
            finally
            {
                ds.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Export all details of the specified label to an XML file at the given path
        /// </summary>
        public static int Export(int labelID, string filePath)
        {
            // Writes the label and its elements as one joined table: one row per element, each
            // repeating the label columns, or a single row with empty element columns for a label
            // without elements. Columns present in both tables are aliased (labeltype,
            // elementtype, labelheight, elementheight) so Import can tell them apart. Returns 1
            // after writing, 0 when no table came back, and -1 on error.
            string sql = "SELECT labels.ID AS labelid, labels.labelname, labels.type AS labeltype, labels.width, labels.height AS labelheight, labels.across, labels.gap, labels.offseth, labels.offsetv, "
            + "labelelements.type AS elementtype, labelelements.x, labelelements.y, labelelements.rotation, labelelements.pointsize, labelelements.height AS elementheight, labelelements.showhumanreadable, labelelements.font, labelelements.fixeddata, labelelements.datafield "
            + "FROM labels LEFT OUTER JOIN labelelements ON labels.ID = labelelements.labelid WHERE (labels.ID = @LabelID)";
            int result = 0;
            try
            {
                using (System.Data.Common.DbConnection conn = DBHelpers.GetConnection())
                {
                    using (System.Data.Common.DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@LabelID", labelID, DbType.Int32);
                        // GetDataSet fills a new DataSet from the query; that same DataSet is
                        // written to the file and then disposed.
                        DataSet ds = DBHelpers.GetDataSet(cmd);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            var table = ds.Tables[0];
                            var defPrinter = RegistryManager.GetDefaultLabelPrinterName(labelID);
                            //add a column for the default printer
                            table.Columns.Add("DefPrinterName");
                            table.Rows[0]["DefPrinterName"] = defPrinter;
                            // WriteXml with no mode writes the rows without a schema, so Import's
                            // ReadXml infers the columns as text, which is why every value there
                            // goes through Convert.
                            ds.WriteXml(filePath);
                            result = 1;
                        }
                        ds.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                LogsDA.WriteErrorLog(e, "LabelDA.Export(id,path)");
                result = -1;
            }
            return result;
        }
        #endregion
    }
}

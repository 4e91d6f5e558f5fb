/*
 * Reads and writes rows of the locations table and turns them into Location objects, including the
 * tree of locations under a root and the grid of positions inside a box. Public methods mostly
 * open a connection and pass it to internal or private overloads that take a connection and an
 * optional transaction, so Save, Duplicate and Move can chain Insert, Update, GetChildren and
 * sample history writes inside one transaction. Each row read goes through Fill. Most methods
 * catch their own exceptions, log them through LogsDA and return null, false, 0 or -1 instead of
 * throwing; DuplicateChildren rethrows so that Duplicate skips its commit. The hierarchy is stored
 * twice, as a parent ID and as a full path joined with " / ", and Update rewrites descendant paths
 * by prefix match when a path changes.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using IxreRio.BO;

namespace IxreRio.DA
{
    /// <summary>
    /// Stateless static data access for locations; no fields are kept, so every call works only
    /// through the connection and transaction it opens or is given.
    /// </summary>
    public class LocationDA
    {
        /// <summary>
        /// Opens a connection for the lookup and disposes it when the inner overload returns, so
        /// the returned Location and its samples are fully loaded before the connection closes.
        /// </summary>
        public static Location GetSingle(int id)
        {
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                return LocationDA.GetSingle(id, conn);
            }
        }

        /// <summary>
        /// Loads one location by ID, then for boxes only also loads the samples and builds the
        /// position grid; returns null when no row matches or any step throws.
        /// </summary>
        internal static Location GetSingle(int id, DbConnection conn, DbTransaction trans = null)
        {
            Location loc = null;

            try
            {
                string strQuery = "SELECT * FROM locations WHERE ID=@ID";

                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, strQuery, trans))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@ID", id, DbType.Int32);

                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                    {
                        // Only the first row is read; ID selects at most one row, and with no row
                        // loc stays null and the box handling below is skipped.
                        if (rdr.Read())
                            loc = LocationDA.Fill(rdr);

                        rdr.Close();
                    }
                }

                if (loc != null && loc.Type == LocationType.Box)
                {
                    // Samples must be loaded before GetSubLocations, which matches each sample to
                    // a grid position by its SubLocationXY.
                    loc.Samples = SampleDA.GetSamplesByLocation(loc, conn, trans);
                    if (loc.HasSubLocations)
                    {
                        loc.SubLocations = LocationDA.GetSubLocations(loc);
                        // AvailableSubLocations holds the positions with no sample after matching.
                        // Example: a 2 by 2 box holding one sample at one position yields three
                        // available positions.
                        loc.AvailableSubLocations = new SubLocationList();
                        foreach (SubLocation sl in loc.SubLocations.Where(sl => sl.Sample == null))
                        {
                            loc.AvailableSubLocations.Add(sl);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one while loading samples, discards the partly built
                // location so callers see only null.
                LogsDA.WriteErrorLog(ex, "LocationDA.GetSingle(id)");
                loc = null;
            }

            return loc;
        }

        /// <summary>
        /// Same single-row read as GetSingle, but loads samples for every location type and builds
        /// no sub-location grid; used by Move inside its transaction so the reread sees the same
        /// transaction state.
        /// </summary>
        private static Location GetMovedLocation(int id, DbConnection conn, DbTransaction trans)
        {
            Location loc = null;

            try
            {
                string strQuery = "SELECT * FROM locations WHERE ID=@ID";

                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, strQuery, trans))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@ID", id, DbType.Int32);

                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                    {
                        if (rdr.Read())
                            loc = LocationDA.Fill(rdr);

                        rdr.Close();
                    }
                }

                // Unlike GetSingle, samples are loaded whatever the type, so Move can write
                // history for any kind of location.
                if (loc != null)
                {
                    loc.Samples = SampleDA.GetSamplesByLocation(loc, conn, trans);
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LocationDA.GetMovedLocation(id,conn,trans)");
                loc = null;
            }

            return loc;
        }

        /// <summary>
        /// Opens its own connection and returns the first row whose type is Disposed, or null.
        /// </summary>
        public static Location GetDisposedLocation()
        {
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                return LocationDA.GetDisposedLocation(conn);
            }
        }

        /// <summary>
        /// Only the first matching row is returned; when several rows carry the Disposed type,
        /// which one comes first depends on the database, since the query has no ORDER BY.
        /// </summary>
        internal static Location GetDisposedLocation(DbConnection conn, DbTransaction trans = null)
        {
            Location loc = null;

            try
            {
                string strQuery = "SELECT * FROM locations WHERE locationtype=@Type";

                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, strQuery, trans))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@Type", LocationType.Disposed, DbType.Byte);

                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                    {
                        if (rdr.Read())
                            loc = LocationDA.Fill(rdr);

                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LocationDA.GetDisposedLocation()");
                loc = null;
            }

            return loc;
        }

        /// <summary>
        /// Returns the first row of type Dalritro as the root, or null when there is none or the
        /// query fails.
        /// </summary>
        public static Location GetRootLocation()
        {
            // Opens and disposes its own connection, so unlike the other lookups it cannot join a
            // caller's transaction.
            Location loc = null;

            try
            {
                string strQuery = "SELECT * FROM locations WHERE locationtype=@Type";

                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, strQuery, null))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@Type", LocationType.Dalritro, DbType.Byte);

                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                        {
                            if (rdr.Read())
                                loc = LocationDA.Fill(rdr);

                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LocationDA.GetRootLocation()");
                loc = null;
            }

            return loc;
        }

        /// <summary>
        /// Opens a connection and hands it to the private overload, which disposes it in its own
        /// using block.
        /// </summary>
        public static LocationList GetList(string topItemText = null)
        {
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                return LocationDA.GetList(topItemText, conn);
            }
        }

        /// <summary>
        /// Returns every location ordered by type, then parent ID, then name, optionally preceded
        /// by a placeholder entry; null when anything fails.
        /// </summary>
        private static LocationList GetList(string topItemText = null, DbConnection conn = null)
        {
            LocationList llist = new LocationList();

            try
            {
                // Null and empty text both skip the placeholder; otherwise a Location with ID 0
                // and the given name goes first, ahead of all database rows.
                if (topItemText != null && topItemText != string.Empty)
                {
                    llist.Add(new Location { ID = 0, Name = topItemText });
                }

                string strQuery = "SELECT * FROM locations ORDER BY locationtype, parent, location";

                // Without a passed connection one is opened here; either way the using block below
                // disposes it once the read ends.
                if (conn == null)
                {
                    conn = DBHelpers.GetConnection();
                }

                using (conn)
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, strQuery, null))
                    {

                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                        {
                            while (rdr.Read())
                            {
                                Location loc = LocationDA.Fill(rdr);

                                // NameString accumulates each name followed by its parent ID with
                                // no separator; for example names Freezer with parent 3 and Shelf
                                // with parent 7 give "Freezer3Shelf7".
                                llist.NameString += loc.Name + loc.ParentID.ToString();

                                llist.Add(loc);
                            }

                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LocationDA.GetList()");
                // A failure part way through returns null rather than the rows read so far.
                llist = null;
            }

            return llist;
        }

        /// <summary>
        /// Returns the locations to send for a mobile upload, rooted at uploadData.RootLocation;
        /// the caller owns the connection, which is not disposed here.
        /// </summary>
        public static LocationList GetMobileList(DbConnection conn, IxreRio.BO.Mobile.UploadData uploadData)
        {
            LocationList llist = new LocationList();
            try
            {
                // With sub-locations included, the pattern is the root path followed by " /%",
                // which together with the exact root path matches the root and every path below
                // it. Otherwise the path alone is used as the pattern.
                string strQuery = "SELECT * FROM locations WHERE (longlocation LIKE @FullPath OR longlocation = @RootPath) ";

                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, strQuery, null))
                {
                    // @RootPath is matched with equality, so the root row itself is always
                    // included whatever the sub-location setting.
                    DBHelpers.AddParameterWithValue(cmd, "@RootPath", uploadData.RootLocation.FullPath, DbType.String);
                    if (uploadData.IncludeSubLocations)
                    {
                        // Example: root path "Site / Freezer" gives the pattern "Site / Freezer
                        // /%", which matches "Site / Freezer / Shelf 1" and deeper paths but not
                        // "Site / Freezer 2".
                        DBHelpers.AddParameterWithValue(cmd, "@FullPath", uploadData.RootLocation.FullPath + " /%", DbType.String);
                    }
                    else
                    {
                        // Without sub-locations both conditions compare against the same path; the
                        // path has no wildcard appended, so only the root row is matched unless
                        // the path itself contains LIKE wildcards.
                        DBHelpers.AddParameterWithValue(cmd, "@FullPath", uploadData.RootLocation.FullPath, DbType.String);
                    }

                    // Appended after the parameters are added; the trailing space at the end of
                    // strQuery keeps the closing parenthesis and ORDER BY apart.
                    cmd.CommandText += "ORDER BY locationtype, parent, location;";

                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                    {
                        while (rdr.Read())
                        {
                            Location loc = LocationDA.Fill(rdr);

                            llist.NameString += loc.Name + loc.ParentID.ToString();

                            llist.Add(loc);
                        }

                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LocationDA.GetMobileList(conn,all,subLocs)");
                llist = null;
            }

            return llist;
        }

        /// <summary>
        /// Opens a connection with no transaction; includeSubLocs switches from direct children to
        /// every descendant by path.
        /// </summary>
        public static LocationList GetChildren(Location parentLoc, Boolean includeSubLocs = false)
        {
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                return LocationDA.GetChildren(parentLoc, conn, null, includeSubLocs);
            }
        }

        /// <summary>
        /// Returns the children of parentLoc ordered by type, parent and name, leaving out base
        /// locations; null when the query or reading fails.
        /// </summary>
        private static LocationList GetChildren(Location parentLoc, DbConnection conn = null, DbTransaction trans = null, Boolean includeSubLocs = false)
        {
            LocationList llist = new LocationList();

            try
            {
                string strQuery = "SELECT * FROM locations WHERE (parent=@ParentID) ";

                if (includeSubLocs)
                {
                    // The descendant query matches by path prefix, so it returns children,
                    // grandchildren and so on, but not parentLoc itself because the pattern
                    // requires " /" after its path.
                    strQuery = "SELECT * FROM locations WHERE (longlocation LIKE @FullPath) ";
                }

                strQuery += "ORDER BY locationtype, parent, location;";

                // When a connection is opened here it is not placed in a using block, so its
                // lifetime is left to the garbage collector.
                if (conn == null)
                {
                    conn = DBHelpers.GetConnection();
                }

                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, strQuery, trans))
                {
                    if (trans != null)
                        cmd.Transaction = trans;
                    
                    // Both parameters are always added, though each query text refers to only one
                    // of them.
                    DBHelpers.AddParameterWithValue(cmd, "@ParentID", parentLoc.ID, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@FullPath", parentLoc.FullPath + " /%", DbType.String);

                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                    {

                        // Fill returns null on a bad row, and reading IsBase on it then throws,
                        // which ends the loop and returns null from the catch below.
                        while (rdr.Read())
                        {
                            Location loc = LocationDA.Fill(rdr);

                            if (!loc.IsBase)  // ignore base location
                                llist.Add(loc);
                        }

                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LocationDA.GetChildren(parentLoc,conn,trans)");
                llist = null;
            }

            return llist;
        }

        /// <summary>
        /// Builds one SubLocation per cell of the box, row by row, then attaches each sample to the
        /// cell whose XY matches. No database access happens here, so box.Samples must already be
        /// filled.
        /// </summary>
        private static SubLocationList GetSubLocations(Location box)
        {
            SubLocationList list = new SubLocationList();
            // count is the 1-based position in row-major order: cell (r, c) gets r * BoxColumns +
            // c + 1, so in a 3-column box r = 1, c = 2 gives 6.
            int count = 0;
            // With BoxRows or BoxColumns at 0, which Fill uses for missing values, no cells are
            // created and the list stays empty.
            for (int r = 0; r < box.BoxRows; r++)
            {
                for (int c = 0; c < box.BoxColumns; c++)
                {
                    string xAxis = null;
                    string yAxis = null;
                    count++;

                    if (box.BoxColSequencing == BoxDimensionSequencing.Numeric && box.BoxRowSequencing == BoxDimensionSequencing.Numeric)
                    {
                        // When both axes are numeric each cell is labelled by its running count
                        // alone; a 2 by 3 box gives positions 1 to 6.
                        list.Add(new SubLocation(count, box, count, c, r));
                    }
                    else
                    {
                        // A single-row box with both axes alphabetic is labelled by column letter
                        // only; with 3 columns the cells are A, B and C.
                        if (box.BoxColSequencing == BoxDimensionSequencing.Alphabetic && box.BoxRowSequencing == BoxDimensionSequencing.Alphabetic && box.BoxRows == 1)
                        {
                            // 65 is the character code of 'A', so c = 0 gives "A" and c = 2 gives
                            // "C"; indexes past 25 run beyond 'Z' into other characters.
                            xAxis =  ((char)(65 + c)).ToString();
                            yAxis = string.Empty;
                            list.Add(new SubLocation(count, box, xAxis, yAxis, c, r));
                        }
                        else if (box.BoxColSequencing == BoxDimensionSequencing.Alphabetic && box.BoxRowSequencing == BoxDimensionSequencing.Alphabetic && box.BoxColumns == 1)
                        {
                            // A single-column box with both axes alphabetic is labelled by row
                            // letter instead, so a 4-row box gives A to D down the column.
                            xAxis = ((char)(65 + r)).ToString();
                            yAxis = string.Empty;
                            list.Add(new SubLocation(count, box, xAxis, yAxis, c, r));

                        }
                        else
                        {
                            // In the general case each axis is labelled on its own. Example:
                            // alphabetic columns and numeric rows with c = 2, r = 1 give xAxis "C"
                            // and yAxis "2". A column sequencing that is neither alphabetic nor
                            // numeric leaves xAxis null.
                            if (box.BoxColSequencing == BoxDimensionSequencing.Alphabetic)
                            {
                                xAxis = ((char)(65 + c)).ToString();
                            }
                            else if (box.BoxColSequencing == BoxDimensionSequencing.Numeric)
                            {
                                xAxis = (c + 1).ToString();
                            }

                            if (box.BoxRowSequencing == BoxDimensionSequencing.Alphabetic)
                            {
                                yAxis = ((char)(65 + r)).ToString();
                            }
                            else if (box.BoxRowSequencing == BoxDimensionSequencing.Numeric)
                            {
                                yAxis = (r + 1).ToString();
                            }
                            else
                            {
                                yAxis = string.Empty;
                            }

                            // Boxes migrated from the previous version store their axes swapped (Location.Migrated).
                            if (box.Migrated)
                            {
                                // The swap happens after both labels are set; in the example above
                                // a migrated box stores xAxis "2" and yAxis "C".
                                var temp = xAxis;
                                xAxis = yAxis;
                                yAxis = temp;
                            }

                            list.Add(new SubLocation(count, box, xAxis, yAxis, c, r));
                        }                        
                    }
                }
            }
            // Each sample goes to the first cell whose XY equals its SubLocationXY; a sample with
            // no matching cell is left unattached, and when two samples share an XY the later one
            // replaces the earlier on that cell.
            foreach (Sample sample in box.Samples)
            {
                foreach (SubLocation sl in list)
                {
                    if (sample.SubLocationXY == sl.XY)
                    {
                        sl.Sample = sample;
                        break;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Maps the current reader row to a Location. Required columns are read with the typed Get
        /// methods, which throw on a database null; that failure is logged and null is returned
        /// instead of a partly filled object.
        /// </summary>
        private static Location Fill(DbDataReader rdr)
        {
            Location loc = new Location();

            try
            {
                loc.ID = rdr.GetInt32(rdr.GetOrdinal("ID"));
                loc.FormattedID = DBHelpers.ToString(rdr, "locationid");
                loc.Name = rdr.GetString(rdr.GetOrdinal("location"));
                loc.ExternalRef = DBHelpers.ToString(rdr, "externalref");
                loc.FullPath = rdr.GetString(rdr.GetOrdinal("longlocation"));
                loc.IsBase = rdr.GetBoolean(rdr.GetOrdinal("base"));
                loc.ParentID = rdr.GetInt32(rdr.GetOrdinal("parent"));
                loc.Type = (LocationType)rdr.GetInt32(rdr.GetOrdinal("locationtype"));
                // Box size and sequencing columns go through the DBHelpers readers with a default
                // of 0, so non-box rows that lack them still fill.
                loc.BoxColumns = DBHelpers.ToInt32(rdr, "boxcolumns",0);
                loc.BoxRows = DBHelpers.ToInt32(rdr, "boxrows",0);
                loc.BoxColSequencing = (BoxDimensionSequencing)DBHelpers.ToByte(rdr, "boxcolsequencing",0);
                loc.BoxRowSequencing = (BoxDimensionSequencing)DBHelpers.ToByte(rdr, "boxrowsequencing",0);
                loc.Migrated = rdr.GetBoolean(rdr.GetOrdinal("migrated"));
                
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LocationDA.Fill()");
                loc = null;
            }

            return loc;
        }

        /// <summary>
        /// Returns true when no location under parentID already has newName; renameID excludes the
        /// row being renamed so keeping its own name does not count as a clash. Errors return
        /// false, which reads as taken.
        /// </summary>
        public static Boolean CheckName(string newName, int parentID, int renameID = 0)
        {
            Boolean ret = true;

            try
            {
                string strQuery = "SELECT ID FROM locations WHERE location=@NewName AND parent=@ParentID";

                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, strQuery, null))
                    {
                        // Only a positive renameID switches to the query with the extra ID
                        // condition; 0, the default, checks against every sibling.
                        if (renameID > 0)
                        {
                            cmd.CommandText = "SELECT ID FROM locations WHERE location=@NewName AND (parent=@ParentID AND ID <> @RenameID)";
                            DBHelpers.AddParameterWithValue(cmd, "@RenameID", renameID, DbType.String);
                        }

                        DBHelpers.AddParameterWithValue(cmd, "@NewName", newName, DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@ParentID", parentID, DbType.String);

                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                        {
                            ret = !rdr.Read();
                            rdr.Close();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LocationDA.CheckName(newName, parentid, renameid)");
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Returns true when no location other than locationID already uses newRef; passing 0 for a
        /// new location checks against every row. Errors return false.
        /// </summary>
        public static Boolean CheckExtRef(string newRef, int locationID)
        {
            Boolean ret = true;

            try
            {
                string strQuery = "SELECT * FROM locations WHERE externalref=@NewRef AND ID <> @LocID";

                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, strQuery, null))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@NewRef", newRef, DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@LocID", locationID, DbType.String);

                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                        {
                            ret = !rdr.Read();
                            rdr.Close();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LocationDA.CheckExtRef(newRef, locationID)");
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Inserts when location.ID is 0 and updates otherwise, in one transaction. Returns the new
        /// or existing ID on success, 0 when Insert or Update reports failure, and -1 when the
        /// commit or anything else throws.
        /// </summary>
        public static int Save(Location location, string oldPath = null, SampleHistoryItem historyItem = null)
        {
            int ret = 0;

            try
            { 
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    // The same transaction is passed to Insert or Update so the path rewrite of
                    // child rows and the sample history entries are committed together with the
                    // location row.
                    DbTransaction trans = conn.BeginTransaction();

                    if (location.ID == 0)
                    {
                        ret = Insert(location, conn, trans);
                    }
                    else
                    {
                        ret = Update(location, oldPath, conn, trans, historyItem);
                    }
                    // The commit runs whatever Insert or Update returned; only an exception from
                    // Commit triggers the rollback and sets -1.
                    try
                    {
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        ret = -1;
                        trans.Rollback();
                        LogsDA.WriteErrorLog(ex, "LocationDA.Save.Rollback()");
                    }
                }
            }
            catch (Exception ex)
            { 
                LogsDA.WriteErrorLog(ex, "LocationDA.Save(location)");
                ret = -1;
            }

            return ret;
        }

        /// <summary>
        /// Inserts one location row and then stamps its formatted ID with a second statement on the
        /// same command. Returns the row ID, or 0 when the insert does not affect exactly one row
        /// or throws.
        /// </summary>
        internal static int Insert(Location location, DbConnection conn, DbTransaction trans = null)
        {
            int ret = 0;

            try
            {
                string strQuery = "INSERT INTO locations (location,longlocation,externalref,base,parent,locationtype,boxcolumns,boxrows,boxcolsequencing,boxrowsequencing) VALUES (@Name,@Path,@Ref,@Base,@ParentID,@Type,@BoxCols,@BoxRows,@BoxColSeq,@BoxRowSeq)";
                // When importing, the caller's ID and migrated flag are written as given instead
                // of letting the database assign the ID.
                if(location.Importing)
                {
                    strQuery = "INSERT INTO locations (ID, location,longlocation,externalref,base,parent,locationtype,boxcolumns,boxrows,boxcolsequencing,boxrowsequencing,migrated) VALUES (@ID, @Name,@Path,@Ref,@Base,@ParentID,@Type,@BoxCols,@BoxRows,@BoxColSeq,@BoxRowSeq,@Migrated)";
                }

                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, strQuery, trans))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@ID", location.ID, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Name", location.Name, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Path", location.FullPath, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Ref", DBHelpers.DBNullIfNullOrEmpty(location.ExternalRef), DbType.String);
                    // Every inserted row is written with base 0.
                    DBHelpers.AddParameterWithValue(cmd, "@Base", 0, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@ParentID", location.ParentID, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@Type", location.Type, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@BoxCols", DBHelpers.DBNullIfZero(location.BoxColumns), DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@BoxRows", DBHelpers.DBNullIfZero(location.BoxRows), DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@BoxColSeq", location.BoxColSequencing, DbType.Byte);
                    DBHelpers.AddParameterWithValue(cmd, "@BoxRowSeq", location.BoxRowSequencing, DbType.Byte);
                    DBHelpers.AddParameterWithValue(cmd, "@Migrated", location.Migrated, DbType.Boolean);
                    
                    // The follow-up steps run only when exactly one row was inserted; otherwise
                    // ret stays 0 and no formatted ID is set.
                    if (DBHelpers.ExecuteCmd(cmd) == 1)
                    {
                        if(location.Importing)
                        {
                            ret = location.ID;
                        }
                        else
                        {
                            // For a normal insert the generated ID is read back and written onto
                            // the object so callers and the formatted ID both use it.
                            ret = DBHelpers.GetInsertID(cmd, "locations");
                            location.ID = ret;
                        }
                        
                        // The ID is zero-padded to eight digits after "L"; ID 42 gives
                        // "L00000042", and IDs above eight digits simply print in full.
                        location.FormattedID = "L" + location.ID.ToString("00000000");

                        cmd.CommandText = "UPDATE locations SET locationid=@FormID WHERE ID=@ID";

                        // Clearing removes the insert's parameters before the update statement
                        // reuses the command, so only @FormID and @ID are sent.
                        cmd.Parameters.Clear();

                        DBHelpers.AddParameterWithValue(cmd, "@FormID", location.FormattedID, DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@ID", location.ID, DbType.Int32);

                        DBHelpers.ExecuteCmd(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LocationDA.Insert(location)");
                ret = 0;
            }

            return ret;
        }

        /// <summary>
        /// Writes all columns of an existing location, then renames the paths of its descendants
        /// and optionally records history for its samples. Returns location.ID when exactly one row
        /// was updated, otherwise 0.
        /// </summary>
        private static int Update(Location location, string oldFullPath, DbConnection conn, DbTransaction trans = null, SampleHistoryItem historyItem = null)
        {
            int ret = 0;

            try
            {
                string strQuery = "UPDATE locations SET locationid=@FormID,location=@Name,longlocation=@Path,externalref=@Ref,base=@Base,parent=@ParentID,locationtype=@Type, boxcolumns=@BoxCols,boxrows=@BoxRows,boxcolsequencing=@BoxColSeq,boxrowsequencing=@BoxRowSeq WHERE ID = @ID";

                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, strQuery, trans))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@ID", location.ID, DbType.Int32);
                    // The formatted ID is rebuilt from the ID in the same "L" plus eight digits
                    // form used by Insert, rather than taken from the object.
                    DBHelpers.AddParameterWithValue(cmd, "@FormID", "L" + location.ID.ToString("00000000"), DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Name", location.Name, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Path", location.FullPath, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Ref", DBHelpers.DBNullIfNullOrEmpty(location.ExternalRef), DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Base", 0, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@ParentID", location.ParentID, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@Type", location.Type, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@BoxCols", DBHelpers.DBNullIfZero(location.BoxColumns), DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@BoxRows", DBHelpers.DBNullIfZero(location.BoxRows), DbType.Int32);
                    // Unlike Insert, sequencing values of 0 are written as database null here.
                    DBHelpers.AddParameterWithValue(cmd, "@BoxColSeq", DBHelpers.DBNullIfZero((int)location.BoxColSequencing), DbType.Byte);
                    DBHelpers.AddParameterWithValue(cmd, "@BoxRowSeq", DBHelpers.DBNullIfZero((int)location.BoxRowSequencing), DbType.Byte);

                    if (DBHelpers.ExecuteCmd(cmd) == 1)
                    {
                        ret = location.ID;

                        // update all child locations full path
                        strQuery = "SELECT ID, location, longlocation, locationtype FROM locations WHERE (longlocation LIKE @OldPath)";

                        DbCommand cmd2 = DBHelpers.GetCommand(conn, CommandType.Text, strQuery, trans);
                        // oldFullPath is passed through CleanLike before " /%" is appended, so
                        // descendants are found by prefix. Example: old path "Site / Freezer"
                        // matches "Site / Freezer / Shelf 1" but not the row "Site / Freezer"
                        // itself.
                        DBHelpers.AddParameterWithValue(cmd2, "@OldPath", DBHelpers.CleanLike(oldFullPath) + " /%", DbType.String);
                        DbDataAdapter da = DBHelpers.GetDataAdapter(cmd2);
                        DataSet ds = new DataSet();
                        da.Fill(ds);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Replace changes every occurrence of the old path in the string.
                                // Example: moving "Site / Freezer" to "Lab / Freezer" turns "Site
                                // / Freezer / Shelf 1" into "Lab / Freezer / Shelf 1".
                                dr["longlocation"] = dr["longlocation"].ToString().Replace(oldFullPath, location.FullPath);
                            }

                            // The changed rows are written back through the same adapter and
                            // transaction, so a later rollback also undoes the path changes.
                            da.Update(ds);
                        }

                        ds.Dispose();
                        da.Dispose();

                        //create history entry for the location's samples
                        if (ret > 0 && historyItem != null)
                        {
                            SampleList samples = SampleDA.GetSamplesByLocation(location, conn, trans);
                            if (samples.Count > 0)
                            {
                                // ActionDetails is treated as a format template with {0} for the
                                // sample's position; the template is saved once because the same
                                // historyItem object is overwritten and reused for every sample.
                                string details = historyItem.ActionDetails;
                                foreach (Sample sample in samples)
                                {
                                    historyItem.SampleID = sample.ID;
                                    historyItem.SampleNumber = sample.Number;
                                    historyItem.ProjectName = sample.Project.Name;
                                    historyItem.BatchNumber = sample.BatchNumber;
                                    string fullpath = sample.Location.FullPath;
                                    if (!string.IsNullOrEmpty(sample.SubLocationXY))
                                    {
                                        // A sample in a box position gets its XY appended;
                                        // example: path "Site / Box 1" and XY "B3" give "Site /
                                        // Box 1 / B3".
                                        fullpath += " / " + sample.SubLocationXY;
                                    }
                                    // Each history write gets the template filled for this sample;
                                    // after the loop historyItem.ActionDetails holds the last
                                    // sample's text, not the template.
                                    historyItem.ActionDetails = string.Format(details, fullpath);
                                    SampleDA.AddHistory(historyItem, conn, trans);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LocationDA.Update(location)");
                ret = 0;
            }

            return ret;
        }

        /// <summary>
        /// Copies a location under the same parent with a new name, together with its whole
        /// subtree, in one transaction. Returns the new location's ID, or 0 when the insert, any
        /// child insert or the commit fails.
        /// </summary>
        public static int Duplicate(Location sourceLocation, string newName)
        {
            int ret = 0;

            try
            {
                // Only name, type, path, parent and box layout are copied; the external reference
                // and samples are not, so the copy starts empty.
                Location newLocation = new Location(0, newName, sourceLocation.Type);
                // Example: source "Site / Freezer A" with parent path "Site" and new name "Freezer
                // B" gives "Site / Freezer B".
                newLocation.FullPath = sourceLocation.ParentPath + " / " + newName;
                newLocation.ParentID = sourceLocation.ParentID;
                newLocation.BoxColumns = sourceLocation.BoxColumns;
                newLocation.BoxRows = sourceLocation.BoxRows;
                newLocation.BoxColSequencing = sourceLocation.BoxColSequencing;
                newLocation.BoxRowSequencing = sourceLocation.BoxRowSequencing;


                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    DbTransaction trans = conn.BeginTransaction();

                    int newid = Insert(newLocation, conn, trans);

                    // When the top insert fails no children are copied, but the commit below still
                    // runs and ret becomes 0.
                    if (newid > 0)
                    {
                        newLocation.ID = newid;

                        // An exception from any level of the copy escapes to the outer catch, so
                        // Commit is never reached and 0 is returned.
                        DuplicateChildren(newLocation, sourceLocation, sourceLocation.Name, newName, conn, trans);

                    }

                    try
                    {
                        trans.Commit();
                        ret = newid;
                    }
                    catch (Exception ex)
                    {
                        ret = 0;
                        trans.Rollback();
                        LogsDA.WriteErrorLog(ex, "LocationDA.Duplicate.Rollback()");
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LocationDA.Duplicate(location, newname)");
                ret = 0;
            }

            return ret;
        }

        /// <summary>
        /// Duplicates all children of the specified location 
        /// </summary>
        /// <param name="newLocation">New parent location</param>
        /// <param name="sourceLocation">Source parent location for the children</param>
        /// <param name="conn">DB connection</param>
        /// <param name="trans">DB transaction</param>
        private static void DuplicateChildren(Location newLocation, Location sourceLocation, string oldRootName, string newRootName, DbConnection conn, DbTransaction trans)
        {
            // Copies each direct non-base child of sourceLocation under newLocation, then recurses
            // into that child, so the subtree is copied depth first with paths built from the new
            // parent's path.
            try
            {
                // Uses the transaction so the query sees rows inserted earlier in the same copy; a
                // null list from a failed query throws on Count and is rethrown below.
                LocationList childLocs = LocationDA.GetChildren(sourceLocation, conn, trans);
                if (childLocs.Count > 0)
                {
                    foreach (Location loc in childLocs)
                    {
                        Location newChildLoc = new Location(0, loc.Name, loc.Type);
                        newChildLoc.FullPath = newLocation.FullPath + " / " + loc.Name;
                        newChildLoc.ParentID = newLocation.ID;
                        newChildLoc.BoxColumns = loc.BoxColumns;
                        newChildLoc.BoxRows = loc.BoxRows;
                        newChildLoc.BoxColSequencing = loc.BoxColSequencing;
                        newChildLoc.BoxRowSequencing = loc.BoxRowSequencing;

                        newChildLoc.ID = Insert(newChildLoc, conn, trans);
                        if (newChildLoc.ID == 0)
                            throw new Exception("Child location insert failed.");

                        DuplicateChildren(newChildLoc, loc, oldRootName, newRootName, conn, trans);
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LocationDA.DuplicateChildren(location, conn, trans)");
                // Rethrown rather than swallowed so Duplicate skips its commit; each recursion
                // level logs the failure before passing it up.
                throw;
            }
        }

        /// <summary>
        /// Moves a location under newLocation by updating its parent and path, rewriting descendant
        /// paths, and writing a history entry for each sample returned for the moved location, all
        /// in one transaction. Returns the location ID, or 0 on failure.
        /// </summary>
        public static int Move(Location moveLocation, Location newLocation, SampleHistoryItem historyItem)
        {
            int ret = 0;

            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    DbTransaction trans = conn.BeginTransaction();

                    // The location is reread inside the transaction, so the old path and name come
                    // from the database rather than from the caller's copy; a missing row gives
                    // null, which throws and returns 0.
                    moveLocation = GetMovedLocation(moveLocation.ID, conn, trans);

                    moveLocation.ParentID = newLocation.ID;

                    string oldFullPath = moveLocation.FullPath;

                    // Example: moving "Site / Freezer" under a location with path "Lab" gives the
                    // new path "Lab / Freezer".
                    moveLocation.FullPath = newLocation.FullPath + " / " + moveLocation.Name;

                    // History is not passed to Update here because this method writes the history
                    // entries itself after the update succeeds.
                    ret = Update(moveLocation, oldFullPath, conn, trans, null);

                    //create moved history entry for samples in the moved location and children
                    if (ret > 0)
                    {
                        SampleList samples = SampleDA.GetSamplesByLocation(moveLocation, conn, trans);
                        // Same template handling as in Update: the saved format string is filled
                        // with each sample's position on every pass.
                        string details = historyItem.ActionDetails;
                        foreach (Sample sample in samples)
                        {
                            historyItem.SampleID = sample.ID;
                            historyItem.SampleNumber = sample.Number;
                            historyItem.ProjectName = sample.Project.Name;
                            historyItem.BatchNumber = sample.BatchNumber;
                            string fullpath = sample.Location.FullPath;
                            if (!string.IsNullOrEmpty(sample.SubLocationXY))
                            {
                                fullpath += " / " + sample.SubLocationXY;
                            }
                            historyItem.ActionDetails = string.Format(details, fullpath);
                            SampleDA.AddHistory(historyItem, conn, trans);
                        }
                    }

                    try
                    {
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        ret = 0;
                        trans.Rollback();
                        LogsDA.WriteErrorLog(ex, "LocationDA.Move.Rollback()");
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LocationDA.Move(moveLocation, newLocation)");
                ret = 0;
            }

            return ret;

        }

        /// <summary>
        /// Returns true only when the location has no child rows and no samples point at it; any
        /// error returns false so the delete is refused.
        /// </summary>
        public static Boolean CheckDelete(int locationID)
        {
            Boolean ret = true;

            try
            {
                string strQuery = "SELECT ID FROM locations WHERE parent=@ParentID";

                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, strQuery, null))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@ParentID", locationID, DbType.Int32);

                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                        {
                            ret = !rdr.Read();
                            rdr.Close();
                        }

                        // The sample check runs only when no children were found, reusing the
                        // command with its parameters cleared.
                        if (ret)
                        {
                            cmd.CommandText = "SELECT * FROM samples WHERE locationid=@LocationID";

                            cmd.Parameters.Clear();

                            DBHelpers.AddParameterWithValue(cmd, "@LocationID", locationID, DbType.Int32);

                            using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                            {
                                ret = !rdr.Read();
                                rdr.Close();
                            }
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LocationDA.CheckDelete(locid)");
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Deletes the location row by ID without its own dependency checks, so callers run
        /// CheckDelete first. Returns true only when exactly one row was removed.
        /// </summary>
        public static Boolean Delete(int locationID)
        {
            Boolean ret = false;

            try
            {
                string strQuery = "DELETE FROM locations WHERE ID=@LocationID";

                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, strQuery, null))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@LocationID", locationID, DbType.Int32);

                        ret = (DBHelpers.ExecuteCmd(cmd) == 1);
                    }
                }

            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "LocationDA.Delete(locid)");
                ret = false;
            }

            return ret;
        }
    }
}

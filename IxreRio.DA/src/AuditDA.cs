/*
 * Reads and writes audits, their audit locations and per-sample audit results through DBHelpers,
 * and maps reader rows into Audit, Location and AuditDetail objects. GetSingle builds the whole
 * tree on one connection: first the audit row, then its location rows, then each location's result
 * rows, closing each reader before the next command runs. The public write methods open a
 * connection and a transaction, then pass both to the internal Save, InsertResult or UpdateResult.
 * They commit only when the returned or summed count shows success, so SampleDA's lock and history
 * writes share the same commit or rollback. Most methods catch their own exceptions, log them
 * through LogsDA and return null, 0 or -1 instead of throwing; GetDetails, GetDetail and the
 * public Save leave connection errors to their caller.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using IxreRio.BO;

namespace IxreRio.DA
{
    public class AuditDA
    {
		/// <summary>
		/// Returns null when no audit has the ID or when any step fails. The reader is closed
		/// before GetLocations and GetDetails run, so their commands can reuse the same open
		/// connection.
		/// </summary>
		public static Audit GetSingle(int auditID)
		{
			Audit audit = null;

			try
			{
				using (DbConnection conn = DBHelpers.GetConnection())
				{
					string query = @"SELECT * FROM audits WHERE audits.ID=@AuditID";

					using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, query))
					{
						DBHelpers.AddParameterWithValue(cmd, "@AuditID", auditID);

						using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
						{
							if (rdr.Read())
							{
								audit = Fill(rdr);
							}
							rdr.Close();
						}
					}

					if (audit != null)
					{
						// If GetLocations fails and returns null, the foreach below throws, and
						// the catch then turns the whole result into null.
						audit.Locations = GetLocations(audit, conn);

						foreach (Location location in audit.Locations)
						{
							// GetDetails raises audit.HasExceptions while it loads, so after this
							// loop the flag reflects rows from every location.
							location.AuditDetails = GetDetails(audit, location, conn);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "AuditDA.GetSingle(id)");
				audit = null;
			}

			return audit;
		}

        /// <summary>
        /// Returns the audits of one status sorted by description, or null on failure. When
        /// topItemText is given, an Audit with ID 0 and that text comes first, ahead of the
        /// database rows. Status is bound as a byte, matching how Fill reads it back with ToByte.
        /// </summary>
        public static AuditList GetList(AuditStatus status, string topItemText = null)
        {
            AuditList list = new AuditList();

            try
            {
				if (!String.IsNullOrEmpty(topItemText))
				{
					list.Add(new Audit { ID = 0, Description = topItemText });
				}

                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    string query = @"SELECT *  FROM audits WHERE status=@Status ORDER BY description;";

                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, query))
                    {
						DBHelpers.AddParameterWithValue(cmd, "@Status", status, DbType.Byte);

                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                        {
                            while (rdr.Read())
                            {
                                list.Add(Fill(rdr));
                            }
                            rdr.Close();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "AuditDA.GetList(status)");
                list = null;
            }

            return list;
        }

		/// <summary>
		/// Lists each audit whose rootlocationid matches a row in locations; the INNER JOIN leaves
		/// out audits with no such match. Fill reads only audits columns, so the joined location
		/// and longlocation columns are not mapped.
		/// </summary>
		public static AuditList GetAll()
		{
			AuditList list = new AuditList();

			try
			{
				using (DbConnection conn = DBHelpers.GetConnection())
				{
					string query = @"SELECT audits.*, locations.location, locations.longlocation 
									FROM audits 
									INNER JOIN locations ON audits.rootlocationid = locations.ID 
									ORDER BY description;";

					using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, query))
					{
						using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
						{
							while (rdr.Read())
							{
								list.Add(Fill(rdr));
							}
							rdr.Close();
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "AuditDA.GetAll()");
				list = null;
			}

			return list;
		}

		/// <summary>
		/// Builds one Location per auditlocations row of the audit, ordered by longlocation, and
		/// points each one back to the audit. AuditLocationID takes the auditlocations row ID,
		/// while ID takes the referenced locationid; GetDetails filters on the latter and GetDetail
		/// on the former. Runs on the caller's connection and returns null on failure.
		/// </summary>
		private static LocationList GetLocations(Audit audit, DbConnection conn)
		{
			LocationList list = new LocationList();

			try
			{
				string query = @"SELECT * FROM auditlocations WHERE auditlocations.auditid=@AuditID ORDER BY longlocation;";

				using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, query))
				{
					DBHelpers.AddParameterWithValue(cmd, "@AuditID", audit.ID);

					using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
					{
						while (rdr.Read())
						{
							Location location = new Location();

							location.Audit = audit;
							location.AuditLocationID = DBHelpers.ToInt32(rdr, "ID");
							location.ID = DBHelpers.ToInt32(rdr, "locationid");
							location.FullPath = DBHelpers.ToString(rdr, "longlocation");
							location.AuditDone = DBHelpers.ToBoolean(rdr, "done");

							list.Add(location);
						}
						rdr.Close();
					}

				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "AuditDA.GetLocations(audit,conn)");
				list = null;
			}

			return list;

		}

		/// <summary>
		/// Opens its own connection for a caller that has none, then delegates; connection errors
		/// are not caught here.
		/// </summary>
		public static AuditDetailList GetDetails(Audit audit, Location location)
		{
			using (DbConnection conn = DBHelpers.GetConnection())
			{
				return GetDetails(audit, location, conn);
			}
		}

		/// <summary>
		/// The nested join keeps every result row even when no sample with a matching project
		/// exists. The LEFT OUTER JOIN applies to the projects-samples pair as a unit, so such rows
		/// get null projectid, projecttitle and batchnumber. Rows are matched by audit ID and the
		/// location's locationid, not by the auditlocations ID.
		/// </summary>
		private static AuditDetailList GetDetails(Audit audit, Location location, DbConnection conn)
		{
			AuditDetailList list = new AuditDetailList();

			try
			{
				string query =
					@"SELECT auditresults.*, samples.projectid, projects.projecttitle, samples.batchnumber FROM auditlocations INNER JOIN auditresults ON auditlocations.ID = auditresults.auditlocationid LEFT OUTER JOIN projects INNER JOIN samples ON projects.ID = samples.projectid ON auditresults.sampleid = samples.ID WHERE(auditlocations.auditid = @AID) AND (auditlocations.locationid = @LID)";

				using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, query))
				{
					DBHelpers.AddParameterWithValue(cmd, "@AID", audit.ID);
	                DBHelpers.AddParameterWithValue(cmd, "@LID", location.ID);

					using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
					{
						while (rdr.Read())
						{
							AuditDetail detail = FillDetail(rdr);
							// This line only ever sets the flag to true and never back to false,
							// so it accumulates across calls on the same audit.
							if (detail.Exception != AuditException.None)
							{
								audit.HasExceptions = true;
							}
							list.Add(detail);
						}
						rdr.Close();
					}

				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "AuditDA.GetDetails(audit,conn)");
				list = null;
			}

			return list;
		}

		/// <summary>
		/// Looks up one result by its auditlocations row ID and sample ID on a fresh connection.
		/// </summary>
		public static AuditDetail GetDetail(int auditLocationID, int sampleID)
		{
			using (DbConnection conn = DBHelpers.GetConnection())
			{
				return GetDetail(auditLocationID, sampleID, conn);
			}
		}

		/// <summary>
		/// The optional transaction lets this read run inside a caller's open transaction on the
		/// same connection. As in GetDetails, the RIGHT OUTER JOIN keeps the result row when its
		/// sample or project is absent. Returns null when no row matches or on failure; with
		/// several matches, only the first row read is used.
		/// </summary>
		internal static AuditDetail GetDetail(int auditLocationID, int sampleID, DbConnection conn, DbTransaction trans = null)
		{
			AuditDetail detail = null;

			try
			{
				string query =
					@"SELECT auditresults.*, samples.projectid, projects.projecttitle, samples.batchnumber FROM projects INNER JOIN samples ON projects.ID = samples.projectid RIGHT OUTER JOIN auditresults ON samples.ID = auditresults.sampleid WHERE auditresults.auditlocationid=@ALID AND sampleid=@SID;";

				using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, query, trans))
				{
					DBHelpers.AddParameterWithValue(cmd, "@ALID", auditLocationID);
					DBHelpers.AddParameterWithValue(cmd, "@SID", sampleID);

					using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
					{
						if (rdr.Read()) {
							detail = FillDetail(rdr);
						}
						rdr.Close();
					}

				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "AuditDA.GetDetail(auditID,sampleID)");
				detail = null;
			}

			return detail;
		}

		/// <summary>
		/// Returns the auditlocations row ID for the pair, 0 when no row exists and -1 on failure,
		/// so callers must tell those two cases apart from a real ID.
		/// </summary>
		public static int GetAuditLocationID(int auditID, int locationID)
		{
			int auditLocationID = 0;

			try
			{
				string query =
					@"SELECT ID FROM auditlocations WHERE auditid=@AID AND locationid=@LID;";

				using (DbConnection conn = DBHelpers.GetConnection())
				{
					using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, query))
					{
						DBHelpers.AddParameterWithValue(cmd, "@AID", auditID);
						DBHelpers.AddParameterWithValue(cmd, "@LID", locationID);

						using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
						{
							if (rdr.Read())
							{
								auditLocationID = DBHelpers.ToInt32(rdr, "ID");
							}
							rdr.Close();
						}

					}
				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "AuditDA.GetAuditLocationID(auditID,locationID)");
				auditLocationID = -1;
			}

			return auditLocationID;
		}

		/// <summary>
		/// Maps the current row of an audits query. Any conversion error is logged and yields null
		/// rather than a half-filled Audit. The root location's path comes from the audits table's
		/// own rootlonglocation column, not from locations.
		/// </summary>
		private static Audit Fill(DbDataReader rdr)
		{
			Audit audit = new Audit();

			try
			{
				audit.ID = DBHelpers.ToInt32(rdr, "ID");
				audit.Description = DBHelpers.ToString(rdr, "description");
				audit.OpenedDateTime = DBHelpers.ToDateTime(rdr, "openeddatetime");
				audit.RootLocation.ID = DBHelpers.ToInt32(rdr, "rootlocationid");
				audit.RootLocation.FullPath = DBHelpers.ToString(rdr, "rootlonglocation");
				audit.IncludeSubLocations = DBHelpers.ToBoolean(rdr, "includesubs");
				audit.LockSamples = DBHelpers.ToBoolean(rdr, "locksamples");
				audit.ClosedDateTime = DBHelpers.ToNullableDateTime(rdr, "closeddatetime");
				// Status is stored as a byte and cast straight to the enum, so a stored value
				// outside AuditStatus still casts without error.
				audit.Status = (AuditStatus)DBHelpers.ToByte(rdr, "status");
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "AuditDA.Fill()");
				audit = null;
			}

			return audit;
		}

		/// <summary>
		/// Maps a row from the auditresults queries above, which add projectid, projecttitle and
		/// batchnumber from their joins; any conversion error yields null.
		/// </summary>
		private static AuditDetail FillDetail(DbDataReader rdr)
		{
			AuditDetail detail = new AuditDetail();

			try
			{
				detail.ID = DBHelpers.ToInt32(rdr, "ID");
				detail.AuditLocationID = DBHelpers.ToInt32(rdr, "auditlocationid");
				detail.Sample.ID = DBHelpers.ToInt32(rdr, "sampleid");
				detail.Sample.Number = DBHelpers.ToString(rdr, "samplenumber");
				detail.Sample.BatchNumber = DBHelpers.ToString(rdr, "batchnumber");
				detail.Sample.Project.ID = DBHelpers.ToInt32(rdr, "projectid");
				detail.Sample.Project.Name = DBHelpers.ToString(rdr, "projecttitle");

                // A location is built only when its ID is positive; otherwise SystemLocation and
                // SystemSublocation keep their initial values. For example, a row with
                // systemlocationid 12 gets Location(12, systemlonglocation), while 0 leaves both
                // untouched.
                int tempLocID = DBHelpers.ToInt32(rdr, "systemlocationid");
                if (tempLocID > 0) {
					detail.SystemLocation = new Location(tempLocID, DBHelpers.ToString(rdr, "systemlonglocation"));
					detail.SystemSublocation = DBHelpers.ToString(rdr, "systemsublocation");
                }

                // The actual location follows the same rule; InsertResult and UpdateResult write a
                // null ActualLocation back as DBNull.
                tempLocID = DBHelpers.ToInt32(rdr, "actuallocationid");
				if (tempLocID > 0)
                {
					detail.ActualLocation = new Location(tempLocID, DBHelpers.ToString(rdr, "actuallonglocation"));
				}
				
				detail.ScannedDateTime = DBHelpers.ToNullableDateTime(rdr, "scanneddatetime");
				detail.ScannedUserName = DBHelpers.ToString(rdr, "username");
				detail.Exception = (AuditException)DBHelpers.ToByte(rdr, "exception");
				detail.Status = (AuditDetailStatus)DBHelpers.ToByte(rdr, "status");

            }
            catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "AuditDA.FillDetail()");
				detail = null;
			}

			return detail;

		}

        /// <summary>
        /// Wraps the internal Save in its own transaction and commits only on a positive result,
        /// which for a new audit is its new ID. Any result of 0 or below rolls everything back and
        /// returns 0. That includes the -1 from a failed location or result insert, so callers get
        /// 0 rather than -1 for failures Save reports.
        /// </summary>
        public static int Save(Audit audit)
        {
            int ret = 0;

            using (DbConnection conn = DBHelpers.GetConnection())
            {
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    ret = Save(audit, conn, trans);
                    if (ret > 0)
                    {
                        try
                        {
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            trans.Rollback();
                            ret = 0;
                            LogsDA.WriteErrorLog(ex, "AuditDA.Save.Commit()");
                        }
                    }
                    else
                    {
                        trans.Rollback();
                        ret = 0;
                    }
                }
            }
 
            return ret;
        }

		/// <summary>
		/// Chooses one of three statements: an insert that keeps audit.ID when Importing is set, an
		/// update when ID is positive, or a plain insert otherwise. Joins the caller's transaction
		/// and never commits. Returns the audit ID after an insert, ExecuteCmd's result after an
		/// update, and -1 when a child write fails or anything throws.
		/// </summary>
		internal static int Save(Audit audit, DbConnection conn, DbTransaction trans)
		{
			int ret = 0;

			try
			{
				string query = @"INSERT INTO audits (description, openeddatetime, rootlocationid, rootlonglocation, includesubs, locksamples, status) VALUES (@Desc, @OpenedDate, @RootLocID, @RootLong, @Subs, @Lock, @Status);";

                if (audit.Importing) {
					query = @"INSERT INTO audits (ID, description, openeddatetime, rootlocationid, rootlonglocation, includesubs, locksamples, status) VALUES (@ID, @Desc, @OpenedDate, @RootLocID, @RootLong, @Subs, @Lock, @Status);";
                }

				else if (audit.ID > 0)
				{
					query = "UPDATE audits SET description=@Desc,openeddatetime=@OpenedDate,rootlocationid=@RootLocID,rootlonglocation=@RootLong,includesubs=@Subs,locksamples=@Lock,closeddatetime=@ClosedDate,status=@Status WHERE ID=@ID;";
				}

					using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, query, trans))
					{
						// Every parameter is bound for every statement, including @ID and
						// @ClosedDate, which only some statements reference. Because the inserts
						// do not name closeddatetime, an audit's closed date is written only
						// through the UPDATE.
						DBHelpers.AddParameterWithValue(cmd, "@ID", audit.ID, DbType.Int32);
						DBHelpers.AddParameterWithValue(cmd, "@Desc", audit.Description);
						DBHelpers.AddParameterWithValue(cmd, "@OpenedDate", audit.OpenedDateTime, DbType.DateTime);
						DBHelpers.AddParameterWithValue(cmd, "@RootLocID", audit.RootLocation.ID, DbType.Int32);
						DBHelpers.AddParameterWithValue(cmd, "@RootLong", audit.RootLocation.FullPath);
						DBHelpers.AddParameterWithValue(cmd, "@Subs", audit.IncludeSubLocations, DbType.Boolean);
						DBHelpers.AddParameterWithValue(cmd, "@Lock", audit.LockSamples, DbType.Boolean);
						DBHelpers.AddParameterWithValue(cmd, "@ClosedDate", DBHelpers.DBNullIfNull(audit.ClosedDateTime), DbType.DateTime);
						DBHelpers.AddParameterWithValue(cmd, "@Status", audit.Status, DbType.Byte);

						ret = DBHelpers.ExecuteCmd(cmd, true);

						// Child rows are written only on insert, so updating an existing audit
						// leaves its locations and results as they are. Importing keeps the
						// supplied ID, which is why GetInsertID is skipped for it.
						if (audit.ID == 0 || audit.Importing) 
						{
							if (ret > 0)
							{
								if (!audit.Importing) {
									audit.ID = DBHelpers.GetInsertID(cmd, "audits");
								} 

								// From here on, the return value is the audit ID. For example, a
								// new audit given ID 57 returns 57, unless a child insert below
								// fails and sets -1.
								ret = audit.ID;

								foreach (Location location in audit.Locations)
								{
									// The same command object is reused for each location, so its
									// text is reset and its parameters cleared before each row.
									// Without this, the parameters from the audit insert would
									// stay bound.
									cmd.CommandText =
										"INSERT INTO auditlocations (auditid, locationid, longlocation, done) VALUES (@AuditID, @LocID, @LocPath, @Done)";
									cmd.Parameters.Clear();

									DBHelpers.AddParameterWithValue(cmd, "@AuditID", audit.ID, DbType.Int32);
									DBHelpers.AddParameterWithValue(cmd, "@LocID", location.ID, DbType.Int32);
									DBHelpers.AddParameterWithValue(cmd, "@LocPath", location.FullPath);
									DBHelpers.AddParameterWithValue(cmd, "@Done", false, DbType.Boolean);

									// A failed row sets -1, but the loop keeps going; the caller's
									// rollback discards the rows already written.
									if (DBHelpers.ExecuteCmd(cmd, true) <= 0)
										ret = -1;

									// This new auditlocations ID links each detail of this
									// location, and InsertResult stores it as auditlocationid.
									int auditLocID = DBHelpers.GetInsertID(cmd, "auditlocations");

									if (location.AuditDetails != null)
									{
										foreach (AuditDetail detail in location.AuditDetails)
										{
											detail.AuditLocationID = auditLocID;
											if (InsertResult(detail, conn, trans) <= 0)
												ret = -1;
											
											// Locks are set in the same transaction, so a rollback
											// undoes them too. The lock call's result does not
											// affect ret.
											if (audit.LockSamples) {
												SampleDA.SetLockStatus(detail.Sample, SampleLockStatus.LockedAudit, conn, trans);
											}
										}
									}
								}
							}
						}
					}

			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "AuditDA.Save(audit,conn,trans)");
				ret = -1;
			}

			return ret;
		}

        /// <summary>
        /// Inserts results whose ID is 0, updates the rest, adds the sample history items, and
        /// commits only when the summed counts equal the number of details. For example, three
        /// details returning 1, 1 and 0 sum to 2, so everything, history included, is rolled back
        /// and 0 returned. An empty list sums to 0, which equals its count, so only the history is
        /// committed. Returns the count on success, or -1 if anything throws outside the commit.
        /// </summary>
        public static int SaveMobileTransactions(AuditDetailList auditDetails, SampleHistoryItemList historyItems) {
			int ret = 0;

			try {
				using (DbConnection conn = DBHelpers.GetConnection()) {
					using (DbTransaction trans = conn.BeginTransaction()) 
					{
						foreach (AuditDetail detail in auditDetails) {
							if (detail.ID == 0)
							{
								ret += InsertResult(detail, conn, trans);
							}
							else
							{
								ret += UpdateResult(detail, conn, trans);
							}
						}

						// History shares the transaction, so it is kept only when the results
						// commit.
						SampleDA.AddHistory(historyItems, conn, trans);

						if (ret == auditDetails.Count) 
						{
							try
							{
								trans.Commit();
							}
							catch (Exception ex)
							{
								trans.Rollback();
								ret = 0;
								LogsDA.WriteErrorLog(ex, "AuditDA.SaveMobileTransactions.Commit()");
							}
						}
						else
						{
							trans.Rollback();
							ret = 0;
						}
						
					}
				}

			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "AuditDA.SaveMobileTransactions(auditDetails)");
				ret = -1;
			}

			return ret;
        }

		/// <summary>
		/// Writes a complete result row in the caller's transaction and returns ExecuteCmd's
		/// result, or -1 on error. Missing system or actual locations and a missing scan time are
		/// bound as DBNull, keeping Int32 and DateTime types where given. The sublocation and user
		/// name pass through DBNullIfNullOrEmpty.
		/// </summary>
		internal static int InsertResult(AuditDetail detail, DbConnection conn, DbTransaction trans)
		{
			int ret = 0;

			try
			{
				string query =
					@"INSERT INTO auditresults (auditlocationid,sampleid,samplenumber,systemlocationid,systemlonglocation,systemsublocation,actuallocationid,actuallonglocation,exception,status,scanneddatetime,username) VALUES (@AID, @SID, @SN, @SLID, @SLL, @SSL, @ALID, @ALL, @EX, @ST, @SDT, @UN)";

				using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, query, trans))
				{
					DBHelpers.AddParameterWithValue(cmd, "@AID", detail.AuditLocationID, DbType.Int32);
					// A null Sample throws here, and the catch returns -1.
					DBHelpers.AddParameterWithValue(cmd, "@SID", detail.Sample.ID, DbType.Int32);
					DBHelpers.AddParameterWithValue(cmd, "@SN", detail.Sample.Number);

                    if (detail.SystemLocation != null) {
						DBHelpers.AddParameterWithValue(cmd, "@SLID", detail.SystemLocation.ID, DbType.Int32);
						DBHelpers.AddParameterWithValue(cmd, "@SLL", detail.SystemLocation.FullPath);
						DBHelpers.AddParameterWithValue(cmd, "@SSL", DBHelpers.DBNullIfNullOrEmpty(detail.SystemSublocation));
                    } else {
						DBHelpers.AddParameterWithValue(cmd, "@SLID", DBNull.Value, DbType.Int32);
						DBHelpers.AddParameterWithValue(cmd, "@SLL", DBNull.Value); 
						DBHelpers.AddParameterWithValue(cmd, "@SSL", DBNull.Value);
                    }

                    if (detail.ActualLocation != null) {
						DBHelpers.AddParameterWithValue(cmd, "@ALID", detail.ActualLocation.ID, DbType.Int32);
						DBHelpers.AddParameterWithValue(cmd, "@ALL", detail.ActualLocation.FullPath);
                    } else {
						DBHelpers.AddParameterWithValue(cmd, "@ALID", DBNull.Value, DbType.Int32);
						DBHelpers.AddParameterWithValue(cmd, "@ALL", DBNull.Value);                            
                    }

                    DBHelpers.AddParameterWithValue(cmd, "@EX", detail.Exception, DbType.Byte);
					DBHelpers.AddParameterWithValue(cmd, "@ST", detail.Status, DbType.Byte);

					if (detail.ScannedDateTime.HasValue)
					{
						DBHelpers.AddParameterWithValue(cmd, "@SDT", detail.ScannedDateTime, DbType.DateTime);
					}
					else
					{
						DBHelpers.AddParameterWithValue(cmd, "@SDT", DBNull.Value, DbType.DateTime);
					}

					DBHelpers.AddParameterWithValue(cmd, "@UN", DBHelpers.DBNullIfNullOrEmpty(detail.ScannedUserName));

					ret = DBHelpers.ExecuteCmd(cmd, true);

				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "AuditDA.InsertResult(detail,conn,trans)");
				ret = -1;
			}

			return ret;
		}

		/// <summary>
		/// Changes only the scan outcome columns: actual location, scan time, user, exception and
		/// status. The system location and sample columns keep what InsertResult wrote. The actual
		/// location ID passes through DBNullIfZero before it is stored.
		/// </summary>
		private static int UpdateResult(AuditDetail detail, DbConnection conn, DbTransaction trans)
		{
			int ret = 0;

			try
			{
				string query =
					@"UPDATE auditresults SET actuallocationid=@ALID,actuallonglocation=@ALL,scanneddatetime=@SDT,username=@UN,exception=@EX, status=@ST WHERE ID=@ID;";

				using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, query, trans))
				{
					// ExecuteCmd's result is the caller's success test. SaveMobileTransactions
					// expects 1 per detail, so an ID that matches no row makes the whole batch
					// roll back.
					DBHelpers.AddParameterWithValue(cmd, "@ID", detail.ID, DbType.Int32);
					
					if (detail.ActualLocation != null)
					{
						DBHelpers.AddParameterWithValue(cmd, "@ALID", DBHelpers.DBNullIfZero(detail.ActualLocation.ID), DbType.Int32);
						DBHelpers.AddParameterWithValue(cmd, "@ALL", DBHelpers.DBNullIfNullOrEmpty(detail.ActualLocation.FullPath));
					}
					else
					{
						DBHelpers.AddParameterWithValue(cmd, "@ALID", DBNull.Value, DbType.Int32);
						DBHelpers.AddParameterWithValue(cmd, "@ALL", DBNull.Value);
					}

					if (detail.ScannedDateTime.HasValue)
					{
						DBHelpers.AddParameterWithValue(cmd, "@SDT", detail.ScannedDateTime, DbType.DateTime);
					}
					else
					{
						DBHelpers.AddParameterWithValue(cmd, "@SDT", DBNull.Value);
					}

					DBHelpers.AddParameterWithValue(cmd, "@UN", DBHelpers.DBNullIfNullOrEmpty(detail.ScannedUserName));
					DBHelpers.AddParameterWithValue(cmd, "@EX", detail.Exception, DbType.Byte);
					DBHelpers.AddParameterWithValue(cmd, "@ST", detail.Status, DbType.Byte);

					ret = DBHelpers.ExecuteCmd(cmd, true);

				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "AuditDA.UpdateResult(detail,conn,trans)");
				ret = -1;
			}

			return ret;
		}


        /// <summary>
        /// Persists the audit through the same three-way Save inside its own transaction, and
        /// commits only when Save returns a positive value; otherwise it rolls back. It returns
        /// Save's value, 0 on a failed commit, or -1 when opening the connection or transaction fails.
        /// </summary>
        public static int Close(Audit audit)
        {
            int ret = 0;

            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        // For an audit that already has an ID, this runs the UPDATE, writing
                        // ClosedDateTime and Status as the caller set them.
                        ret = Save(audit, conn, trans);

                        // Closing releases the locks this audit set, in the same transaction.
                        if (audit.LockSamples)
                        {
                            foreach (Location location in audit.Locations)
                            {
                                // Each location's AuditDetails is enumerated without a null check,
                                // so the details must be loaded first, as GetSingle does. Samples
                                // without a positive ID are skipped.
                                foreach (AuditDetail detail in location.AuditDetails)
                                {
                                    if (detail.Sample.ID > 0)
                                        SampleDA.SetLockStatus(detail.Sample, SampleLockStatus.Unlocked, conn, trans);
                                }
                            }
                        }

                        // The unlocks above ran regardless of ret, so the rollback below also
                        // undoes them when Save did not succeed.
                        if (ret > 0)
                        {
                            try
                            {
                                trans.Commit();
                            }
                            catch (Exception ex)
                            {
                                trans.Rollback();
                                ret = 0;
                                LogsDA.WriteErrorLog(ex, "AuditDA.Close.Commit()");
                            }
                        }
                        else
                        {
                            trans.Rollback();
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "AuditDA.Close(audit)");
                ret = -1;
            }

            return ret;
        }

    }
}

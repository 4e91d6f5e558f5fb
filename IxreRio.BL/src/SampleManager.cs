/*
 * Sits between the sample forms and SampleDA: it reads samples, prepares grid tables and applies
 * changes such as add, update, split, move, book in/out, retire and dispose. Write operations
 * follow one pattern: adjust the Sample objects in memory, append SampleHistoryItem entries to
 * each sample's HistoryItems, then hand the list to one SampleDA call that persists it and
 * supplies the return value. Grid queries pass through ConfigureDataTable, which drops rows from
 * projects the user cannot see and updates the location's counts. Change logs for edits and
 * imports come from GetEditActivity, which compares an old and a new sample field by field through
 * the GetChange overloads. Edit locks are read and set through SampleLockStatus, and the retire,
 * unretire and dispose checks report per-reason counts in a SampleUpdateResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using IxreRio.BO;
using IxreRio.DA;
using System.Threading;
using Gnosis.Globalizer;
using Gnosis.AlphaNumericSorter;
using System.Data.Common;
using Dynamite.Extensions;

namespace IxreRio.BL
{
    /// <summary>
    /// Every member is static and the class keeps no fields, so all state lives in the Sample,
    /// Location and DataTable objects passed in and in the store behind SampleDA.
    /// </summary>
    public class SampleManager
    {

        #region Retreivers and alert checker

        /// <summary>
        /// Gets a sample with the specified ID
        /// </summary>
        /// <param name="id">ID to search for</param>
        /// <param name="lockEdit">Whether to also lock this sample for editing</param>
        /// <param name="addCurrentSubLoc">Whether to add a current sub-location object to the sample </param>
        /// <returns></returns>
        public static Sample GetSingle(int id, bool addCurrentSubLoc = false, bool lockEdit = false)
        {
            // The sample is loaded first; the lock check below reads the status as stored, before
            // this call changes anything.
            Sample sample = SampleDA.GetSingle(id);
            // An existing edit lock is reported to the caller through LockedOtherUser and is left
            // as it is, even when lockEdit is true.
            if (sample.LockStatus == SampleLockStatus.LockedEdit)
            {
                sample.LockedOtherUser = true;
            }
            else 
            {
                // The lock is taken only when requested and the sample is not already edit-locked;
                // LockedOtherUser is then false so the caller treats the lock as its own.
                if (lockEdit)
                {
                    SampleDA.SetLockStatus(sample, SampleLockStatus.LockedEdit);
                    sample.LockedOtherUser = false;
                }
            }

            // When the sample sits in a box with sub-locations, its own position is added to
            // AvailableSubLocations so that a list of open slots for the box also offers the slot
            // the sample already holds.
            if (sample.Location.Type == LocationType.Box && sample.Location.HasSubLocations && addCurrentSubLoc)
            {
                // The added SubLocation gets ID 0 and carries the sample itself, which sets it
                // apart from the open slots already in the list.
                SubLocation currentSubLoc = new SubLocation(0, sample.Location, sample.SubLocationXY);
                currentSubLoc.Sample = sample;
                sample.Location.AvailableSubLocations.Add(currentSubLoc);
                // The list is re-sorted so the added slot appears in order instead of at the end.
                // With both box dimensions alphabetic the XY labels are sorted alphanumerically;
                // otherwise the sort is by YCoordinate, then XCoordinate, so row order comes
                // first.
                if (sample.Location.BoxRowSequencing == BoxDimensionSequencing.Alphabetic && sample.Location.BoxColSequencing == BoxDimensionSequencing.Alphabetic)
                {
                    sample.Location.AvailableSubLocations.SortAlphaNumeric("XY");
                }
                else
                {
                    sample.Location.AvailableSubLocations.Sort("YCoordinate, XCoordinate");
                }
            }
            return sample;
        }

        /// <summary>
        /// Gets a Sample with a Number OR ExternalRef of numberOrExtRef
        /// </summary>
        /// <param name="numberOrExtRef">Number OR ExternalRef</param>
        /// <returns></returns>
        public static Sample GetSingle(string numberOrExtRef)
        {
            // The lookup value is passed through unchanged; SampleDA decides whether it matches
            // Number or ExternalRef.
            return SampleDA.GetSingle(numberOrExtRef);
        }

        /// <summary>
        /// Gets count of samples contained within, and/or todescendants of, location
        /// </summary>
        /// <param name="location"></param>
        /// <param name="projectID">0 indicates all samples should be included</param>
        /// <param name="includeSubLocs"></param>
        /// <param name="includeRetired"></param>
        /// <returns></returns>
        public static int GetGridListCount(Location location, int projectID, bool includeSubLocs, bool includeRetired)
        {
            // A projectID of 0 counts samples from every project. The count is taken in the store,
            // so unlike GetGridList it does not leave out samples from projects the user cannot
            // see.
            return SampleDA.GetGridListCount(location, projectID, includeSubLocs, includeRetired);
        }

        /// <summary>
        /// Gets datatable for SampleGridForm, of samples contained within and, optionally, descendants of, location
        /// </summary>
        /// <param name="user"></param>
        /// <param name="location"></param>
        /// <param name="projectID">0 indicates all samples should be included</param>
        /// <param name="includeSubLocs"></param>
        /// <param name="includeRetired"></param>
        /// <returns></returns>
        public static DataTable GetGridList(SystemUser user, ref Location location, int projectID, bool includeSubLocs, bool includeRetired)
        {
            // The raw table must carry a "projectid" column, which ConfigureDataTable reads on
            // each row and then removes.
            DataTable dt = SampleDA.GetGridList(location, projectID, includeSubLocs, includeRetired);

            // Passing location makes ConfigureDataTable write SampleCount and UserSampleCount back
            // into it; because location is passed by ref, the caller sees those counts on its own
            // object.
            return ConfigureDataTable(user, dt, location);
        }

        /// <summary>
        /// Gets the counts of samples contained within, and/or to descendants of, location, where SampNo/BatchNo/ExtRef/SampType/UserField match the search criteria
        /// </summary>
        /// <param name="user"></param>
        /// <param name="sampNo"></param>
        /// <param name="batchNo"></param>
        /// <param name="externalRef"></param>
        /// <param name="sampleType"></param>
        /// <param name="userField"></param>
        /// <param name="sql"></param>
        /// <param name="location"></param>
        /// <param name="projectID">0 indicates all samples should be included</param>
        /// <param name="includeSubLocs"></param>
        /// <param name="includeRetired"></param>
        /// <returns></returns>
        public static int GetGridListCount(SystemUser user, string sampNo, string batchNo, string externalRef, string sampleType, string userField, string sql, ref Location location, int projectID, bool includeSubLocs, bool includeRetired)
        {
            // The user argument is not forwarded, so the count covers samples from every project
            // that match the criteria.
            return SampleDA.GetGridListCount(sampNo, batchNo, externalRef, sampleType, userField, sql, location, projectID, includeSubLocs, includeRetired);
        }

        /// <summary>
        /// Gets datatable for SampleGridForm, of samples contained within, and optionally to descendants of, location, that match the search criteria
        /// </summary>
        /// <param name="user"></param>
        /// <param name="location"></param>
        /// <param name="sampNo"></param>
        /// <param name="batchNo"></param>
        /// <param name="externalRef"></param>
        /// <param name="projectID">0 indicates all samples should be included</param>
        /// <param name="includeSubLocs"></param>
        /// <param name="includeRetired"></param>
        /// <returns></returns>
        public static DataTable GetGridList(SystemUser user, string sampNo, string batchNo, string externalRef, string sampleType, string userField, string sql, ref Location location, int projectID, bool includeSubLocs, bool includeRetired)
        {
            // This overload, unlike the one without search criteria, allows for SampleDA returning
            // null and skips configuration in that case.
            DataTable dt = SampleDA.GetGridList(sampNo, batchNo, externalRef, sampleType, userField, sql, location, projectID, includeSubLocs, includeRetired);

            if (dt != null)
            {
                dt = ConfigureDataTable(user, dt, location);
                // The SQL text is kept by SQLSearchManager only when the search returned a table,
                // so a query that produced no table is not stored.
                if (!String.IsNullOrEmpty(sql))
                {
                    SQLSearchManager.Add(sql);
                }
            }
            return dt;
        }

        /// <summary>
        /// Gets datatable for SampleGridForm, of samples containing an active alert for given user
        /// </summary>
        /// <param name="user"></param>
        /// <param name="alert"></param>
        /// <returns></returns>
        public static DataTable GetGridList(SystemUser user, Alert alert)
        {
            // SampleDA replaces this list through the out parameter; row i of the table and
            // samples[i] are expected to describe the same sample, because the loop below pairs
            // them by index.
            SampleList samples = new SampleList();
            DataTable dt = SampleDA.GetGridList(alert, out samples);

            // The added AlertStatus column holds "1" for a due alert, "-1" when the sample has no
            // value for the alert's date field, and null otherwise.
            dt.Columns.Add("AlertStatus", typeof(string));

            string alertDue = null;
            // With a fixed alert date the status is the same for every row: it is "1" on or after
            // that date and null before it, and the per-sample branch below is skipped.
            if (alert.Date != null)
            {
                if (DateTime.Today >= (DateTime)alert.Date)
                {
                    alertDue = "1";
                    alert.HasActive = true;
                }
            }

            for (int i = 0; i < samples.Count; i++)
            {
                // Without a fixed date each sample is judged alone, and alertDue is reset so one
                // sample's result does not carry over to the next row.
                if (alert.Date == null)
                {
                    alertDue = null;
                    DateTime? fieldDate = null;
                    // IntroDateTime, or the first or second user date field, supplies the base
                    // date; any other DateFieldID leaves fieldDate null and the row gets "-1".
                    switch (alert.DateFieldID)
                    {
                        case AlertDateField.IntroDateTime:
                            fieldDate = samples[i].IntroDateTime;
                            break;
                        case AlertDateField.User19:
                            fieldDate = samples[i].UserFieldDate[0];
                            break;
                        case AlertDateField.User20:
                            fieldDate = samples[i].UserFieldDate[1];
                            break;
                    }
                    if (fieldDate != null)
                    {
                        // The time of day is dropped before the interval is added. For example, an
                        // IntroDateTime of 10 January at 14:30 with two Month intervals gives 10
                        // March, and the alert is due from that day on.
                        DateTime compareDate = ((DateTime)fieldDate).Date;
                        // An IntervalType outside Day, Month and Year leaves compareDate at the
                        // base date, so the alert is due once that date is reached.
                        switch (alert.IntervalType)
                        {
                            case AlertIntervalType.Day:
                                compareDate = compareDate.AddDays(alert.Intervals);
                                break;
                            case AlertIntervalType.Month:
                                compareDate = compareDate.AddMonths(alert.Intervals);
                                break;
                            case AlertIntervalType.Year:
                                compareDate = compareDate.AddYears(alert.Intervals);
                                break;
                        }
                        if (compareDate <= DateTime.Today)
                        {
                            alertDue = "1";
                            // HasActive is set on the Alert object the caller passed in, so after
                            // the call it shows whether any listed sample is due.
                            alert.HasActive = true;
                        }
                    }
                    else
                    {
                        alertDue = "-1";
                    }
                }
                dt.Rows[i]["AlertStatus"] = alertDue;
            }

            // No location is passed here, so no location counts are updated for alert lists.
            return ConfigureDataTable(user, dt);
        }

        /// <summary>
        /// Configures DataTable for Sample grid
        /// </summary>
        /// <param name="user"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        private static DataTable ConfigureDataTable(SystemUser user, DataTable dt, Location location = null)
        {
            if (location != null)
            {
                // SampleCount is the row total before filtering; UserSampleCount starts at the
                // same value and loses one for each row dropped below, so for example 12 rows with
                // 3 from other projects give 12 and 9.
                location.SampleCount = dt.Rows.Count;
                location.UserSampleCount = location.SampleCount;
            }
            foreach (DataRow dr in dt.Rows)
            {
                // The cast expects "projectid" to be a non-null int column; a row is kept only
                // when its project appears in user.Projects.
                int sampProjectID = (int)dr["projectid"];
                Project sampProject = user.Projects.Find(p => p.ID == sampProjectID);
                if (sampProject == null)
                {
                    dr.Delete();
                    if (location != null)
                    {
                        location.UserSampleCount--;
                    }

                }
            }

            // The project column is used only for the filter above, so it is removed before the
            // table reaches the grid.
            dt.Columns.Remove("projectid");
            // When no rows remain, a new table with a single NoSamples column is returned, and its
            // translated caption gives the grid a message to show in place of results.
            if (dt.Rows.Count <= 0)
            {
                dt = new DataTable();
                dt.Columns.Add("NoSamples");
                dt.Columns["NoSamples"].Caption = Translator.GetString("NO_SAMPLES_MATCH", "(No samples match the current criteria)");
            }
            return dt;
        }

        /// <summary>
        /// Gets the fully populated, detailed list of samples with the specifed IDs
        /// </summary>
        /// <param name="idList">A list of sample IDs</param>
        /// <returns></returns>
        public static SampleList GetDetailedList(List<int> idList, bool lockEdit = false)
        {
            // Unlike GetSingle, this method only locks samples whose status is exactly Unlocked,
            // so any other lock status is left untouched and LockedOtherUser is not set.
            SampleList samples = SampleDA.GetDetailedList(idList);
            foreach (Sample s in samples)
            {
                if (s.LockStatus == SampleLockStatus.LockedEdit)
                {
                    s.LockedOtherUser = true;
                }
                else if (s.LockStatus == SampleLockStatus.Unlocked && lockEdit)
                {
                    SampleDA.SetLockStatus(s, SampleLockStatus.LockedEdit);
                    s.LockedOtherUser = false;
                }
            }
            return samples;
        }

        /// <summary>
        /// Returns list of samples matching IDs in sampleIDs
        /// </summary>
        /// <param name="sampleIDs"></param>
        /// <returns></returns>
        public static IxreRio.BO.SampleList GetList(List<int> sampleIDs, bool lockEdit = false)
        {
            // Locking here is handled inside SampleDA, and LockedOtherUser is not set as it is by
            // GetSingle and GetDetailedList.
            return SampleDA.GetList(sampleIDs, lockEdit);
        }

        public static IxreRio.BO.SampleList GetAlertSamples(string batchNo, int projectID)
        {
            // Both arguments are passed straight to SampleDA, which decides which samples count as
            // alert samples.
            return SampleDA.GetAlertSamples(batchNo, projectID);
        }


        /// <summary>
        /// Gets list of sample IDs that have BatchNumber of batchNo
        /// </summary>
        /// <param name="batchNo"></param>
        /// <returns></returns>
        public static List<int> GetIDListByBatchNo(string batchNo)
        {
            return SampleDA.GetIDListByBatchNo(batchNo);
        }

        /// <summary>
        /// Gets list of samples with BatchNumber of batchNo
        /// </summary>
        /// <param name="batchNo"></param>
        /// <returns></returns>
        public static SampleList GetListByBatchNo(string batchNo)
        {
            return SampleDA.GetListByBatchNo(batchNo);
        }

        /// <summary>
        /// Returns samples found at location
        /// </summary>
        /// <param name="location"></param>
        /// <param name="includeSubLocs">Whether to include samples held in sub-locations</param>
        /// <returns></returns>
        public static SampleList GetSamplesByLocation(Location location, bool includeSubLocs = true)
        {
            // includeSubLocs defaults to true, so callers get samples held in the location's
            // sub-locations unless they opt out.
            return SampleDA.GetSamplesByLocation(location, includeSubLocs);
        }

        public static List<string> GetBatchNosByUserID(int userID)
        {
            // The batch numbers are looked up by the user's ID; SampleDA defines which samples
            // belong to the user.
            return SampleDA.GetBatchNosByUserID(userID);
        }

        /// <summary>
        /// Gets list of samples for Import form Validation Grid
        /// </summary>
        /// <returns></returns>
        public static SampleList GetImportValidationList()
        {
            // No filtering or locking is applied here.
            return SampleDA.GetImportValidationList();
        }

        #endregion

        #region Manipulators

        /// <summary>
        /// Adds sample(s) 
        /// </summary>
        /// <param name="sample"></param>
        /// <param name="quantity"></param>
        /// <returns>Returns 1 for success</returns>
        public static int Add(IxreRio.BO.Sample sample, int quantity)
        {
            // The ExternalRef duplicate check runs only for a single sample with a non-empty
            // reference. It returns -1 before anything is changed, so a batch of several samples
            // is added without this check.
            if (quantity == 1 && !String.IsNullOrEmpty(sample.ExternalRef))
            {
                Sample existingSample;
                existingSample = SampleDA.GetSingleByExtRef(sample.ExternalRef);
                if (existingSample != null)
                {
                    return -1;
                }
            }

            // The template sample is configured before it is copied, so every copy gets the same
            // IntroDateTime, history items and booking status.
            ConfigureNewSample(sample);

            SampleList samples = new SampleList();
            if (quantity > 1)
            {
                // locSubLocCount becomes the index of the template's sub-location in
                // AvailableSubLocations, so the copies fill the slots that follow it in list
                // order.
                int locSubLocCount = 0;
                if (sample.Location.Type == LocationType.Box && sample.Location.HasSubLocations)
                {
                    foreach (SubLocation subLoc in sample.Location.AvailableSubLocations)
                    {
                        if (sample.SubLocationXY == subLoc.XY)
                        {
                            break;
                        }
                        locSubLocCount++;
                    }
                }

                for (int i = 0; i < quantity; i++)
                {
                    // Each copy is built from the template through the Sample constructor. In a
                    // box with sub-locations, slot i after the chosen one goes to copy i; for
                    // example, slots [A1, A2, A3, A4] with A2 chosen and a quantity of 3 give A2,
                    // A3 and A4.
                    Sample newSamp = new Sample(sample);
                    if (sample.Location.Type == LocationType.Box && sample.Location.HasSubLocations)
                    {
                        newSamp.SubLocationXY = newSamp.Location.AvailableSubLocations[locSubLocCount].XY;
                        locSubLocCount++;
                    }

                    samples.Add(newSamp);
                }
            }
            else
            {
                // With a quantity of 1 (or less), the caller's own object is saved rather than a
                // copy, so any change SampleDA makes to it is visible to the caller.
                samples.Add(sample);
            }

            // The result comes from SampleDA.Add; the only value produced here is the -1 for a
            // duplicate external reference.
            return SampleDA.Add(samples);
        }


        /// <summary>
        /// Configures a newly-added Sample for Add and Import
        /// </summary>
        /// <param name="sample"></param>
        public static void ConfigureNewSample(Sample sample, bool import = false)
        {
            // The time includes the time of day, while the booking dates set below use
            // DateTime.Today.
            sample.IntroDateTime = DateTime.Now;

            SampleHistoryItem item;
            // Only the action type of the first history item differs between an import and a
            // manual add; the details text is built the same way.
            if (import)
            {
                item = HistoryManager.GetItem(sample, SampleHistoryAction.ImportNew);
            }
            else
            {
                item = HistoryManager.GetItem(sample, SampleHistoryAction.New);
            }

            // The details give one "label: value" line per core field, with labels taken from
            // Translator and its default text; the sub-location line has no trailing line break
            // because the user-field lines below begin with one.
            item.ActionDetails += Translator.GetString("PROJECT", "Project") + ": " + sample.Project.Name + "\r\n";
            item.ActionDetails += Translator.GetString("SAMPLE_TYPE", "Sample type") + ": " + sample.Type + "\r\n";
            item.ActionDetails += Translator.GetString("BATCH_NUMBER", "Batch number") + ": " + sample.BatchNumber + "\r\n";
            item.ActionDetails += Translator.GetString("EXTERNAL_REF", "External reference") + ": " + sample.ExternalRef + "\r\n";
            item.ActionDetails += Translator.GetString("AMOUNT", "Amount") + ": " + sample.Amount.ToString() + "\r\n";
            item.ActionDetails += Translator.GetString("AMOUNT_UNIT", "Unit of measurement") + ": " + sample.AmountUnit + "\r\n";
            item.ActionDetails += Translator.GetString("REAGENT", "Reagent") + " %: " + sample.Reagent.ToString() + "\r\n";
            item.ActionDetails += Translator.GetString("LOCATION", "Location") + ": " + sample.Location.FullPath + "\r\n";
            item.ActionDetails += Translator.GetString("SUBLOCATION", "Sub-location") + ": " + sample.SubLocationXY;
            // User field slots are read in three bands: text fields at 0 up to
            // Config.UserFieldsPerType, then three numeric fields, then two date fields at slots
            // 18 and 19. A field appears only when the sample's project marks it as in use.
            for (int i = 0; i < Config.UserFieldsPerType; i++)
            {
                if (sample.Project.UserFields[i].UserFieldInUse)
                {
                    item.ActionDetails += "\r\n" + sample.Project.UserFields[i].DisplayName + ": " + sample.UserFieldText[i];
                }
            }
            for (int i = 0; i < 3; i++)
            {
                if (sample.Project.UserFields[i + Config.UserFieldsPerType].UserFieldInUse)
                {
                    item.ActionDetails += "\r\n" + sample.Project.UserFields[i + Config.UserFieldsPerType].DisplayName + ": " + sample.UserFieldNumeric[i].ToString();
                }
            }
            for (int i = 0; i < 2; i++)
            {
                // Slots 18 and 19 hold the two date fields, the same ones that match
                // AlertDateField.User19 and User20 in the alert grid.
                if (sample.Project.UserFields[i + 18].UserFieldInUse)
                {
                    item.ActionDetails += "\r\n" + sample.Project.UserFields[i + 18].DisplayName + ": ";
                    // An in-use date field without a value still gets its label, followed by an
                    // empty value.
                    if (sample.UserFieldDate[i] != null)
                    {
                        DateTime fieldDate = (DateTime)sample.UserFieldDate[i];
                        // The short date pattern "d" is formatted with the UI culture of the
                        // current thread, so the log follows the language of the user's interface.
                        item.ActionDetails += fieldDate.ToString("d", Thread.CurrentThread.CurrentUICulture);
                    }
                }
            }


            sample.HistoryItems.Add(item);

            // When Config.BookSampleInAfterCreate is set, a new sample starts booked in, with both
            // booking dates set to today and an extra automatic book-in history entry. Otherwise
            // it starts booked out, with no book-in date.
            if (Config.BookSampleInAfterCreate)
            {
                sample.BookingStatus = SampleBookingStatus.In;
                sample.BookingStatusText = Translator.GetString("IN", "IN");
                sample.LastBookInDateTime = DateTime.Today;
                sample.LastBookOutDateTime = DateTime.Today;
                sample.HistoryItems.Add(HistoryManager.GetItem(sample, SampleHistoryAction.BookInAuto));
            }
            else
            {
                sample.BookingStatus = SampleBookingStatus.Out;
                sample.BookingStatusText = Translator.GetString("OUT", "OUT");
                sample.LastBookOutDateTime = DateTime.Today;
                sample.LastBookInDateTime = null;
            }
        }

        /// <summary>
        /// Updates a sample
        /// </summary>
        /// <param name="sample"></param>
        /// <returns></returns>
        public static int Update(Sample sample, Sample oldSample)
        {
            // BookingStatusText is refreshed from BookingStatus so the text stays in line with
            // whatever status the editor left on the sample.
            if (sample.BookingStatus == SampleBookingStatus.In)
            {
                sample.BookingStatusText = Translator.GetString("IN", "IN");
            }
            else
            {
                sample.BookingStatusText = Translator.GetString("OUT", "OUT");
            }

            // The Edit entry lists only the fields that differ between the two samples; when
            // nothing differs, ActionDetails is an empty string but the entry is still added.
            SampleHistoryItem item = HistoryManager.GetItem(sample, SampleHistoryAction.Edit);
            item.ActionDetails = GetEditActivity(sample, oldSample);

            sample.HistoryItems.Add(item);

            // The history list is built before saving because SampleDA.Update persists the sample
            // together with its new HistoryItems.
            return SampleDA.Update(sample);
        }

        /// <summary>
        /// Configures samples just updated during an import process with edit history items
        /// </summary>
        /// <param name="sample"></param>
        public static void ConfigureImportSample(IxreRio.BO.Sample sample)
        {
            if (sample.BookingStatus == SampleBookingStatus.In)
            {
                sample.BookingStatusText = Translator.GetString("IN", "IN");
            }
            else
            {
                sample.BookingStatusText = Translator.GetString("OUT", "OUT");
            }

            // The stored record is the old side of the comparison, so this must run before the
            // imported values are saved; once they are, the diff would show no changes. GetSingle
            // is called with its defaults here, so no lock is taken and no sub-location is added.
            Sample oldSample = SampleManager.GetSingle(sample.ID);
            SampleHistoryItem item = HistoryManager.GetItem(sample, SampleHistoryAction.ImportUpdate);
            item.ActionDetails = GetEditActivity(sample, oldSample);
            // Nothing is saved here; the caller's import process is expected to persist the sample
            // together with the added entry.
            sample.HistoryItems.Add(item);
        }

        /// <summary>
        /// Sets the lock status of the specified sample
        /// </summary>
        /// <param name="sample"></param>
        /// <param name="newStatus"></param>
        public static void SetLockStatus(Sample sample, SampleLockStatus newStatus)
        {
            SampleDA.SetLockStatus(sample, newStatus);
        }

        /// <summary>
        /// Sets the lock status of the samples
        /// </summary>
        /// <param name="samples"></param>
        /// <param name="newStatus"></param>
        public static void SetLockStatus(SampleList samples, SampleLockStatus newStatus)
        {
            SampleDA.SetLockStatus(samples, newStatus);
        }

        /// <summary>
        /// Gets comma-delimited string of sample IDs that are currently locked
        /// </summary>
        /// <returns></returns>
        public static string GetLockedIDString()
        {
            // The IDs are returned as one comma-delimited string, not as a list.
            return SampleDA.GetLockedIDString();
        }

        /// <summary>
        /// Performs the appropriate actions when a split occurs.  Adds the new sample. Optionally updates, retires or disposes of the original.
        /// </summary>
        /// <param name="originalSample"></param>
        /// <param name="newSample"></param>
        /// <param name="splitQty"></param>
        /// <param name="origAction"></param>
        /// <param name="newOrigAmount"></param>
        /// <param name="newOrigUnit"></param>
        /// <param name="disposeReason"></param>
        /// <returns></returns>
        public static int Split(Sample originalSample, Sample newSample, int splitQty, SplitSampleAction origAction, double? newOrigAmount, string newOrigUnit, Reason disposeReason)
        {
            // The original is reloaded from the store, so the caller's copy is used only for its
            // ID, and all later changes start from the saved state.
            originalSample = SampleDA.GetSingle(originalSample.ID);
            newSample.IntroDateTime = DateTime.Now;

            // ParentID is set to the original's Number, not its ID, and is copied into every
            // daughter made from newSample below.
            newSample.ParentID = originalSample.Number;
            // This Child entry is built from the original sample but stored in newSample's
            // history. Since every daughter is copied from newSample, each one starts with this
            // entry.
            SampleHistoryItem item = HistoryManager.GetItem(originalSample, SampleHistoryAction.Child);
            item.ActionDetails += " (" + originalSample.Number + ")\r\n";
            item.ActionDetails += Translator.GetString("PROJECT", "Project") + ": " + newSample.Project.Name + "\r\n";
            item.ActionDetails += Translator.GetString("SAMPLE_TYPE", "Sample type") + ": " + newSample.Type+ "\r\n";
            item.ActionDetails += Translator.GetString("BATCH_NUMBER", "Batch number") + ": " + newSample.BatchNumber + "\r\n";
            item.ActionDetails += Translator.GetString("AMOUNT", "Amount")+ ": " + newSample.Amount.ToString() + "\r\n";
            item.ActionDetails += Translator.GetString("AMOUNT_UNIT", "Unit of measurement") + ": " + newSample.AmountUnit+ "\r\n";
            item.ActionDetails += Translator.GetString("REAGENT", "Reagent") + " %: " + newSample.Reagent.ToString() + "\r\n";
            item.ActionDetails += Translator.GetString("LOCATION", "Location") + ": " + newSample.Location.FullPath + "\r\n";
            newSample.HistoryItems.Add(item);

            if (Config.BookChildInAfterSplit)
            {
                newSample.BookingStatus = SampleBookingStatus.In;
                newSample.BookingStatusText = Translator.GetString("IN", "IN");
                newSample.LastBookInDateTime = DateTime.Today;
                newSample.LastBookOutDateTime = DateTime.Today;
                // The automatic book-in entry for the daughters uses newSample's Number with the
                // original's project name and batch number.
                item = HistoryManager.GetItem(newSample.Number, originalSample.Project.Name, originalSample.BatchNumber, SampleHistoryAction.BookInAuto);
                newSample.HistoryItems.Add(item);
            }
            else
            {
                newSample.BookingStatus = SampleBookingStatus.Out;
                newSample.BookingStatusText = Translator.GetString("OUT", "OUT");
                newSample.LastBookOutDateTime = DateTime.Today;
                newSample.LastBookInDateTime = null;
            }

            // The original is booked in only when the setting allows it and the original is
            // currently out. Only LastBookInDateTime is changed, so its last book-out date stays
            // as it was.
            if (Config.BookOriginalInAfterSplit && originalSample.BookingStatus == SampleBookingStatus.Out)
            {
                originalSample.BookingStatus = SampleBookingStatus.In;
                originalSample.BookingStatusText = Translator.GetString("IN", "IN");
                originalSample.LastBookInDateTime = DateTime.Today;
                item = HistoryManager.GetItem(originalSample, SampleHistoryAction.BookInAuto);
                // The original's auto book-in item is added to the original's history list.
                originalSample.HistoryItems.Add(item);
            }

            SampleList splitDaughters = new SampleList();
            // Daughter slots are chosen as in Add: the search finds newSample's own sub-location,
            // and each daughter takes the next slot from there in AvailableSubLocations order.
            int locSubLocCount = 0;
            if ((newSample.Location.Type == LocationType.Box && newSample.Location.HasSubLocations))
            {
                foreach (SubLocation subLoc in newSample.Location.AvailableSubLocations)
                {
                    if (newSample.SubLocationXY == subLoc.XY)
                    {
                        break;
                    }
                    locSubLocCount++;
                }
            }
            // One Parent item is added to the original for each child, so its history shows
            // splitQty entries.
            for (int i = 1; i <= splitQty; i++)
            {
                Sample newSamp = new Sample(newSample);

                if (newSamp.Location.Type == LocationType.Box && newSamp.Location.HasSubLocations)
                {
                    newSamp.SubLocationXY = newSamp.Location.AvailableSubLocations[locSubLocCount].XY;
                    locSubLocCount++;
                }

                splitDaughters.Add(newSamp);
                // updateChildID is passed for each Parent entry; HistoryManager uses it in
                // building the item.
                item = HistoryManager.GetItem(originalSample, SampleHistoryAction.Parent, updateChildID: true);
                originalSample.HistoryItems.Add(item);
            }
            switch (origAction)
            {
                case SplitSampleAction.Keep:
                    // With Keep, the amount and unit are changed and logged only when one of them
                    // differs from the stored values; otherwise the original is saved without an
                    // edit entry.
                    if (newOrigAmount != originalSample.Amount || newOrigUnit != originalSample.AmountUnit)
                    {
                        originalSample.Amount = newOrigAmount;
                        originalSample.AmountUnit = newOrigUnit;
                        item = HistoryManager.GetItem(originalSample, SampleHistoryAction.EditDuringSplit);
                        item.ActionDetails += Translator.GetString("AMOUNT", "Amount") + ": " + newOrigAmount.ToString() + "\r\n";
                        item.ActionDetails += Translator.GetString("AMOUNT_UNIT", "Unit of measurement") + ": " + newOrigUnit + "\r\n";
                        originalSample.HistoryItems.Add(item);
                    }
                    break;
                case SplitSampleAction.Retire:
                    // Retire only sets the flag and adds history; location and sub-location stay
                    // as they are.
                    originalSample.Retired = true;
                    item = HistoryManager.GetItem(originalSample, SampleHistoryAction.RetiredAfterSplit);
                    originalSample.HistoryItems.Add(item);
                    break;
                case SplitSampleAction.Dispose:
                    originalSample.Disposed = true;
                    // Dispose moves the original to the location returned by
                    // LocationManager.GetDisposedLocation and clears its sub-location and
                    // MySamples, so it no longer holds a slot or appears in users' lists.
                    originalSample.Location = LocationManager.GetDisposedLocation();
                    originalSample.SubLocationXY = null;
                    originalSample.MySamples = null;

                    item = HistoryManager.GetItem(originalSample, SampleHistoryAction.DisposedAfterSplit);
                    // The reason is optional; without one, the disposal entry has no reason text.
                    if (disposeReason != null)
                    {
                        item.ActionDetails += ". " + Translator.GetString("REASON", "Reason") + ": " + disposeReason.Text;
                    }
                    originalSample.HistoryItems.Add(item);
                    break;
            }

            // The original, with its new history, and the daughters are saved in one
            // SampleDA.Split call; splitDaughters is passed by ref, so SampleDA may change or
            // replace the list.
            return SampleDA.Split(originalSample, ref splitDaughters);
        }

        /// <summary>
        /// Moves samples
        /// </summary>
        /// <param name="samples"></param>
        /// <param name="moveToLoc"></param>
        /// <returns></returns>
        public static int Move(SampleList samples, Location moveToLoc)
        {
            // sublocCounter moves forward only for box targets with sub-locations, so sample i
            // takes the target's slot i in AvailableSubLocations order; for example, three samples
            // moved to a box with open slots [B1, B2, B3, C1] get B1, B2 and B3.
            int sublocCounter = 0;
            // One details array holding the target's full path is shared by every movement entry.
            string[] movedDetails = new string[] { moveToLoc.FullPath };
            foreach (Sample sample in samples)
            {
                SampleHistoryItem historyItem = HistoryManager.GetItem(sample, SampleHistoryAction.Movement, movedDetails);
                if (moveToLoc.Type == LocationType.Box && moveToLoc.HasSubLocations)
                {
                    sample.SubLocationXY = moveToLoc.AvailableSubLocations[sublocCounter].XY;
                    historyItem.ActionDetails += " / " + moveToLoc.AvailableSubLocations[sublocCounter].XY;
                    sublocCounter++;
                }
                else
                {
                    // Moving to a target without sub-locations clears each sample's slot, so no
                    // old box position is kept.
                    sample.SubLocationXY = null;
                }

                sample.HistoryItems.Add(historyItem);
            }
            // The samples' own Location is not set here; moveToLoc is passed to SampleDA.Move with
            // the samples.
            return SampleDA.Move(samples, moveToLoc);
        }

        /// <summary>
        /// Moves samples and sub-locs
        /// </summary>
        /// <param name="samples"></param>
        /// <param name="subLocs"></param>
        /// <param name="fullLocation"></param>
        /// <returns></returns>
        public static int Move(SampleList samples, List<string> subLocs, string fullLocation)
        {
            // subLocs is matched to samples by index, so it must hold at least as many entries as
            // there are samples; entry i becomes sample i's slot.
            for (int i = 0; i < samples.Count; i++)
            {
                SampleHistoryItem hItem = HistoryManager.GetItem(samples[i], SampleHistoryAction.Movement, new string[] { fullLocation });
                hItem.ActionDetails += " / " + subLocs[i];
                samples[i].HistoryItems.Add(hItem);
            }

            // Unlike the other Move overload, this one does not set SubLocationXY on the samples;
            // the slots go to SampleDA.Move as the list.
            return SampleDA.Move(samples, subLocs, fullLocation);
        }

        /// <summary>
        /// Books in/out samples
        /// </summary>
        /// <param name="samples"></param>
        /// <param name="newStatus"></param>
        /// <returns></returns>
        public static int BookInOut(SampleList samples, SampleBookingStatus newStatus, Reason bookOutReason = null)
        {
            SampleList updateSamples = new SampleList();
            foreach (Sample sample in samples)
            {
                // Because && binds tighter than ||, this reads as booking out a booked-in sample
                // or booking in a booked-out sample. Samples already in the requested state are
                // skipped without history, so booking out five samples of which two are already
                // out passes three to SampleDA.
                if (newStatus == SampleBookingStatus.Out && sample.BookingStatus == SampleBookingStatus.In || newStatus == SampleBookingStatus.In && sample.BookingStatus == SampleBookingStatus.Out)
                {
                    // Only BookingStatusText is set here; the new status itself is passed to
                    // SampleDA.BookInOut as newStatus.
                    if (newStatus == SampleBookingStatus.In)
                    {
                        sample.BookingStatusText = Translator.GetString("IN", "IN");
                        sample.HistoryItems.Add(HistoryManager.GetItem(sample, SampleHistoryAction.BookIn));
                    }
                    else
                    {
                        sample.BookingStatusText = Translator.GetString("OUT", "OUT");
                        SampleHistoryItem item = HistoryManager.GetItem(sample, SampleHistoryAction.BookOut);
                        // A book-out reason is added after a full stop when given; book-ins take
                        // no reason.
                        if (bookOutReason != null)
                        {
                            item.ActionDetails += ". " + Translator.GetString("REASON", "Reason") + ": " + bookOutReason.Text;
                        }
                        sample.HistoryItems.Add(item);
                    }
                    updateSamples.Add(sample);
                }
            }
            // Only the samples that change state are sent, and the return value comes from
            // SampleDA.BookInOut.
            return SampleDA.BookInOut(updateSamples, newStatus);
        }

        /// <summary>
        /// Adds samples to the current user's my samples list
        /// </summary>
        /// <param name="sampleIDs"></param>
        /// <param name="currUser"></param>
        /// <returns></returns>
        public static int AddMySamples(List<int> sampleIDs, SystemUser currUser)
        {
            // Both calls pass straight through to SampleDA; which samples are added or removed for
            // the user is decided there.
            return SampleDA.AddMySamples(sampleIDs, currUser);
        }

        /// <summary>
        /// Removes samples from the current user's my samples list
        /// </summary>
        /// <param name="sampleIDs"></param>
        /// <param name="currUser"></param>
        /// <returns></returns>
        public static int RemoveMySamples(List<int> sampleIDs, SystemUser currUser)
        {
            return SampleDA.RemoveMySamples(sampleIDs, currUser);
        }

        /// <summary>
        /// Retires specified samples
        /// </summary>
        /// <param name="sampleIDs"></param>
        /// <returns></returns>
        public static SampleUpdateResult Retire(List<int> sampleIDs)
        {
            SampleList retireSamples;
            // Only the filtered list from GetRetireResult is used; the result this method returns
            // comes from SampleDA.Retire, not from the check.
            GetRetireResult(sampleIDs, out retireSamples);
            foreach (Sample s in retireSamples)
            {
                // Each sample that passed the checks gets a Retired history entry before they are
                // saved together.
                s.HistoryItems.Add(HistoryManager.GetItem(s, SampleHistoryAction.Retired));
            }
            return SampleDA.Retire(retireSamples);
        }

        /// <summary>
        /// Unretires specified samples
        /// </summary>
        /// <param name="sampleIDs"></param>
        /// <returns></returns>
        public static SampleUpdateResult Unretire(List<int> sampleIDs)
        {
            SampleList unretireSamples;
            // The same check-then-save pattern as Retire is used, with the unretire rules applied
            // in GetUnretireResult.
            GetUnretireResult(sampleIDs, out unretireSamples);
            foreach (Sample s in unretireSamples)
            {
                s.HistoryItems.Add(HistoryManager.GetItem(s, SampleHistoryAction.Unretired));
            }
            return SampleDA.Unretire(unretireSamples);
        }

        /// <summary>
        /// Gets the result of a Retire action
        /// </summary>
        /// <param name="sampleIDs"></param>
        /// <param name="retireSamples"></param>
        /// <returns></returns>
        public static SampleUpdateResult GetRetireResult(List<int> sampleIDs, out SampleList retireSamples)
        {
            // Samples are loaded without locking, and each rule is tested on its own, so one
            // sample can raise several counters; for example, a disposed sample that is already
            // retired adds one to DisposedCount and one to AlreadyRetiredCount, yet adds nothing
            // to SuccessCount.
            SampleUpdateResult result = new SampleUpdateResult();
            retireSamples = new SampleList();
            SampleList checkSamples = GetList(sampleIDs);

            foreach (Sample samp in checkSamples)
            {
                bool success = true;
                if (samp.Disposed)
                {
                    result.DisposedCount++;
                    success = false;
                }

                // Booked-in samples are rejected only when Config.AllowRetireAfterBookIn is false.
                if (Config.AllowRetireAfterBookIn == false && samp.BookingStatus == SampleBookingStatus.In)
                {
                    result.RetiredBookedInCount++;
                    success = false;
                }

                if (samp.LockStatus == SampleLockStatus.LockedEdit)
                {
                    result.LockedEditCount++;
                    success = false;
                }
                if (samp.Retired == true)
                {
                    result.AlreadyRetiredCount++;
                    success = false;
                }
                if (success)
                {
                    retireSamples.Add(samp);
                    result.SuccessCount++;
                }
                else
                {
                    // Success is set to false as soon as any sample fails; samples that pass are
                    // still collected, so a partly failed request still retires the samples that
                    // passed.
                    result.Success = false;
                }
            }
            return result;
        }


        /// <summary>
        /// Gets the result of an Unretire action
        /// </summary>
        /// <param name="sampleIDs"></param>
        /// <param name="unRetireSamples"></param>
        /// <returns></returns>
        public static SampleUpdateResult GetUnretireResult(List<int> sampleIDs, out SampleList unRetireSamples)
        {
            SampleUpdateResult result = new SampleUpdateResult();
            unRetireSamples = new SampleList();
            // Samples that are not retired are counted under NotRetiredCount; the booking status
            // is not checked for unretiring.
            SampleList checkSamples = GetList(sampleIDs);

            foreach (Sample samp in checkSamples)
            {
                bool success = true;
                if (samp.Disposed)
                {
                    result.DisposedCount++;
                    success = false;
                }
                if (samp.LockStatus == SampleLockStatus.LockedEdit)
                {
                    result.LockedEditCount++;
                    success = false;
                }
                if (samp.Retired == false)
                {
                    result.NotRetiredCount++;
                    success = false;
                }
                if (success)
                {
                    unRetireSamples.Add(samp);
                    result.SuccessCount++;
                }
                else
                {
                    result.Success = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Dispose samples
        /// </summary>
        /// <param name="sampleIDs"></param>
        /// <returns></returns>
        public static SampleUpdateResult Dispose(List<int> sampleIDs, Reason disposalReason = null)
        {
            SampleList disposeSamples;
            // Only the samples that pass GetDisposeResult get a Disposed history entry, and the
            // return value comes from SampleDA.Dispose.
            GetDisposeResult(sampleIDs, out disposeSamples);
            foreach (Sample s in disposeSamples)
            {
                SampleHistoryItem item = HistoryManager.GetItem(s, SampleHistoryAction.Disposed);
                if (disposalReason != null)
                {
                    // An optional reason is appended after a full stop, as for book-out and
                    // disposal during a split.
                    item.ActionDetails += ". " + Translator.GetString("REASON", "Reason") + ": " + disposalReason.Text;
                }
                s.HistoryItems.Add(item);
            }
            return SampleDA.Dispose(disposeSamples);
        }

        /// <summary>
        /// Gets the result of a dispose operation
        /// </summary>
        /// <param name="sampleIDs"></param>
        /// <param name="disposeSamples"></param>
        /// <returns></returns>
        public static SampleUpdateResult GetDisposeResult(List<int> sampleIDs, out SampleList disposeSamples)
        {
            SampleUpdateResult result = new SampleUpdateResult();
            disposeSamples = new SampleList();
            // Disposal checks whether a sample is already disposed, booked in or edit-locked; a
            // retired sample is not rejected here.
            SampleList checkSamples = GetList(sampleIDs);

            foreach (Sample samp in checkSamples)
            {
                bool success = true;
                if (samp.Disposed)
                {
                    result.AlreadyDisposedCount++;
                    success = false;
                }

                // The booked-in rule reads the same Config.AllowRetireAfterBookIn setting as
                // retiring, and failures are counted under DisposedBookedInCount.
                if (Config.AllowRetireAfterBookIn == false && samp.BookingStatus == SampleBookingStatus.In)
                {
                    result.DisposedBookedInCount++;
                    success = false;
                }
                if (samp.LockStatus == SampleLockStatus.LockedEdit)
                {
                    result.LockedEditCount++;
                    success = false;
                }
                if (success)
                {
                    disposeSamples.Add(samp);
                    result.SuccessCount++;
                }
                else
                {
                    result.Success = false;
                }
            }
            return result;
        }
        #endregion

        #region auxiliary methods

        /// <summary>
        /// Gets string log of changed fields, for edit, import edit, save sub-location
        /// </summary>
        /// <param name="sample"></param>
        /// <param name="oldSample"></param>
        /// <returns></returns>
        private static string GetEditActivity(Sample sample, Sample oldSample)
        {
            // Each GetChange call adds one line ending in a line break, or nothing when the values
            // match, so the result is the list of changed fields in a fixed order.
            string result = String.Empty;
            try
            {
                result += GetChange(Translator.GetString("PROJECT", "Project"), oldSample.Project.Name, sample.Project.Name);
                result += GetChange(Translator.GetString("SAMPLE_TYPE", "Sample type"), oldSample.Type, sample.Type);
                result += GetChange(Translator.GetString("BATCH_NUMBER", "Batch number"), oldSample.BatchNumber, sample.BatchNumber);
                result += GetChange(Translator.GetString("EXTERNAL_REF", "External reference"), oldSample.ExternalRef, sample.ExternalRef);
                result += GetChange(Translator.GetString("AMOUNT", "Amount"), oldSample.Amount, sample.Amount);
                result += GetChange(Translator.GetString("AMOUNT_UNIT", "Unit of measurement"), oldSample.AmountUnit, sample.AmountUnit);
                result += GetChange(Translator.GetString("REAGENT", "Reagent"), oldSample.Reagent, sample.Reagent);
                // Locations are compared by Name, not by FullPath.
                result += GetChange(Translator.GetString("LOCATION", "Location"), oldSample.Location.Name, sample.Location.Name);
                result += GetChange(Translator.GetString("SUBLOCATION", "Sub-location"), oldSample.SubLocationXY, sample.SubLocationXY);
                result += GetChange(Translator.GetString("NOTES", "Notes"), oldSample.Notes, sample.Notes);
                for (int i = 0; i < Config.UserFieldsPerType; i++)
                {
                    // Labels for all user-field bands come from the new sample's project, and
                    // every slot is compared whether or not the project marks it as in use.
                    result += GetChange(sample.Project.UserFields[i].DisplayName, oldSample.UserFieldText[i], sample.UserFieldText[i]);
                }
                for (int i = 0; i < 3; i++)
                {
                    result += GetChange(sample.Project.UserFields[i+Config.UserFieldsPerType].DisplayName, oldSample.UserFieldNumeric[i], sample.UserFieldNumeric[i]);
                }
                for (int i = 0; i < 2; i++)
                {
                    result += GetChange(sample.Project.UserFields[i+18].DisplayName, oldSample.UserFieldDate[i], sample.UserFieldDate[i]);
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a null project or location, is logged, and the lines
                // built before the failure are still returned.
                LogsDA.WriteErrorLog(ex, "SampleManager.GetEditActivity(sample, oldSample)");
            }
            return result;
        }

        /// <summary>
        /// Gets string if a field has changed
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="oldVal"></param>
        /// <param name="newVal"></param>
        /// <returns></returns>
        private static string GetChange(string fieldName, string oldVal, string newVal)
        {
            // Null and the empty string count as the same value, so switching between them logs
            // nothing. Old "A" to new null gives "A" to the translated "(Empty)".
            if (!(oldVal == newVal || ((oldVal == null && newVal == String.Empty) || (oldVal == String.Empty && newVal == null))))
            {
                if (String.IsNullOrEmpty(oldVal))
                {
                    oldVal = Translator.GetString("EMPTY", "(Empty)");
                }
                if (String.IsNullOrEmpty(newVal))
                {
                    newVal = Translator.GetString("EMPTY", "(Empty)");
                }

                // The translated DATA_CHANGED_FROM pattern takes the field name, old value and new
                // value as {0}, {1} and {2}.
                return Translator.GetString("DATA_CHANGED_FROM", "{0} changed from {1} to {2}", new string[] { fieldName, oldVal, newVal }) + "\r\n";
            }
            return String.Empty;
        }

        /// <summary>
        /// Gets string if a field has changed
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="oldDate"></param>
        /// <param name="newDate"></param>
        /// <returns></returns>
        private static string GetChange(string fieldName, DateTime? oldDate, DateTime? newDate)
        {
            // Null and DateTime.MinValue both mean no date, so changing from one to the other logs
            // nothing; any other difference, including a change of time of day, is logged.
            if (oldDate == newDate || ((oldDate == null || oldDate == DateTime.MinValue) && (newDate == null || newDate == DateTime.MinValue)))
            {
                return String.Empty;
            }
            string oldVal = Translator.GetString("EMPTY", "(Empty)");
            string newVal = Translator.GetString("EMPTY", "(Empty)");
            if (oldDate != null && oldDate != DateTime.MinValue)
            {
                // A date is formatted with the default DateTime format of the current culture,
                // time of day included, unlike the short date in ConfigureNewSample.
                oldVal = oldDate.ToString();
            }
            if (newDate != null && newDate != DateTime.MinValue)
            {
                newVal = newDate.ToString();
            }

            return Translator.GetString("DATA_CHANGED_FROM", "{0} changed from {1} to {2}", new string[] { fieldName, oldVal, newVal }) + "\r\n";
        }
        
        /// <summary>
        /// Gets string if a field has changed
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="oldNum"></param>
        /// <param name="newNum"></param>
        /// <returns></returns>
        private static string GetChange(string fieldName, double? oldNum, double? newNum)
        {
            // Nullable comparison makes null equal only to null, so going from null to 0 is logged
            // as a change from "(Empty)" to 0.
            if (oldNum == newNum)
            {
                return String.Empty;
            }
            string oldVal = Translator.GetString("EMPTY", "(Empty)");
            string newVal = Translator.GetString("EMPTY", "(Empty)");
            if (oldNum != null)
            {
                oldVal = oldNum.ToString();
            }
            if (newNum != null)
            {
                newVal = newNum.ToString();
            }

            return Translator.GetString("DATA_CHANGED_FROM", "{0} changed from {1} to {2}", new string[] { fieldName, oldVal, newVal }) + "\r\n";
        }
        #endregion

        #region History

        /// <summary>
        /// The whole history is always loaded; a filter other than All is applied in memory
        /// afterwards.
        /// </summary>
        public static SampleHistoryItemList GetHistory(int sampleID, SampleHistoryFilter filter = SampleHistoryFilter.All)
        {
            SampleHistoryItemList completeHistory = SampleDA.GetHistory(sampleID);
            if (filter == SampleHistoryFilter.All)
            {
                return completeHistory;
            }

            SampleHistoryItemList filteredHistory = new SampleHistoryItemList();
            foreach (SampleHistoryItem item in completeHistory)
            {
                // Each filter keeps the items whose ActionType contains a fixed text.
                // String.Contains is case-sensitive and matches anywhere, so for example the Edits
                // filter keeps any action type containing "Edit". A filter value not covered by
                // these cases returns an empty list.
                switch (filter)
                {
                    case SampleHistoryFilter.Edits:
                        if (item.ActionType.Contains("Edit"))
                        {
                            filteredHistory.Add(item);
                        }
                        break;

                    case SampleHistoryFilter.Movements:
                        if (item.ActionType.Contains("Movement"))
                        {
                            filteredHistory.Add(item);
                        }
                        break;

                    case SampleHistoryFilter.BookInOut:
                        if (item.ActionType.Contains("Book"))
                        {
                            filteredHistory.Add(item);
                        }
                        break;

                    case SampleHistoryFilter.RetireDispose:
                        // Retirement and disposal share one filter, so both kinds of entry appear
                        // together.
                        if (item.ActionType.Contains("Retired") || item.ActionType.Contains("Disposed"))
                        {
                            filteredHistory.Add(item);
                        }
                        break;
                    case SampleHistoryFilter.Audits:
                        if (item.ActionType.Contains("Audited"))
                        {
                            filteredHistory.Add(item);
                        }
                        break;
                    case SampleHistoryFilter.LabelPrints:
                        if (item.ActionType.Contains("Label"))
                        {
                            filteredHistory.Add(item);
                        }
                        break;
                }
            }
            return filteredHistory;
        }

        #endregion
    }
}

/*
 * Links the desktop to a handheld device through an OpenNETCF RAPI object and handles the data
 * exchanged with it. The instance methods share that one RAPI object, and each file check, copy or
 * delete first calls ConnectDevice and returns false instead of throwing. The static methods work
 * on the database side. They count and build the upload database and read a downloaded transaction
 * file into stored transactions under a new download ID. Later they turn unprocessed transactions
 * into batched sample moves, retirements, disposals, bookings and audit work, whose results are
 * written back before MobileDA.MarkProcessed is called.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using Gnosis.Globalizer;
using IxreRio.BO;
using static IxreRio.BO.Mobile;
using IxreRio.DA;

namespace IxreRio.BL
{
    public class MobileManager
    {
        /// <summary>
        /// Shared by every instance method; it is null when the constructor could not create it.
        /// </summary>
        private OpenNETCF.Desktop.Communication.RAPI rapi;

        /// <summary>
        /// If the RAPI layer cannot be created, rapi stays null and RAPIOK is false; the device checks
        /// below then return false.
        /// </summary>
        public MobileManager()
        {
            try
            {
                rapi = new OpenNETCF.Desktop.Communication.RAPI();
                this.RAPIOK = true;
            }
            catch (Exception)
            {
                rapi = null;
                this.RAPIOK = false;
            }
        }

        /// <summary>
        /// Set only by the constructor here, to show whether rapi was created.
        /// </summary>
        public bool RAPIOK { get; set; }

        public bool DevicePresent()
        {
            // The null check comes first, so a failed constructor gives false rather than an
            // exception.
            return (rapi != null) && rapi.DevicePresent;
        }

        public bool DeviceConnected()
        {
            return (rapi != null) && rapi.Connected;
        }

        public bool ConnectDevice()
        {
            bool deviceAvailable = false;
            try
            {
                // Connects only when a device is present and not already linked. If rapi is null the
                // exception is caught and false is returned.
                if (rapi.DevicePresent && !rapi.Connected)
                    rapi.Connect();
                // The result is the state after the attempt: an already linked device gives true,
                // and an absent one gives false.
                deviceAvailable = rapi.Connected;
            }
            catch
            {
                deviceAvailable = false;
            }
            return deviceAvailable;
        }

        /// <summary>
        /// Disconnects only a linked device, then disposes rapi; when rapi is null it does nothing.
        /// </summary>
        public void DisconnectDevice()
        {
            if (rapi != null)
            {
                if (rapi.Connected)
                    rapi.Disconnect();
                rapi.Dispose();
            }
        }

        /// <summary>
        /// Each of the three marker checks below reconnects through ConnectDevice first, so no
        /// earlier connect call is needed. Each reports whether the file at its configured Config
        /// path exists on the device; no connection or any exception gives false.
        /// </summary>
        public bool DeviceInTransferScreen()
        {
            bool inScreen = false;
            try
            {
                if (ConnectDevice())
                    inScreen = rapi.DeviceFileExists(Config.MobileTransferScreenFilePath);
            }
            catch
            {
                inScreen = false;
            }
            return inScreen;
        }

        public bool DeviceReadyToTransfer()
        {
            bool ready = false;
            try
            {
                if (ConnectDevice())
                    ready = rapi.DeviceFileExists(Config.MobileReadyToTransferFilePath);
            }
            catch
            {
                ready = false;
            }
            return ready;
        }

        public bool TransactionFileExists()
        {
            bool exists = false;
            try
            {
                if (ConnectDevice())
                    exists = rapi.DeviceFileExists(Config.MobileTransactionFilePath);
            }
            catch
            {
                exists = false;
            }
            return exists;
        }

        public bool CopyFileToDevice(string localFilePath, string deviceFilePath, bool overWrite = false)
        {
            bool copied = false;
            try
            {
                if (ConnectDevice())
                {
                    rapi.CopyFileToDevice(localFilePath, deviceFilePath, overWrite);
                    // Success is judged by the file being on the device after the copy, not by the
                    // copy call itself.
                    copied = rapi.DeviceFileExists(deviceFilePath);
                }
            }
            catch
            {
                copied = false;
            }
            return copied;
        }

        public bool GetFileFromDevice(string deviceFilePath, string localFilePath, bool overWrite = false)
        {
            bool got = false;
            try
            {
                if (ConnectDevice())
                {
                    rapi.CopyFileFromDevice(localFilePath, deviceFilePath, overWrite);
                    // Success is judged by the local file existing after the copy.
                    got = System.IO.File.Exists(localFilePath);
                }
            }
            catch
            {
                got = false;
            }
            return got;
        }

        public bool DeleteFileFromDevice(string deviceFilePath)
        {
            bool del = false;
            try
            {
                if (ConnectDevice())
                {
                    rapi.DeleteDeviceFile(deviceFilePath);
                    // The delete counts as done only if the file is gone afterwards.
                    del = !rapi.DeviceFileExists(deviceFilePath);
                }
            }
            catch
            {
                del = false;
            }
            return del;
        }

        #region Upload Database

        public static void GetUploadCounts(Location parentLoc, bool includeSubLocs,
                                                     out Int32 locationCount, out Int32 sampleCount)
        {
            MobileDA.GetUploadCounts(parentLoc, includeSubLocs, out locationCount, out sampleCount);
        }

        /// <summary>
        /// Each listed audit is reloaded in full through AuditManager so its locations can be
        /// appended to uploadData.AuditLocations, in audit order and without removing repeats. The
        /// caller's uploadData is changed before MobileDA builds the file.
        /// </summary>
        public static bool BuildUploadDb(string dbFilePath, UploadData uploadData)
        {
            foreach (Audit a in uploadData.Audits)
            {
                Audit fullAudit = AuditManager.GetSingle(a.ID);
                uploadData.AuditLocations.AddRange(fullAudit.Locations);
            }
            return MobileDA.BuildUploadDb(dbFilePath, uploadData);
        }

        #endregion

        #region Transactions

        public static string SaveNewTransactions(out bool containsAuditRecords)
        {
            containsAuditRecords = false;
            string downloadID = null;
            // Every stored transaction is loaded first, so lines already saved in an earlier
            // download can be skipped by UniqueID.
            TransactionList existingList = MobileManager.GetTransactionList(MobileTransactionFilter.All);
            try
            {
                // A missing or empty file returns null, as do an exception and a partial save;
                // only a full save returns the new download ID as text.
                if (!System.IO.File.Exists(Config.MobileTransactionFileDownloadPath))
                    return downloadID;
                string[] lines = System.IO.File.ReadAllLines(Config.MobileTransactionFileDownloadPath);
                if (lines == null || lines.Length == 0)
                    return downloadID;

                TransactionList list = new TransactionList();
                list.DownloadID = Guid.NewGuid();

                for (Int32 i = 0; i < lines.Length; i++)
                {
                    // Each line must split on commas into exactly 12 fields, otherwise it is
                    // skipped silently; field 0 is never read.
                    string[] values = lines[i].Split(',');
                    if (values.Length != 12)
                        continue;

                    Transaction tran = new Transaction();
                    // The ID is the 1-based line number and counts skipped lines, so the third
                    // line gets ID 3 even if the second was dropped.
                    tran.ID = i + 1;
                    // A malformed date or number throws here and ends the whole read in the catch,
                    // so nothing from the file is saved.
                    tran.DateTimeStamp = Convert.ToDateTime(values[1]);
                    tran.Type = (MobileTransactionType)Convert.ToByte(values[2]);
                    if (tran.Type == MobileTransactionType.Audit)
                        containsAuditRecords = true;
                    // Fields 3 and 4 hold the sample ID and number. An ID of 0 is flagged
                    // SampleNotFound at once, and an empty ID field leaves the transaction with no
                    // sample.
                    if (!String.IsNullOrEmpty(values[3]))
                    {
                        tran.Sample.ID = Convert.ToInt32(values[3]);
                        tran.Sample.Number = values[4];
                        if (tran.Sample.ID == 0)
                            tran.Exception = MobileTransactionException.SampleNotFound;
                    }
                    else
                        tran.Sample = null;

                    // Fields 5 to 7 (location ID, full path and sub-location position) are read
                    // only when field 5 is not empty.
                    if (!String.IsNullOrEmpty(values[5]))
                    {
                        tran.Location = new Location();
                        tran.Location.ID = Convert.ToInt32(values[5]);
                        tran.Location.FullPath = values[6];
                        tran.SubLocationXY = values[7];
                    }

                    if (!String.IsNullOrEmpty(values[8]))
                    {
                        tran.Audit = new Audit();
                        tran.Audit.ID = Convert.ToInt32(values[8]);
                        // A "1" in field 9 means the device found no samples in the audit
                        // location. The transaction then gets a placeholder sample with ID 0 and
                        // translated text, plus the NoAuditSamplesPreProcess mark that later sends
                        // it straight to audit processing.
                        tran.NoSamplesInAuditLocation = (values[9] == "1");
                        if (tran.NoSamplesInAuditLocation)
                        {
                            tran.Exception = MobileTransactionException.NoAuditSamplesPreProcess;
                            tran.Sample = new Sample();
                            tran.Sample.ID = 0;
                            tran.Sample.Number = Translator.GetString("NO_AUDIT_SAMPLES_ACTUAL", "(No samples found in audit location)");
                        }
                    }
                    // An empty reason field leaves ReasonID unset; processing looks up a reason
                    // only when the ID is not 0.
                    if (!String.IsNullOrEmpty(values[10]))
                        tran.ReasonID = Convert.ToInt32(values[10]);

                    tran.UserName = values[11];

                    // Repeats are checked only against transactions stored before this call, not
                    // against earlier lines of the same file.
                    Transaction existingTran =
                                    existingList.Find(delegate(Transaction t) { return t.UniqueID == tran.UniqueID; });
                    if (existingTran == null)
                        list.Add(tran);
                }

                // The download ID is returned only when MobileDA reports saving exactly as many
                // transactions as were built.
                if (MobileDA.SaveNewTransactions(list) == list.Count)
                    downloadID = list.DownloadID.ToString();

                list = null;
            }
            catch (Exception ex)
            {
                LogManager.WriteErrorLog(ex, "MobileManager.SaveNewTransactions()");
            }
            finally
            {
                existingList = null;
            }
            return downloadID;
        }

        public static TransactionList GetTransactionList(MobileTransactionFilter filter,
                                                                        DateTime? dateFrom = null, DateTime? dateTo = null)
        {
            // A missing bound stays DateTime.MinValue for MobileDA. dateTo is moved on one day, so
            // a date at midnight takes in that whole day.
            DateTime uploadFrom = System.DateTime.MinValue;
            DateTime uploadTo = System.DateTime.MinValue;
            if (dateFrom != null)
                uploadFrom = (DateTime)dateFrom;
            if (dateTo != null)
                uploadTo = ((DateTime)dateTo).AddDays(1);

            return MobileDA.GetTransactionList(filter, uploadFrom, uploadTo);
        }

        /// <summary>
        /// Works in two passes over the unprocessed transactions. First, each one is checked and
        /// sorted into a ProcessData list with its exception set; then each non-empty list is saved
        /// in one batch call. The return adds up the batch counts and the result-update count, or
        /// is -1 after any exception, while exceptionsOccurred and auditsProcessed report what the
        /// pass met.
        /// </summary>
        public static Int32 ProcessBatchTransactions(out bool exceptionsOccurred, out bool auditsProcessed)
        {
            Int32 totalSaved = 0;
            exceptionsOccurred = false;
            auditsProcessed = false;

            // Reasons are loaded once, so dispose and book-out details can look them up by ID
            // without further reads.
            ReasonList reasons = ReasonManager.GetAll();

            TransactionList tranList = MobileManager.GetTransactionList(MobileTransactionFilter.Unprocessed);
            ProcessData prData = new ProcessData();

            try
            {
                foreach (Transaction tran in tranList)
                {
                    // Transactions marked NoAuditSamplesPreProcess skip the sample lookup and go
                    // only to the audit list, whose returned transactions are added to Results
                    // later.
                    if (tran.Exception == MobileTransactionException.NoAuditSamplesPreProcess)
                    {
                        auditsProcessed = true;
                        prData.AuditTransactions.Add(tran);
                        continue;
                    }
                    Sample sample = null;
                    // A sample ID of 0 makes the lookup use the sample number instead of the ID.
                    if (tran.Sample.ID == 0)
                        sample = SampleDA.GetSingle(tran.Sample.Number);
                    else
                        sample = SampleDA.GetSingle(tran.Sample.ID);

                    if (sample == null)
                    {
                        exceptionsOccurred = true;
                        tran.Exception = MobileTransactionException.SampleNotFound;
                    }
                    // Audit transactions go to both Results and the audit list whether or not the
                    // sample was found; a found sample replaces the one read from the file.
                    if (tran.Type == MobileTransactionType.Audit)
                    {
                        auditsProcessed = true;
                        if (tran.Exception != MobileTransactionException.SampleNotFound)
                            tran.Sample = sample;
                        prData.Results.Add(tran);
                        prData.AuditTransactions.Add(tran);
                        continue;
                    }
                    else if (tran.Exception == MobileTransactionException.SampleNotFound)
                    {
                        prData.Results.Add(tran);
                        continue;
                    }
                    
                    // From here the sample exists and the transaction is not an audit. An audit
                    // lock is checked before disposal, and each failure records its exception and
                    // skips the type handling.
                    tran.Sample = sample;
                    if (tran.Sample.LockStatus == SampleLockStatus.LockedAudit)
                    {
                        exceptionsOccurred = true;
                        tran.Exception = MobileTransactionException.SampleLocked;
                        prData.Results.Add(tran);
                        continue;
                    }
                    if (tran.Sample.Disposed)
                    {
                        exceptionsOccurred = true;
                        tran.Exception = MobileTransactionException.SampleDisposed;
                        prData.Results.Add(tran);
                        continue;
                    }

                    SampleHistoryItem item;

                    switch (tran.Type)
                    {
                        case MobileTransactionType.Move:

                            // The transaction holds only the target's ID, path and position, so
                            // the location is reloaded by ID; an unknown ID becomes
                            // LocationNotFound.
                            Location loc = LocationDA.GetSingle(tran.Location.ID);
                            if (loc == null)
                            {
                                exceptionsOccurred = true;
                                tran.Exception = MobileTransactionException.LocationNotFound;
                                prData.Results.Add(tran);
                                continue;
                            }
                            tran.Location = loc;

                            // For a box with sub-locations, a requested position must appear in
                            // AvailableSubLocations, otherwise the move fails as
                            // SublocationOccupied; an empty position skips this check.
                            if (tran.Location.Type == LocationType.Box && tran.Location.HasSubLocations &&
                                     !String.IsNullOrEmpty(tran.SubLocationXY))
                            {
                                if (tran.Location.AvailableSubLocations.Find
                                                (delegate(SubLocation s) { return s.XY == tran.SubLocationXY; }) == null)
                                {
                                    exceptionsOccurred = true;
                                    tran.Exception = MobileTransactionException.SublocationOccupied;
                                    prData.Results.Add(tran);
                                    continue;
                                }
                            }

                            item = HistoryManager.GetItem(tran.Sample, SampleHistoryAction.MovementMobile,
                                                                            new string[] { tran.Location.FullPath, tran.UserName }, false);


                            // In a box with sub-locations the sample takes the requested position,
                            // even an empty one, and the history text gains " / " plus that
                            // position; anywhere else the position is cleared.
                            if (tran.Location.Type == LocationType.Box && tran.Location.HasSubLocations)
                            {
                                tran.Sample.SubLocationXY = tran.SubLocationXY;
                                item.ActionDetails = item.ActionDetails + " / " + tran.SubLocationXY;
                            }
                            else
                                tran.Sample.SubLocationXY = null;

                            tran.Sample.HistoryItems.Add(item);
                            // Moves keep the whole transaction, while the other types below keep
                            // only the sample.
                            prData.MoveTransactions.Add(tran);
                            tran.Exception = MobileTransactionException.None;

                            break;

                        case MobileTransactionType.Retire:

                            item = HistoryManager.GetItem(tran.Sample, SampleHistoryAction.RetiredMobile,
                                                                        new string[] { tran.UserName }, false);
                            tran.Sample.HistoryItems.Add(item);
                            prData.RetireSamples.Add(tran.Sample);
                            tran.Exception = MobileTransactionException.None;

                            break;

                        case MobileTransactionType.Dispose:

                            item = HistoryManager.GetItem(tran.Sample, SampleHistoryAction.DisposedMobile,
                                                                        new string[] { tran.UserName }, false);
                            // The reason text is appended only when ReasonID is not 0 and matches
                            // a loaded reason; otherwise the history text stays as built.
                            if (tran.ReasonID != 0)
                            {
                                Reason r = reasons.Find(delegate(Reason reason) { return reason.ID == tran.ReasonID; });
                                if (r != null)
                                    item.ActionDetails =
                                           item.ActionDetails + ". " + Translator.GetString("REASON", "Reason") + ": " + r.Text;
                            }
                            tran.Sample.HistoryItems.Add(item);
                            prData.DisposeSamples.Add(tran.Sample);
                            tran.Exception = MobileTransactionException.None;

                            break;

                        case MobileTransactionType.BookOut:

                            item = HistoryManager.GetItem(tran.Sample, SampleHistoryAction.BookOutMobile,
                                                                        new string[] { tran.UserName }, false);
                            if (tran.ReasonID != 0)
                            {
                                Reason r = reasons.Find(delegate(Reason reason) { return reason.ID == tran.ReasonID; });
                                if (r != null)
                                    item.ActionDetails =
                                           item.ActionDetails + ". " + Translator.GetString("REASON", "Reason") + ": " + r.Text;
                            }
                            tran.Sample.HistoryItems.Add(item);
                            // BookingStatusText is only the translated label; the status that is
                            // saved comes from the SampleBookingStatus passed in the batch call
                            // below.
                            tran.Sample.BookingStatusText = Translator.GetString("OUT", "OUT");
                            prData.BookOutSamples.Add(tran.Sample);
                            tran.Exception = MobileTransactionException.None;

                            break;

                        case MobileTransactionType.BookIn:

                            item = HistoryManager.GetItem(tran.Sample, SampleHistoryAction.BookInMobile,
                                                                       new string[] { tran.UserName }, false);
                            tran.Sample.HistoryItems.Add(item);
                            tran.Sample.BookingStatusText = Translator.GetString("IN", "IN");
                            prData.BookInSamples.Add(tran.Sample);
                            tran.Exception = MobileTransactionException.None;

                            break;

                    }
                    // Every transaction reaching here is recorded, including any type without a
                    // case above, which keeps its exception unchanged.
                    prData.Results.Add(tran);
                }

                // Batch saves run only after all transactions are sorted, in the order move,
                // retire, dispose, book out, book in.
                if (prData.MoveTransactions.Count > 0)
                    totalSaved += SampleDA.Move(prData.MoveTransactions);
                if (prData.RetireSamples.Count > 0)
                    totalSaved += SampleDA.Retire(prData.RetireSamples).SuccessCount;
                if (prData.DisposeSamples.Count > 0)
                    totalSaved += SampleDA.Dispose(prData.DisposeSamples).SuccessCount;
                if (prData.BookOutSamples.Count > 0)
                    totalSaved += SampleDA.BookInOut(prData.BookOutSamples, SampleBookingStatus.Out);
                if (prData.BookInSamples.Count > 0)
                    totalSaved += SampleDA.BookInOut(prData.BookInSamples, SampleBookingStatus.In);

                bool auditException = false;
                // Audit work is handed over as one batch; its returned transactions join Results,
                // and its exception flag is merged into exceptionsOccurred.
                if (prData.AuditTransactions.Count > 0)
                    prData.Results.AddRange(AuditManager.ProcessBatchTransactions(prData.AuditTransactions, out auditException));

                if (!exceptionsOccurred && auditException)
                    exceptionsOccurred = true;

                // Results are written back only after the batches, and the count returned is added
                // to totalSaved as well.
                totalSaved += MobileDA.UpdateResults(prData.Results);

                // Reached only when nothing above threw; an exception skips this call and the
                // result update, and the method returns -1.
                MobileDA.MarkProcessed();
            }
            catch (Exception ex)
            {
                LogManager.WriteErrorLog(ex, "MobileDA.ProcessTransactions()");
                totalSaved = -1;
            }
            finally
            {
                reasons = null;
                tranList = null;
                prData = null;
            }
            return totalSaved;
        }

        #endregion
    }
}

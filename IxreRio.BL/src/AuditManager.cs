/*
 * Handles stock audits. Extension methods turn the audit enums into translated display text.
 * AuditManager mostly passes calls to AuditDA, with three methods doing more. Save gives each
 * sample in each audited location a not-audited detail. ProcessBatchTransactions turns scanner
 * transactions into scanned, mismatch or missing details, reads existing details back through the
 * data layer to match them by ID, and writes details and history in one call at the end. Close
 * reloads the audit before marking it closed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using IxreRio.BO;
using static IxreRio.BO.Mobile;
using IxreRio.DA;
using Gnosis.Globalizer;

namespace IxreRio.BL
{

    /// <summary>
    /// Display texts for audit enums; unhandled values give null.
    /// </summary>
    public static class AuditManagerExtensions
    {
        public static string Description(this AuditStatus status)
        {
            switch (status)
            {
                // Open and closed are the only audit states given text here.
                case AuditStatus.Open: return Translator.GetString("OPEN", "Open");
                case AuditStatus.Closed: return Translator.GetString("CLOSED", "Closed");
                default: return null;
            }
        }


        /// <summary>
        /// Several detail states map to the same text, so the text alone cannot tell them apart.
        /// </summary>
        public static string Description(this AuditDetailStatus status)
        {
            switch (status)
            {
                // Both not-audited states show the same text to the user.
                case AuditDetailStatus.NotAuditedSamples:
                case AuditDetailStatus.NotAuditedNoSamples:
                    return Translator.GetString("NOT_AUDITED", "Not audited");
                case AuditDetailStatus.Scanned: return Translator.GetString("SCANNED", "Scanned");
                case AuditDetailStatus.NotScanned: return Translator.GetString("NOT_SCANNED", "Not scanned");
                default: return null;
            }
        }


        public static string Description(this AuditException exception)
        {
            switch (exception)
            {
                // NotTested means no exception has been set and shows blank, while None shows
                // "(None)".
                case AuditException.NotTested: return null;
                case AuditException.None: return Translator.GetString("NONE_BRACKETS", "(None)");
                case AuditException.SampleNotFound: return Translator.GetString("SAMPLE_NOT_ON_DB", "Sample does not exist on database");
                case AuditException.LocationMismatch:return Translator.GetString("LOCATION_MISMATCH", "Location mismatch");
                case AuditException.Missing: return Translator.GetString("SAMPLE_MISSING", "Sample missing");
                default: return null;
            }
        }

    }

    /// <summary>
    /// Static members only; no state is kept between calls.
    /// </summary>
    public class AuditManager
    {
        public static Audit GetSingle(int auditID)
        {
            return AuditDA.GetSingle(auditID);
        }


        /// <summary>
        /// topItemText defaults to null and is passed unchanged to the data layer with the status
        /// filter.
        /// </summary>
        public static AuditList GetList(AuditStatus status, string topItemText = null)
        {
            return AuditDA.GetList(status, topItemText);
        }


        public static AuditList GetAll()
        {
            return AuditDA.GetAll();
        }


        /// <summary>
        /// Expands the locations when needed, then creates one NotAudited detail for each sample in
        /// each location before saving.
        /// </summary>
        public static int Save(Audit audit)
        {
            //1. if sub locations included, add them to the list
            if (audit.IncludeSubLocations)
            {
                // The children are appended to audit.Locations itself, so saving the same audit
                // object twice adds them twice.
                LocationList childList = LocationManager.GetChildren(audit.RootLocation, true);
                audit.Locations.AddRange(childList);
            }

            //2. create details
            foreach (Location l in audit.Locations)
            {
                // A fresh detail list replaces any earlier details on this location object, so
                // re-running the loop does not duplicate them.
                l.Audit = audit;
                l.AuditDetails = new AuditDetailList();
                // The result list is built for this location alone; each of its samples gives one
                // detail below.
                SampleList locSampList = SampleManager.GetSamplesByLocation(l, false);

                // A location with no samples still gets its audit link and an empty detail list
                // before the save.
                if (locSampList.Count > 0)
                {
                    foreach (Sample s in locSampList)
                    {
                        AuditDetail det = new AuditDetail();
                        det.Sample = s;
                        det.SystemLocation = l;
                        // The detail keeps the sample's own sub-location as its expected position
                        // inside the location.
                        det.SystemSublocation = s.SubLocationXY;
                        // NotTested makes the exception column blank, and NotAuditedSamples shows
                        // "Not audited", until a scan updates the detail.
                        det.Exception = AuditException.NotTested;
                        det.Status = AuditDetailStatus.NotAuditedSamples;

                        l.AuditDetails.Add(det);
                    }
                }
            }


            // The result of AuditDA.Save is returned unchanged.
            return AuditDA.Save(audit);
        }


        public static bool NameExists(string newName)
        {
            // Loads every audit and compares descriptions with ==, so the match is exact and
            // case-sensitive: "Audit A" does not match "audit a".
            return GetAll().Find(delegate(Audit a) { return a.Description == newName; }) != null; 
        }

        /// <summary>
        /// Turns scanner transactions into audit details and history items and saves them together
        /// in one data layer call.
        /// </summary>
        public static TransactionList ProcessBatchTransactions(TransactionList transactions, out bool exceptionsOccurred)
        {
            // Set first so the out value is defined on every path, including the catch.
            exceptionsOccurred = false;
            string auditName = string.Empty;
            // Each of the three branches below adds its transaction, so on success every input
            // transaction comes back with its Exception updated.
            TransactionList successfulTransactions = new TransactionList();
            SampleHistoryItemList historyItems = new SampleHistoryItemList();
            try
            {
                AuditDetailList auditDetails = new AuditDetailList();
                foreach (Transaction t in transactions)
                {
                    // The last transaction's audit name is used for all history text, including
                    // the not-scanned pass after the loop.
                    auditName = t.Audit.Description;
                    AuditDetail temp = new AuditDetail();
                    // One data layer lookup per transaction ties the detail to its audit and
                    // scanned location.
                    temp.AuditLocationID = AuditDA.GetAuditLocationID(t.Audit.ID, t.Location.ID);
                    temp.ScannedDateTime = t.DateTimeStamp;
                    temp.ScannedUserName = t.UserName;
                    temp.Sample = t.Sample;
                    // Only the ID and full path of the scanned location are carried into the
                    // detail.
                    temp.ActualLocation = new Location(t.Location.ID, t.Location.FullPath);

                    // An empty container with samples expected on record marks every one of them
                    // as not scanned.
                    if (t.Exception == MobileTransactionException.NoAuditSamplesPreProcess)
                    {
                        //get not scanned samples in audit locations
                        AuditDetailList tempCheck = AuditDA.GetDetails(t.Audit, t.Location);
                        if(tempCheck.Count > 0)
                        {
                            t.Exception = MobileTransactionException.AuditSamplesMissing;
                            foreach (AuditDetail det in tempCheck)
                            {
                                // Set for each missing sample, so any missing sample flags the
                                // batch.
                                exceptionsOccurred = true;
                                det.ScannedDateTime = t.DateTimeStamp;
                                det.ScannedUserName = t.UserName;
                                det.Status = AuditDetailStatus.NotScanned;
                                det.Exception = AuditException.Missing;
                                det.ActualLocation = null;
                                auditDetails.Add(det);
                                if (Config.LogSampleAudits)
                                    historyItems.Add(HistoryManager.GetItem(det.Sample, SampleHistoryAction.AuditSampleMissing, new string[] { auditName }, false));
                            }
                        }
                        else
                        {
                            // With no samples on record and none scanned, the location is treated
                            // as correctly empty.
                            t.Exception = MobileTransactionException.None;
                            //add one to auditdetail list
                            temp.Sample.ID = 0;
                            temp.Sample.Number = Translator.GetString("NO_AUDIT_SAMPLES_ACTUAL", "(No samples found in audit location)");
                            temp.SystemLocation = t.Location;
                            temp.ActualLocation = null;
                            temp.Status = AuditDetailStatus.NotScanned;
                            temp.Exception = AuditException.None;
                            auditDetails.Add(temp);
                        }
                        // Both outcomes of the empty-container case count as processed
                        // transactions.
                        successfulTransactions.Add(t);
                    }
                    else if (t.Exception == MobileTransactionException.SampleNotFound)
                    {
                        // An unknown sample is still recorded as scanned, with no system location
                        // to compare against.
                        exceptionsOccurred = true;
                        temp.Status = AuditDetailStatus.Scanned;
                        temp.Exception = AuditException.SampleNotFound;
                        temp.Sample.ID = t.Sample.ID;
                        temp.Sample.Number = t.Sample.Number;
                        // A null system location marks that the sample has no recorded place.
                        temp.SystemLocation = null;
                        auditDetails.Add(temp);
                        
                        successfulTransactions.Add(t);
                    }
                    else
                    {
                        // The expected location is the one recorded on the sample; the ID
                        // comparison below needs it to be non-null.
                        temp.SystemLocation = t.Sample.Location;
                        // Matching location IDs reuse the existing detail ID, so the save updates
                        // that detail rather than adding one.
                        if (temp.ActualLocation.ID == temp.SystemLocation.ID)
                        {
                            AuditDetail matchedAuditDetail = AuditDA.GetDetail(temp.AuditLocationID, t.Sample.ID);
                            temp.ID = matchedAuditDetail.ID;
                            temp.Status = AuditDetailStatus.Scanned;
                            temp.Exception = AuditException.None;
                            t.Exception = MobileTransactionException.None;
                            // History items are only built when sample audit logging is on; the
                            // details are saved either way.
                            if (Config.LogSampleAudits)
                                historyItems.Add(HistoryManager.GetItem(temp.Sample, SampleHistoryAction.AuditNoException, new string[] { auditName }, false));
                        }
                        else
                        {
                            // The detail ID stays unset, so this scan is stored as its own row.
                            exceptionsOccurred = true;
                            temp.Status = AuditDetailStatus.Scanned;
                            temp.Exception = AuditException.LocationMismatch;
                            t.Exception = MobileTransactionException.AuditLocationMismatch;
                            // The history text gets three values: the audit name, the translated
                            // "Location mismatch" and the path where the sample was actually
                            // scanned.
                            if (Config.LogSampleAudits)
                                historyItems.Add(HistoryManager.GetItem(temp.Sample, SampleHistoryAction.AuditLocationMismatch, new string[] { auditName, temp.Exception.Description(), temp.ActualLocation.FullPath }, false));
                        }
                        // Mismatches still count as processed transactions; only the exception
                        // flag reports them.
                        successfulTransactions.Add(t);
                        auditDetails.Add(temp);
                    }
                }

                //mark samples that were not scanned in the audit locations
                foreach (Location loc in transactions.AuditLocations)
                {
                    // Each audit location in the batch is reloaded, so a detail is missing when no
                    // row built above has its ID.
                    foreach (AuditDetail sysDetail in AuditDA.GetDetails(loc.Audit, loc))
                    {
                        // Details already handled in this batch are matched by ID; new rows with
                        // ID 0 never match existing ones.
                        if (auditDetails.Find(delegate(AuditDetail d) { return d.ID == sysDetail.ID; }) == null)
                        {
                            // For example, a location holding samples A, B and C where only A and
                            // B were matched gives one Missing detail for C.
                            exceptionsOccurred = true;
                            sysDetail.Status = AuditDetailStatus.NotScanned;
                            sysDetail.Exception = AuditException.Missing;
                            sysDetail.ActualLocation = null;
                            auditDetails.Add(sysDetail);
                            if (Config.LogSampleAudits)
                                historyItems.Add(HistoryManager.GetItem(sysDetail.Sample, SampleHistoryAction.AuditSampleMissing, new string[] { auditName }, false));
                        }
                    }
                }

                // Details and history are written together only after every transaction has been
                // processed.
                AuditDA.SaveMobileTransactions(auditDetails, historyItems);

                // The transactions are returned only after the combined save has finished.
                return successfulTransactions;
            }
            catch (Exception ex)
            {
                // Any failure, including one from the save, is logged and gives null, so callers
                // must check for null; exceptionsOccurred may already be true.
                Gnosis.Logging.LogManager.WriteErrorLog(ex, "AuditManager.ProcessBatchTransactions(transactions)");
                return null;
            }
        }


        /// <summary>
        /// Only the ID of the passed audit is used; the audit is reloaded, so unsaved edits to the
        /// passed object are dropped.
        /// </summary>
        public static int Close(Audit audit)
        {
            //reload audit
            audit = AuditDA.GetSingle(audit.ID);
            audit.Status = AuditStatus.Closed;
            // The close time is local machine time, not UTC.
            audit.ClosedDateTime = DateTime.Now;
            return AuditDA.Close(audit);
        }
    }
}

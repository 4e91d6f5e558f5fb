/*
 * Models a stored sample as a flat set of properties plus references to its Location, Project,
 * linked files and history, along with a list type that carries flags about a selection of
 * samples. The empty constructor allocates every reference and the fixed-size user-field arrays,
 * so callers can index them straight away. The copy constructor builds fresh user-field arrays but
 * shares the Location, Project, file lists and history objects with the source, so changes to
 * those objects show in both samples. SampleList's flags are plain settable properties rather than
 * values worked out from its items, except ContainsLocked.
 */
using System;
using System.Collections.Generic;

namespace IxreRio.BO
{
    /// <summary>
    /// Represents a sample
    /// </summary>
    public class Sample
    {
        public int ID { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// LocationID is stored apart from the Location reference, and nothing in this class keeps
        /// the two in step, so code that changes one must set the other if both are read.
        /// </summary>
        public int LocationID { get; set; }
        public int ProjectID { get; set; }
        public string SubLocationXY { get; set; }
        public string Type { get; set; }
        public string BatchNumber { get; set; }
        public string ExternalRef { get; set; }
        /// <summary>
        /// Nullable, so an unrecorded amount is distinct from zero.
        /// </summary>
        public double? Amount { get; set; }
        /// <summary>
        /// Held as plain text, not as an AmountUnit object.
        /// </summary>
        public string AmountUnit { get; set; }
        public double? Reagent { get; set; }
        public DateTime IntroDateTime { get; set; }
        public SampleBookingStatus BookingStatus { get; set; }
        /// <summary>
        /// A separate text value; it is not derived from BookingStatus here.
        /// </summary>
        public string BookingStatusText { get; set; }
        public DateTime? LastBookOutDateTime { get; set; }
        public DateTime? LastBookInDateTime { get; set; }
        public string Notes { get; set; }
        public string ParentID { get; set; }
        public bool Retired { get; set; }
        public bool Disposed { get; set; }
        public SampleLockStatus LockStatus { get; set; }
        public DateTime? LockDateTime { get; set; }
        public string LockUser { get; set; }
        /// <summary>
        /// Independent flag that is not derived from LockStatus or LockUser.
        /// </summary>
        public bool LockedOtherUser { get; set; }
        public bool InCurrentUsersProject { get; set; }
        /// <summary>
        /// The three arrays have fixed lengths set by the constructors: Config.UserFieldsPerType
        /// text slots, 3 numeric and 2 date.
        /// </summary>
        public string[] UserFieldText { get; set; }
        public double?[] UserFieldNumeric { get; set; }
        public DateTime?[] UserFieldDate { get; set; }
        public string MySamples { get; set; }
        public string BoxGridCellIDText { get; set; }
        public string BoxGridLinkText { get; set; }
        
        public virtual Location Location { get; set; }
        public virtual Project Project { get; set; }
        /// <summary>
        /// Only populated for single sample CMDs
        /// </summary>
        public virtual FileLinkList LinkedSampleFiles { get; set; }
        /// <summary>
        /// Only populated for single sample CMDs
        /// </summary>
        public virtual FileLinkList LinkedBatchFiles { get; set; }
        
        
        /// <summary>
        /// only populated for single sample CMDs
        /// </summary>
        public virtual SampleHistoryItemList HistoryItems { get; set; }

        /// <summary>
        /// Empty constructor
        /// </summary>
        public Sample()
        {
            // The length is read from Config.UserFieldsPerType when the sample is built, so a
            // sample keeps that length even if the setting changes later.
            this.UserFieldText = new string[Config.UserFieldsPerType];
            this.UserFieldNumeric = new double?[3];
            this.UserFieldDate = new DateTime?[2];
            // The navigation objects and lists are allocated here so that code can read, for
            // example, Location or HistoryItems on a new sample without a null check.
            this.Location = new Location();
            this.Project = new Project();
            this.LinkedSampleFiles = new FileLinkList();
            this.LinkedBatchFiles = new FileLinkList();
            this.HistoryItems = new SampleHistoryItemList();
        }

        /// <summary>
        /// Copy constructor for creating new objects of the same type with identical values
        /// </summary>
        /// <param name="previousSample"></param>
        public Sample(Sample previousSample)
        {
            // previousSample must be non-null, and its user-field arrays must be non-null with at
            // least Config.UserFieldsPerType, 3 and 2 elements, or the element loops below throw.
            this.ID = previousSample.ID;
            this.Number = previousSample.Number;
            this.LocationID = previousSample.LocationID;
            this.ProjectID = previousSample.ProjectID;
            // Project and Location are assigned by reference, so both samples point to the same
            // objects.
            this.Project = previousSample.Project;
            this.Location = previousSample.Location;
            this.SubLocationXY = previousSample.SubLocationXY;
            this.Type = previousSample.Type;
            this.BatchNumber = previousSample.BatchNumber;
            this.ExternalRef = previousSample.ExternalRef;
            this.Amount = previousSample.Amount;
            this.AmountUnit = previousSample.AmountUnit;
            this.Reagent = previousSample.Reagent;
            this.Notes = previousSample.Notes;
            this.IntroDateTime = previousSample.IntroDateTime;
            this.BookingStatus = previousSample.BookingStatus;
            this.BookingStatusText = previousSample.BookingStatusText;
            this.LastBookOutDateTime = previousSample.LastBookOutDateTime;
            this.LastBookInDateTime = previousSample.LastBookInDateTime;
            this.ParentID = previousSample.ParentID;
            this.Retired = previousSample.Retired;
            this.Disposed = previousSample.Disposed;
            this.LockStatus = previousSample.LockStatus;
            this.LockDateTime = previousSample.LockDateTime;
            this.LockUser = previousSample.LockUser;
            // InCurrentUsersProject is not among the copied values, so it starts false on the
            // copy.
            this.LockedOtherUser = previousSample.LockedOtherUser;
            // New arrays are created before copying, so editing an element on the copy leaves the
            // source unchanged; copying stops at the current Config length, so any extra source
            // elements are dropped.
            this.UserFieldText = new string[Config.UserFieldsPerType];
            for (int i = 0; i < Config.UserFieldsPerType; i++)
            {
                this.UserFieldText[i] = previousSample.UserFieldText[i];
            }
            this.UserFieldNumeric = new double?[3];
            for (int i = 0; i < 3; i++)
            {
                this.UserFieldNumeric[i] = previousSample.UserFieldNumeric[i];
            }
            this.UserFieldDate = new DateTime?[2];
            this.UserFieldDate[0] = previousSample.UserFieldDate[0];
            this.UserFieldDate[1] = previousSample.UserFieldDate[1];
            this.MySamples = previousSample.MySamples;
            this.BoxGridCellIDText = previousSample.BoxGridCellIDText;
            this.BoxGridLinkText = previousSample.BoxGridLinkText;
            // These lists are shared rather than cloned, so adding a history item through either
            // sample adds it for both.
            this.LinkedSampleFiles = previousSample.LinkedSampleFiles;
            this.LinkedBatchFiles = previousSample.LinkedBatchFiles;
            this.HistoryItems = previousSample.HistoryItems;
        }
    }
    
    /// <summary>
    /// a list of samples
    /// </summary>
    public class SampleList : List<Sample>
    {
        /// <summary>
        /// A separate string that is not built from the samples in the list.
        /// </summary>
        public string SampleNumbers { get; set; }
        public bool ContainsMultipleProjects { get; set; }
        public bool ContainsBookedIn { get; set; }
        public bool ContainsRetired { get; set; }
        public bool ContainsDisposed { get; set; }
        public bool ContainsLockedEdit { get; set; }
        public bool ContainsLockedAudit { get; set; }
        /// <summary>
        /// True when either lock flag is set; for example, ContainsLockedEdit false and
        /// ContainsLockedAudit true gives true.
        /// </summary>
        public bool ContainsLocked { get { return this.ContainsLockedEdit || this.ContainsLockedAudit; } }
        

    }
}

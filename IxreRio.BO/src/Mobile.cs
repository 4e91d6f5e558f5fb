using System;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace IxreRio.BO
{
    /// <summary>
    /// Represents a Sample Inventory mobile; its data, its deployment and transaction status
    /// </summary>
    public class Mobile
    {
        public Mobile()
        {
            
        }
        /// <summary>
        /// Represents the data to be uploaded to the mobile, including a single root location, the users permitted to access the mobile, the projects made available, etc.
        /// </summary>
        public class UploadData
        {
            public Location RootLocation { get; set; }
            public bool IncludeSubLocations { get; set; }
            public UserList Users { get; set; }
            public ProjectList Projects { get; set; }
            public ProjectUserPermissionList ProjectUserPermissions { get; set; }
            public SampleFieldList SampleFields { get; set; }
            public LocationList Locations { get; set; }
            public SampleList Samples { get; set; }
            public ReasonList Reasons { get; set; }
            public AuditList Audits { get; set; }
            public LocationList AuditLocations { get; set; }

            /// <summary>
            /// Every list starts empty rather than null, so a caller can add to any of them
            /// directly. RootLocation alone stays null until it is set.
            /// </summary>
            public UploadData()
            {
                Users = new UserList();
                Projects = new ProjectList();
                ProjectUserPermissions = new ProjectUserPermissionList();
                SampleFields = new SampleFieldList();
                Locations = new LocationList();
                Samples = new SampleList();
                Reasons = new ReasonList();
                Audits = new AuditList();
                AuditLocations = new LocationList();
            }
        }
        /// <summary>
        /// Represents an individual transaction made on the mobile
        /// </summary>
        public class Transaction
        {
            public int ID { get; set; }
            /// <summary>
            /// returns a unique id in the format "datetime.ID.transType(.Location)(.XYposn)" -- ensures that trans of same type with 1 second cant be duplicated
            /// </summary>
            public string UniqueID
            {
                get
                {
                    // The sortable "s" format keeps whole seconds only. Two transactions with the
                    // same type, sample and location within one second therefore get the same id.
                    string id = this.DateTimeStamp.ToString("s") + ".";
                    // A null sample is written as 0. For example, sample 12, type Move, location 7
                    // and XY "A1" give "<timestamp>.12.Move.7.A1", and with no sample the id
                    // begins "<timestamp>.0.Move".
                    if (this.Sample == null) id += "0." + this.Type.ToString();
                    else id += this.Sample.ID.ToString() + "." + this.Type.ToString();
                    if (this.Location != null)
                    {
                        id += "." + this.Location.ID.ToString();
                        // The grid position is added only when a location is present. An XY set
                        // without a location leaves no trace in the id.
                        if (!string.IsNullOrEmpty(this.SubLocationXY)) id += "." + this.SubLocationXY;
                    }
                    return id;
                }
            }
            public DateTime DateTimeStamp { get; set; }
            public MobileTransactionType Type { get; set; }
            public Sample Sample { get; set; }
            public Location Location { get; set; }
            public string SubLocationXY { get; set; }
            public Audit Audit { get; set; }
            public Int32 AuditLocationID { get; set; }
            public int ReasonID { get; set; }
            public string UserName { get; set; }
            /// <summary>
            /// populated after upload
            /// </summary>
            public MobileTransactionException Exception { get; set; }
            /// <summary>
            /// set after successful update
            /// </summary>
            public bool Processed { get; set; }

            public bool NoSamplesInAuditLocation { get; set; }

            /// <summary>
            /// Sample starts as an empty object, not null, so UniqueID uses its ID of 0 until it is
            /// replaced. Exception starts as NotTested until processing sets it.
            /// </summary>
            public Transaction()
            {
                this.Sample = new Sample();
                this.Exception = MobileTransactionException.NotTested;
            }
        }

        /// <summary>
        /// a list containing the transactions from the mobile
        /// </summary>
        public class TransactionList : List<Transaction>
        {
            public Guid DownloadID { get; set; }

            public TransactionList()
            {
              
            }

            /// <summary>
            /// returns a list of locations that have been scanned in audit by the mobile
            /// </summary>
            public LocationList AuditLocations
            {
                get
                {
                    LocationList locs = new LocationList();
                    // Only transactions with an Audit contribute. Each location is listed once per
                    // audit, matched on both the audit ID and the location ID.
                    foreach (Transaction trans in this)
                    {
                        if (trans.Audit != null)
                        {
                            if (locs.Find(l => l.Audit.ID == trans.Audit.ID && l.ID == trans.Location.ID) == null)
                            {
                                // The Audit is set on the location before it is added, so the Find
                                // above can match it on later passes. This writes to the
                                // transaction's own Location object.
                                trans.Location.Audit = trans.Audit;
                                locs.Add(trans.Location);
                            }
                        }
                    }
                    return locs;
                }
            }

        }

        /// <summary>
        /// holds a processed list of transactions
        /// </summary>
        public class ProcessData
        {
            public TransactionList MoveTransactions { get; set; } //includes retires, book ins and book outs
            public SampleList RetireSamples { get; set; }
            public SampleList DisposeSamples { get; set; }
            public SampleList BookOutSamples { get; set; }
            public SampleList BookInSamples { get; set; }
            public TransactionList AuditTransactions { get; set; }
            public TransactionList Results { get; set; }
            
            /// <summary>
            /// All lists start empty, so a processing pass can add to any of them without null
            /// checks.
            /// </summary>
            public ProcessData()
            {
                this.MoveTransactions = new TransactionList();
                this.RetireSamples = new SampleList();
                this.DisposeSamples = new SampleList();
                this.BookOutSamples = new SampleList();
                this.BookInSamples = new SampleList();
                this.AuditTransactions = new TransactionList();
                this.Results = new TransactionList();
            }
        }

    }
}

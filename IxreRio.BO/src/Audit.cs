using System;

namespace IxreRio.BO
{
    /// <summary>
    /// Represents an audit of the samples held in a location and, optionally, its descendants
    /// </summary>
    public class Audit
    {
        public int ID { get; set; }
        public string Description { get; set; }
        public DateTime OpenedDateTime { get; set; }
        public DateTime? ClosedDateTime { get; set; }
        public AuditStatus Status { get; set; }
        public bool IncludeSubLocations { get; set; }
        /// <summary>
        /// Locks the audited samples while the audit is open
        /// </summary>
        public bool LockSamples { get; set; }
        /// <summary>
        /// Set when any result of the audit has an exception
        /// </summary>
        public bool HasExceptions { get; set; }
        public bool Importing { get; set; }

        public virtual Location RootLocation { get; set; }
        /// <summary>
        /// The audited locations, each with its AuditDetails
        /// </summary>
        public virtual LocationList Locations { get; set; }

        /// <summary>
        /// RootLocation and Locations start as empty objects, so they can be filled directly
        /// </summary>
        public Audit()
        {
            this.RootLocation = new Location();
            this.Locations = new LocationList();
        }
    }
}

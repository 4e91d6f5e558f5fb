using System;

namespace IxreRio.BO
{
    /// <summary>
    /// Represents a storage location (building, room, freezer, box...). FullPath holds the names
    /// from the root down, separated by " / ".
    /// </summary>
    public class Location
    {
        private const string PathSeparator = " / ";

        public int ID { get; set; }
        /// <summary>
        /// "L" plus the ID in eight digits, e.g. "L00000042"
        /// </summary>
        public string FormattedID { get; set; }
        public string Name { get; set; }
        public string ExternalRef { get; set; }
        public string FullPath { get; set; }
        public bool IsBase { get; set; }
        public int ParentID { get; set; }
        public LocationType Type { get; set; }
        public int BoxColumns { get; set; }
        public int BoxRows { get; set; }
        public BoxDimensionSequencing BoxColSequencing { get; set; }
        public BoxDimensionSequencing BoxRowSequencing { get; set; }
        /// <summary>
        /// Set for locations imported from the previous version, whose box axes are swapped
        /// </summary>
        public bool Migrated { get; set; }
        public bool Importing { get; set; }

        /// <summary>
        /// Samples in the location before the user's project filter is applied
        /// </summary>
        public int SampleCount { get; set; }
        /// <summary>
        /// Samples in the location that belong to the user's projects
        /// </summary>
        public int UserSampleCount { get; set; }

        /// <summary>
        /// Audit fields, only set when the location is part of an audit
        /// </summary>
        public Audit Audit { get; set; }
        public int AuditLocationID { get; set; }
        public bool AuditDone { get; set; }
        public AuditDetailList AuditDetails { get; set; }

        public virtual SampleList Samples { get; set; }
        /// <summary>
        /// Every cell of a box, only populated when a single box is loaded
        /// </summary>
        public virtual SubLocationList SubLocations { get; set; }
        /// <summary>
        /// The cells of a box that hold no sample
        /// </summary>
        public virtual SubLocationList AvailableSubLocations { get; set; }

        /// <summary>
        /// The path of the parent, i.e. FullPath without the last name
        /// </summary>
        public string ParentPath
        {
            get
            {
                int pos = this.FullPath == null ? -1 : this.FullPath.LastIndexOf(PathSeparator, StringComparison.Ordinal);
                return pos < 0 ? string.Empty : this.FullPath.Substring(0, pos);
            }
        }

        /// <summary>
        /// FullPath without the root name; a path with a single name is returned whole
        /// </summary>
        public string FullPathNoRoot
        {
            get
            {
                int pos = this.FullPath == null ? -1 : this.FullPath.IndexOf(PathSeparator, StringComparison.Ordinal);
                return pos < 0 ? this.FullPath : this.FullPath.Substring(pos + PathSeparator.Length);
            }
        }

        public bool HasSubLocations
        {
            get { return this.BoxColumns > 0 && this.BoxRows > 0; }
        }

        public int BoxLocationCount
        {
            get { return this.BoxColumns * this.BoxRows; }
        }

        /// <summary>
        /// The free cells when the box's cells are loaded; otherwise the cells less the samples
        /// counted in the location
        /// </summary>
        public int BoxEmptyCount
        {
            get { return this.SubLocations.Count > 0 ? this.AvailableSubLocations.Count : Math.Max(this.BoxLocationCount - this.SampleCount, 0); }
        }

        /// <summary>
        /// Empty constructor; the sample and cell lists start empty
        /// </summary>
        public Location()
        {
            this.Samples = new SampleList();
            this.SubLocations = new SubLocationList();
            this.AvailableSubLocations = new SubLocationList();
        }

        /// <summary>
        /// A location known by its ID and full path
        /// </summary>
        public Location(int id, string fullPath) : this()
        {
            this.ID = id;
            this.FullPath = fullPath;
        }

        /// <summary>
        /// A new location with a name and type
        /// </summary>
        public Location(int id, string name, LocationType type) : this()
        {
            this.ID = id;
            this.Name = name;
            this.Type = type;
        }
    }
}

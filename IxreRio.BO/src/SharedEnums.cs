namespace IxreRio.BO
{
    /// <summary>
    /// User19 and User20 name the same date columns that SampleField.IsDateField recognises.
    /// </summary>
    public enum AlertDateField
    {
        None,
        IntroDateTime,
        User19,
        User20,
    }

    public enum AlertEditMode
    {
        Add,
        Edit
    }

    public enum AlertIntervalType
    {
        None,
        Day,
        Month,
        Year
    }

    public enum AlertType
    {
        Project,
        Batch,
        Sample
    }

    public enum BoxDimensionSequencing
    {
        Alphabetic,
        Numeric
    }

    public enum BuiltInReportID
    {
        SampleHistory,
        BatchHistory,
        ProjectHistory,
        TechnicianHistory,
        SamplesBookedOut,
        RetiredSamples,
        DisposedSamples,
        SublocationStatus,
        ExportBatch,
        ExportProject,
    }

    /// <summary>
    /// The database type configured in the connection settings for backup purposes
    /// </summary>
    public enum DatabaseType
    {
        /// <summary>
        /// None is the zero value, so an unset database type reads as None.
        /// </summary>
        None,
        MSSQL,
        MySQL,
        Local,
        Access,
    }

    public enum FileLinkType
    {
        Sample,
        Batch
    }

    public enum LabelEditMode
    {
        Add,
        Edit,
        Duplicate,
    }

    public enum LabelType
    {
        Sample,
        Location
    }

    public enum LabelElementType
    {
        OneDBarcode,
        TwoDBarcode,
        Text
    }

    public enum ListExportType
    {
        Excel,
        CSV
    }

    /// <summary>
    /// The members count quarter turns. The underlying value 0 to 3 times 90 gives the degrees, so
    /// OneEighty is 2 times 90.
    /// </summary>
    public enum RotationDegrees
    {
        Zero,
        Ninety,
        OneEighty,
        TwoSeventy
    }

    /// <summary>
    /// Represents the reason for a sample being disposed or booked out from the system
    /// </summary>
    public enum ReasonType
    {
        Disposal,
        BookOut
    }

    /// <summary>
    /// Represents the types of message file that can be received from that can be shared via the Messages module
    /// </summary>
    public enum MessageDirection
    {
        /// <summary>
        /// messages files that have been received
        /// </summary>
        Received,
        /// <summary>
        /// message files that have been sent to the server and are awaiting processing
        /// </summary>
        Sent
    }

    /// <summary>
    /// Types of message that can be sent from Sample Inventory messages module
    /// </summary>
    public enum MessageSendMode
    {
        /// <summary>
        /// a new message
        /// </summary>
        New,
        /// <summary>
        /// a reply to the selected item
        /// </summary>
        Reply
    }

    /// <summary>
    /// Involved in the mobile module; marks the as yet unprocessed transactions according to their result after attempting moves, book ins etc
    /// </summary>
    public enum MobileTransactionException
    {
        /// <summary>
        /// NotTested is first, so the value 0 and the default both mean not yet tried. Transaction
        /// also sets it explicitly.
        /// </summary>
        NotTested,
        None,
        SampleNotFound,
        SampleLocked,
        SampleDisposed,
        SublocationOccupied,
        LocationNotFound,
        AuditLocationMismatch,
        AuditSampleMissing,
        NoAuditSamplesPreProcess,
        AuditSamplesMissing,
        NoAccess,
        Ignored
    }

    public enum MobileTransactionFilter
    {
        Unprocessed,
        Processed,
        Exceptions,
        All
    }

    /// <summary>
    /// Transaction.UniqueID writes these names via ToString, so renaming a member changes any id
    /// built from it.
    /// </summary>
    public enum MobileTransactionType
    {
        Move,
        BookIn,
        BookOut,
        Retire,
        Dispose,
        Audit
    }

    public enum LocationSelectorMode
    {
        MoveLocation,
        AddSampleLocation,
        EditSampleLocation,
        MoveSample,
        SplitSampleLocation,
        SearchLocation,
        ImportSamplesLocation,
        AuditLocation,
        MobileUploadLocation
    }
    /// <summary>
    /// List of tyoes of location (room, freezer)
    /// </summary>
    public enum LocationType
    {
        Dalritro,
        Building,
        Room,
        Freezer,
        Shelf,
        Rack,
        Drawer,
        Box,
        Disposed,
        MySamples,
        MyDisposalLocation,
        NotSelectedLocation
    }

    public enum ProjectEditMode
    {
        Add,
        Edit,
        Duplicate
    }

    /// <summary>
    /// Determines how a list of users should be filtered
    /// </summary>
    public enum UserListFilter
    {
        Current,
        Retired,
        All
    }

    /// <summary>
    /// Possible statuses for a sample with respect to locking and whether the current user or domain user has this sample locked
    /// </summary>
    public enum SampleLockStatus
    {
        /// <summary>
        /// not locked
        /// </summary>
        Unlocked,
        /// <summary>
        /// locked while the current user is editing the sample, not visible to other users for editing
        /// </summary>
        LockedEdit,
        /// <summary>
        /// locked while an audit is pending on the sample's location, not editable by any other user
        /// </summary>
        LockedAudit
    }

    /// <summary>
    /// Indicates whether a sample is booked in or out of the dalritro system
    /// </summary>
    public enum SampleBookingStatus
    {
        /// <summary>
        /// In is the zero value, so a sample whose status is never set counts as booked in.
        /// </summary>
        In,
        Out
    }

    public enum SampleEditAction
    {
        Edit,
        Split,
        Move,
        BookIn,
        BookOut,
        Retire,
        RetireBatch,
        Unretire,
        Dispose,
        DisposeBatch,
        Import,
        Export
    }

    /// <summary>
    /// Indicates whether a user is adding a new sample, editing an existing sample all fields or only the Notes field
    /// </summary>
    public enum SampleEditMode
    {
        Add,
        EditSingle,
        EditMultiple
    }

    /// <summary>
    /// Indicates the action being carried out on a sample so that it can be saved in its history
    /// </summary>
    public enum SampleHistoryAction
    {
        New,
        ImportNew,
        ImportUpdate,
        Edit,
        EditDuringSplit,
        Movement,
        Retired,
        RetiredAfterSplit,
        Unretired,
        Disposed,
        DisposedAfterSplit,
        BookOut,
        BookIn,
        BookInAuto,
        MovementMobile,
        RetiredMobile,
        DisposedMobile,
        BookOutMobile,
        BookInMobile,
        Parent,
        Child,
        LabelPrinted,
        AuditNoException,
        AuditLocationMismatch,
        AuditSampleMissing,
        LocationRenamed,
        LocationMoved
    }

    public enum SampleHistoryFilter
    {
        All,
        Edits,
        Movements,
        BookInOut,
        RetireDispose,
        Audits,
        LabelPrints
    }

    public enum SampleFieldNames
    {
        SampleNumber,
        Location,
        SubLocation,
        BatchNumber,
        SampleType,
        ExternalRef,
        Amount,
        AmountUnit,
        Reagent,
        IntroDate,
        BookingStatus,
        LastBookOut,
        LastBookIn,
        Project,
        Notes,
        Retired,
        Disposed
    }

    /// <summary>
    /// What sort of reading the bar code scanner will eventually be paired with 
    /// </summary>
    public enum ScanningMode
    {
        BookIn,
        BookOut,
        Move,
        Retire
    }

    /// <summary>
    /// Purpose for which a single combo item or free text item is being edited
    /// </summary>
    public enum SingleItemEditMode
    {
        DuplicateLocation,
        SampleType,
        AddUnitOfMeasurement,
        AddSampleType,
        DisposalReason,
        BookOutReason,
        NewUserName
    }

    public enum SplitSampleAction
    {
        Keep,
        Retire,
        Dispose
    }


    public enum AuditDetailStatus
    {
        NotAuditedNoSamples,
        NotAuditedSamples,
        NotScanned,
        Scanned
    }

    public enum AuditException
    {
        /// <summary>
        /// NotTested is first, so the default value means the audit check has not run yet.
        /// </summary>
        NotTested,
        None,
        SampleNotFound,
        LocationMismatch,
        Missing
    }

    public enum AuditStatus
    {
        Open,
        Closed
    }

}

namespace IxreRio.BO
{
    /// <summary>
    /// contains a summary of any bulk sample update, e.g. how many samples were iupdated, how many were locked
    /// </summary>
    public class SampleUpdateResult
    {
        public bool Success { get; set; }
        public int SuccessCount { get; set; }
        public int LockedEditCount { get; set; }
        public int AlreadyRetiredCount { get; set; }
        public int NotRetiredCount { get; set; }
        public int DisposedCount { get; set; }
        public int AlreadyDisposedCount { get; set; }
        public int RetiredBookedInCount { get; set; }
        public int DisposedBookedInCount { get; set; }
        public bool UserCancelled { get; set; }

        /// <summary>
        /// Success starts true and every count at zero. An update that touches no samples therefore
        /// reports success unless a caller clears it.
        /// </summary>
        public SampleUpdateResult()
        {
            this.Success = true;
        }

    }
}

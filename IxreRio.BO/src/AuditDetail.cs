using System;

namespace IxreRio.BO
{
    /// <summary>
    /// Represents the audit result for one sample in an audited location
    /// </summary>
    public class AuditDetail
    {
        public int ID { get; set; }
        /// <summary>
        /// ID of the auditlocations row the result belongs to
        /// </summary>
        public int AuditLocationID { get; set; }
        public Sample Sample { get; set; }
        /// <summary>
        /// Where the system holds the sample; null when none was recorded
        /// </summary>
        public Location SystemLocation { get; set; }
        public string SystemSublocation { get; set; }
        /// <summary>
        /// Where the sample was scanned; null when it was not scanned
        /// </summary>
        public Location ActualLocation { get; set; }
        public DateTime? ScannedDateTime { get; set; }
        public string ScannedUserName { get; set; }
        public AuditException Exception { get; set; }
        public AuditDetailStatus Status { get; set; }

        /// <summary>
        /// Sample starts as an empty object so its fields can be filled directly
        /// </summary>
        public AuditDetail()
        {
            this.Sample = new Sample();
        }
    }
}

namespace IxreRio.BO
{
    /// <summary>
    /// Represents a file linked to a sample or to a batch
    /// </summary>
    public class FileLink
    {
        public int ID { get; set; }
        /// <summary>
        /// Set for a sample link
        /// </summary>
        public int SampleID { get; set; }
        /// <summary>
        /// Set for a batch link
        /// </summary>
        public string BatchNumber { get; set; }
        public string FilePath { get; set; }
    }
}

namespace IxreRio.BO
{
    /// <summary>
    /// Represents the licence file of the installation and what it grants
    /// </summary>
    public class License
    {
        public string LicenseFilePath { get; set; }
        /// <summary>
        /// True once a licence file path has been recorded
        /// </summary>
        public bool LicenseSaved { get; set; }
        public bool LicenseFileExists { get; set; }
        /// <summary>
        /// True when the file exists but is not a valid licence file
        /// </summary>
        public bool InvalidFile { get; set; }
        public string LicenseKey { get; set; }
        public DatabaseType DatabaseType { get; set; }
        public string LicensedTo { get; set; }
        /// <summary>
        /// The number of licences granted, as written in the file
        /// </summary>
        public string Licenses { get; set; }
    }
}

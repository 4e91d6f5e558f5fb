using System;
using System.IO;

namespace IxreRio.BO
{
    /// <summary>
    /// Global settings. ConfigDA.SetGlobal fills the database and registry backed values; the
    /// folders and file paths are worked out here.
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// Text user fields per sample, the columns user01 to user15 (Sample.UserFieldText).
        /// </summary>
        public const int UserFieldsPerType = 15;

        /// <summary>
        /// Folder of the handheld program on the mobile device.
        /// </summary>
        private const string MobileDeviceFolder = "\\Program Files\\IxreRio.Mobile\\";
        private const string MobileDBFileName = "IxreRio.Mobile.sdf";
        private const string MobileTransactionFileName = "Transactions.txt";

        public static SystemUser CurrentUser { get; set; }

        public static bool AdvancedSecurity { get; set; }
        public static bool BookSampleInAfterCreate { get; set; }
        public static bool AllowEditWhenBookedIn { get; set; }
        public static bool AllowSplitWhenBookedIn { get; set; }
        public static bool BookChildInAfterSplit { get; set; }
        public static bool BookOriginalInAfterSplit { get; set; }
        public static bool AllowRetireAfterBookIn { get; set; }
        public static bool AllowDisposeAfterBookIn { get; set; }
        public static bool RequireBookOutReason { get; set; }
        public static bool RequireDisposalReason { get; set; }
        public static bool AlertsIncludeRetired { get; set; }
        public static bool AlertsIncludeDisposed { get; set; }
        public static bool AutoSendRuntimeErrorEmail { get; set; }
        /// <summary>
        /// Comma unless the settings say otherwise, as ConfigDA falls back to
        /// </summary>
        public static string CSVFieldSeparator { get; set; } = ",";
        public static bool AutoLogout { get; set; }
        /// <summary>
        /// Minutes of inactivity before the automatic logout
        /// </summary>
        public static int AutoLogoutInterval { get; set; }
        public static string DBVersion { get; set; }
        public static string DalritroAdminPassword { get; set; }
        public static int PWExpiryDays { get; set; }
        public static int LockOutAttempts { get; set; }
        public static bool LogSampleAudits { get; set; }

        public static string ReportPrinter { get; set; }
        public static string LabelPrinter { get; set; }
        public static int ListCountWarningLevel { get; set; }

        /// <summary>
        /// Select list of the sample grid columns, set by SampleFieldDA from the display fields
        /// </summary>
        public static string DisplayListSelectSQL { get; set; }

        /// <summary>
        /// True when the program runs on a dealer choice instead of a licence file; set at start-up
        /// </summary>
        public static bool IsDemo { get; set; }

        /// <summary>
        /// The database type of the licence in use; set at start-up
        /// </summary>
        public static DatabaseType DBType { get; set; }

        /// <summary>
        /// The program's own folder, ending with a separator
        /// </summary>
        private static string ProgramFolder
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// Folder of the built-in report layouts (rpt*.xml), ending with a separator
        /// </summary>
        public static string BuiltInReportsFolder
        {
            get { return ProgramFolder + "Reports" + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// Folder of the Translations.*.resources files
        /// </summary>
        public static string LanguageResourcesFolder
        {
            get { return ProgramFolder + "Languages"; }
        }

        /// <summary>
        /// The user's local application data folder for this program, ending with a separator.
        /// It is created when missing.
        /// </summary>
        public static string LocalAppDataFolder
        {
            get
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "IxreRio");
                Directory.CreateDirectory(folder);
                return folder + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// The empty mobile database installed with the program, copied to MobileDBBuildPath before
        /// it is filled
        /// </summary>
        public static string MobileDBInstallPath
        {
            get { return ProgramFolder + MobileDBFileName; }
        }

        /// <summary>
        /// Local copy of the mobile database that is filled and then uploaded
        /// </summary>
        public static string MobileDBBuildPath
        {
            get { return LocalAppDataFolder + MobileDBFileName; }
        }

        /// <summary>
        /// Where the mobile database goes on the device
        /// </summary>
        public static string MobileDBUploadPath
        {
            get { return MobileDeviceFolder + MobileDBFileName; }
        }

        /// <summary>
        /// Marker file present on the device while the handheld shows its transfer screen
        /// </summary>
        public static string MobileTransferScreenFilePath
        {
            get { return MobileDeviceFolder + "TransferScreen"; }
        }

        /// <summary>
        /// Marker file present on the device when it is ready for a transfer
        /// </summary>
        public static string MobileReadyToTransferFilePath
        {
            get { return MobileDeviceFolder + "ReadyToTransfer"; }
        }

        /// <summary>
        /// The transactions recorded on the device, one comma separated line each
        /// </summary>
        public static string MobileTransactionFilePath
        {
            get { return MobileDeviceFolder + MobileTransactionFileName; }
        }

        /// <summary>
        /// Local copy of the device's transaction file
        /// </summary>
        public static string MobileTransactionFileDownloadPath
        {
            get { return LocalAppDataFolder + MobileTransactionFileName; }
        }
    }
}

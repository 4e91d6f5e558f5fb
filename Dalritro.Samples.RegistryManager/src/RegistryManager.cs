using System;
using System.Linq;
using Microsoft.Win32;

namespace Dalritro.Samples.RegistryManager
{
    public enum RegistryValue
    {
        CurrentCulture, InstallDate, InstallPath, CurrentVersion, LicenseFilePath, LocalDBPath, LocalArchiveDBPath, DBServerName, DBServerDBName, DBServerArchiveDBName, DBServerUserName, DBPassword, DBServerWinAuth,
        ReportPrinter, LabelPrinter, LastLabel, LabelQty, SplitterDistance, ErrorLogFileFolder, Password, DefaultLabelPrinter, ListCountWarningLevel			
    }
    public static class RegistryManager
    {
        /// <summary>
        /// Value names are the enum member names. Renaming a RegistryValue member orphans the
        /// settings already stored under the old name.
        /// </summary>
        public const string ROOT_KEY = @"HKEY_CURRENT_USER\Software\Dalritro\Sample Inventory\v4";
        public const string ROOT_KEY_V3 = @"HKEY_CURRENT_USER\Software\Dalritro\SampleInventory";

        /// <summary>
        /// Enables getting registry values using an enum rather than a hard coded string.
        /// </summary>
        public static object GetValue(RegistryValue regValue, string defaultValue = "")
        {
            // Registry.GetValue returns null when the key exists but the value does not, and
            // returns defaultValue only when the value is missing. The ?? covers the null case, so
            // a missing key or value yields defaultValue as a string.
            return Registry.GetValue(ROOT_KEY, regValue.ToString(), defaultValue)?.ToString() ?? defaultValue;
        }
        /// <summary>
        /// Enables setting registry values using an enum rather than a hard coded string.
        /// </summary>
        /// <param name="regValue"></param>
        /// <param name="value"></param>
        /// <param name="dataType"> The type of data i.e. REG_SZ, REG_DWORD, etc. Good options are RegistryValueKind.String, RegistryValueKind.DWord </param>
        public static void SetValue(RegistryValue regValue, object value, RegistryValueKind dataType = RegistryValueKind.String)
        {
            // Registry.SetValue creates the ROOT_KEY path if it is absent. The value must match
            // dataType; for example, passing a string with DWord throws ArgumentException.
            Registry.SetValue(ROOT_KEY, regValue.ToString(), value, dataType);
        }
        public static string GetDefaultLabelPrinterName(int labelID)
        {
            // Each label gets its own value name, such as "DefaultLabelPrinter.7" for labelID 7.
            // Negative IDs give names like "DefaultLabelPrinter.-2".
            var valueName = RegistryValue.DefaultLabelPrinter.ToString() + "." + labelID.ToString();
            return Registry.GetValue(ROOT_KEY, valueName, string.Empty)?.ToString() ?? string.Empty;
        }
        public static void SetDefaultLabelPrinterName(int labelID,string printerName)
        {
            var valueName = RegistryValue.DefaultLabelPrinter.ToString() + "." + labelID.ToString();
            Registry.SetValue(ROOT_KEY, valueName,printerName, RegistryValueKind.String);
        }
        /// <summary>
        /// Enables getting registry values for version 3 of the application using an enum rather than a hard coded string.
        /// </summary>
        /// <param name="regValue"> The value that is desired from the V3 registry </param>
        /// <returns> Typical uses of this function are for copying registry information or installers that need to
        /// determine if an instance of the application exists - EG to determine server name </returns>
        public static object GetVersion3Value(RegistryValue regValue, string defaultValue = "")
        {
            // Reads only; nothing here writes to the v3 key.
            return Registry.GetValue(ROOT_KEY_V3, regValue.ToString(), defaultValue)?.ToString() ?? defaultValue;
        }
    }

}

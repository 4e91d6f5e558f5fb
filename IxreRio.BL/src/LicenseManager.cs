/*
 * Reads a license file into a License object by checking one condition after another: a path is
 * given, the name ends in dalritro.lic, the file exists, and the first line is the expected
 * header. It then reads four value lines in a fixed order. A failed check returns the partly
 * filled License, with flags showing how far it got; an exception is logged and yields null.
 * GetCurrent takes the path from a registry value, and GetDealer builds a license with no file.
 */
using System;
using System.IO;
using System.Data;

using Dalritro.Samples.RegistryManager;
using IxreRio.BO;
using IxreRio.DA;

namespace IxreRio.BL
{
	public class LicenseManager
	{

		#region Methods

		public static License GetLicense(string filePath)
		{
			License license = new License();
			try
			{
				license.LicenseFilePath = filePath;
				if (String.IsNullOrEmpty(filePath))
					return license;
				// LicenseSaved is set as soon as a non-empty path is known, before the name or the
				// file are checked.
				license.LicenseSaved = true;
				if (!filePath.ToLower().EndsWith("dalritro.lic"))
					return license;
				if (!File.Exists(filePath))
					return license;
				license.LicenseFileExists = true;
				
				StreamReader sr = new StreamReader(filePath);
				
				string line = sr.ReadLine();
				if (line != "[Dalritro License File]")
				{
					license.InvalidFile = true;
					sr.Close();
					return license;
				}
				
				line = sr.ReadLine();
				// Each value line starts with a label of fixed length that the Substring offset
				// skips. A missing line, or one shorter than the offset, throws, and the catch
				// turns that into null.
				license.LicenseKey = (line.Substring(6)).Trim();
				
				line = sr.ReadLine();
				// The match ignores case; any value not listed marks the file invalid and stops
				// reading.
				switch ((line.Substring(9)).Trim().ToUpper())
				{
					case "LOCAL":
						license.DatabaseType = DatabaseType.Local;
						break;
					case "ACCESS":
						license.DatabaseType = DatabaseType.Access;
						break;
					case "MSSQL":
						license.DatabaseType = DatabaseType.MSSQL;
						break;
					case "MYSQL":
						license.DatabaseType = DatabaseType.MySQL;
						break;
					default:
						license.InvalidFile = true;
						sr.Close();
						return license;
				}

				line = sr.ReadLine();
				license.LicensedTo = (line.Substring(13)).Trim();

                line = sr.ReadLine();
                license.Licenses = (line.Substring(11)).Trim();

                sr.Close();
				sr.Dispose();
				return license;
			}
			catch (Exception ex)
			{
				LogManager.WriteErrorLog(ex, "LicenseManager.GetLicense(filePath)");
				license = null;
				return license;
			}
		}

		public static License GetDealer(DatabaseType databaseType)
		{
            License license = new License();
            license.LicenseSaved = true;
            license.LicenseFileExists = true;
            license.DatabaseType = databaseType;

            return license;
		}

		public static License GetCurrent()
		{
			return GetLicense(
                RegistryManager.GetValue(RegistryValue.LicenseFilePath, "").ToString());
		}

		#endregion
	}
}

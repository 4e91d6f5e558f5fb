using System;
using System.IO;
using System.Windows.Forms;
using Dalritro.Samples.RegistryManager;
using Gnosis.Globalizer;
using Gnosis.Logging;
using IxreRio.BL;
using IxreRio.BO;

// The tests call the start-up decisions below.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("IxreRio.Tests")]

namespace IxreRio.UI
{
	/// <summary>
	/// Everything before the splash and login: licence, database engine, connection, database
	/// build and the global settings. StartApp returns false when the user cancels, and the
	/// program then ends.
	/// </summary>
	public static class Startup
	{
		internal enum Step
		{
			Connect,
			Build,
			Ready,
		}

		/// <summary>
		/// A licence file counts only when its path is saved, the file exists and it reads as valid.
		/// </summary>
		internal static bool LicenseValid(License license)
		{
			return license != null && license.LicenseSaved && license.LicenseFileExists && !license.InvalidFile;
		}

		/// <summary>
		/// What start-up must do next, from whether a connection is saved and how testing it went:
		/// ask for the connection again until the database can be opened, then build it if needed.
		/// </summary>
		internal static Step NextStep(bool connectionSaved, bool serverConnected, bool dbExists, bool dbConnected, bool dbBuilt)
		{
			if (!connectionSaved || !serverConnected || !dbExists || !dbConnected)
				return Step.Connect;
			return dbBuilt ? Step.Ready : Step.Build;
		}

		public static bool StartApp()
		{
			try
			{
				RuntimeErrorLog.LogFolder = RegistryManager.GetValue(RegistryValue.ErrorLogFileFolder, RuntimeErrorLog.LogFolder).ToString();
				Translator.LanguageFolder = Config.LanguageResourcesFolder;
				Directory.CreateDirectory(Config.LanguageResourcesFolder);

				License license = LicenseManager.GetCurrent();
				if (!LicenseValid(license))
				{
					// Without a valid licence file only the dealer (demo) version runs, on the engine
					// chosen here.
					using (frmDBSelectDealer dealer = new frmDBSelectDealer())
					{
						if (dealer.ShowDialog() != DialogResult.OK)
							return false;
						license = LicenseManager.GetDealer(dealer.DatabaseType);
					}
					Config.IsDemo = true;
				}

				DatabaseType type = license.DatabaseType;
				Config.DBType = type;
				DatabaseManager.SetProvider(type);
				bool saved = DatabaseManager.ConnectionSaved(type);
				while (true)
				{
					bool connected = false, exists = false, dbConnected = false, built = false;
					if (saved)
						DatabaseManager.TestConnection(out connected, out exists, out dbConnected, out built);

					Step step = NextStep(saved, connected, exists, dbConnected, built);
					if (step == Step.Ready)
						break;
					if (step == Step.Build)
					{
						using (frmBuildServerDB build = new frmBuildServerDB() { DatabaseType = type })
						{
							if (build.ShowDialog() != DialogResult.OK)
								return false;
						}
						continue;
					}

					if (saved)
						ShowConnectionFailure(connected, exists);
					if (!(type == DatabaseType.Local ? GetLocalConnection() : GetServerConnection(type)))
						return false;
					saved = true;
				}

				DatabaseManager.DoDatabaseUpdates(typeof(Startup).Assembly.GetName().Version);
				ConfigManager.SetGlobal();
				RuntimeErrorLog.AutoSendEmail = Config.AutoSendRuntimeErrorEmail;
				return true;
			}
			catch (Exception ex)
			{
				Messaging.ShowRuntimeError(ex, "Startup.StartApp()");
				return false;
			}
		}

		private static void ShowConnectionFailure(bool serverConnected, bool dbExists)
		{
			if (!serverConnected)
				Messaging.ShowExclamation("Could not connect to the database server. Please check the connection details.", "Database Validation", "SERVER_NOT_CONNECTED", "DB_VALIDATION");
			else if (!dbExists)
				Messaging.ShowExclamation("The database does not exist on the server. Please create it or enter the name of an existing database.", "Database Validation", "DB_NOT_FOUND", "DB_VALIDATION");
			else
				Messaging.ShowExclamation("Could not open the database. Please check the user name and password.", "Database Validation", "DB_NOT_CONNECTED", "DB_VALIDATION");
		}

		/// <summary>
		/// Asks for the server, database names and login, and saves them. False on Cancel.
		/// </summary>
		private static bool GetServerConnection(DatabaseType type)
		{
			using (frmDBConnectionServer frm = new frmDBConnectionServer())
			{
				if (type == DatabaseType.MySQL)
					frm.lblDatabaseType.Text = "MySQL";
				if (frm.ShowDialog() != DialogResult.OK)
					return false;
				return DatabaseManager.SaveConnectionInfo(serverName: frm.txtServer.Text.Trim(), dbName: frm.txtDBName.Text.Trim(),
					archiveDBName: frm.txtArchiveDBName.Text.Trim(), userName: frm.txtUser.Text.Trim(), password: frm.txtPassword.Text);
			}
		}

		/// <summary>
		/// Asks for an existing local database file, or a folder to copy the blank one installed with
		/// the program into, and saves the path. The archive file sits beside it. False on Cancel.
		/// </summary>
		private static bool GetLocalConnection()
		{
			string path;
			using (frmDBConnectionLocal frm = new frmDBConnectionLocal())
			{
				if (frm.ShowDialog() != DialogResult.OK)
					return false;
				if (frm.radExisting.Checked)
				{
					using (OpenFileDialog dlg = new OpenFileDialog() { Filter = "Local database (IxreRio.sdf)|IxreRio.sdf" })
					{
						if (dlg.ShowDialog() != DialogResult.OK)
							return false;
						path = dlg.FileName;
					}
				}
				else
				{
					using (FolderBrowserDialog dlg = new FolderBrowserDialog())
					{
						if (dlg.ShowDialog() != DialogResult.OK)
							return false;
						path = Path.Combine(dlg.SelectedPath, "IxreRio.sdf");
						File.Copy(Path.Combine(Application.StartupPath, "IxreRio.sdf"), path);
						File.Copy(Path.Combine(Application.StartupPath, "IxreRio-archive.sdf"), LocalArchivePath(path));
					}
				}
			}
			return DatabaseManager.SaveConnectionInfo(localDBPath: path, localArchiveDBPath: LocalArchivePath(path));
		}

		private static string LocalArchivePath(string localDBPath)
		{
			return Path.Combine(Path.GetDirectoryName(localDBPath), "IxreRio-archive.sdf");
		}
	}
}

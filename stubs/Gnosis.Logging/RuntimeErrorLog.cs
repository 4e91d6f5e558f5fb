// Stand-in for the Gnosis.Logging library: the runtime error log. Each Write appends the time,
// the caller's note and the full exception to RuntimeErrors.log in LogFolder (the program sets
// the folder; until then a folder under the user's local application data is used). Read gives
// the log back. E-mailing errors (AutoSendEmail) is only kept as a setting: no mail is sent.
using System;
using System.IO;
using System.Reflection;

namespace Gnosis.Logging
{
    public static class RuntimeErrorLog
    {
        public const string FileName = "RuntimeErrors.log";
        static readonly object sync = new object();

        public static string LogFolder { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Gnosis", "Logs",
            Assembly.GetEntryAssembly()?.GetName().Name ?? "Default");

        public static bool AutoSendEmail { get; set; }

        public static string LogFilePath => Path.Combine(LogFolder, FileName);

        /// <summary>Appends the error to the log. A log that cannot be written is left alone.</summary>
        public static void Write(Exception ex, string info)
        {
            string entry = string.Format("==== {0:yyyy-MM-dd HH:mm:ss} {1}{2}{3}{2}{2}",
                DateTime.Now, info, Environment.NewLine, ex);
            lock (sync)
            {
                try
                {
                    Directory.CreateDirectory(LogFolder);
                    File.AppendAllText(LogFilePath, entry);
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
        }

        /// <summary>The whole log, or an empty string when nothing has been logged.</summary>
        public static string Read()
        {
            lock (sync)
                return File.Exists(LogFilePath) ? File.ReadAllText(LogFilePath) : string.Empty;
        }
    }

    public static class LogManager
    {
        public static void WriteErrorLog(Exception ex, string info) => RuntimeErrorLog.Write(ex, info);
    }
}

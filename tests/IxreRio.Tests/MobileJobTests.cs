/*
 * Drives the handheld upload, the download and processing of handheld transactions, audits and
 * barcode scanning through the same manager calls their forms make, then checks the database and
 * the files left in the device folder. The constructor connects the shared test database, loads
 * the global configuration and points IXRERIO_DEVICE_FOLDER at a new empty temp folder. The RAPI
 * class reads that variable in its constructor, so the folder must be set before any device object
 * is built. Helpers create uniquely named locations, projects and samples so tests never collide
 * on names in the shared database.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxreRio.BL;
using IxreRio.BO;
using IxreRio.DA;
using IxreRio.UI;
using Xunit;
using static IxreRio.BO.Mobile;

namespace IxreRio.Tests
{
    /// <summary>
    /// The Mobile and Scanning jobs through the managers their forms call. The handheld is a
    /// folder (IXRERIO_DEVICE_FOLDER), as the RAPI stand-in reads it.
    /// </summary>
    [Collection("Database")]
    public class MobileJobTests
    {
        /// <summary>
        /// Shared by all instances and bumped for every new name, so locations and projects get
        /// distinct names such as MobLoc3 across every test in the class.
        /// </summary>
        private static int counter;
        /// <summary>
        /// A fresh folder for each test object, made unique by a GUID; xUnit builds a new instance
        /// for each test, so every test starts with an empty device.
        /// </summary>
        private readonly string device = Path.Combine(Path.GetTempPath(), "ixr-device-" + Guid.NewGuid().ToString("N"));

        public MobileJobTests(TestDb db)
        {
            db.Connect();
            ConfigManager.SetGlobal();
            Directory.CreateDirectory(device);
            // The variable is process-wide, so the folder set by the latest test is the one any
            // later device connection uses.
            Environment.SetEnvironmentVariable("IXRERIO_DEVICE_FOLDER", device);
        }

        /// <summary>
        /// Saves a freezer under the given parent (the root when none is given) and reads it back,
        /// so the returned object carries what the database stored; FullPath is the parent's path +
        /// " / " + name.
        /// </summary>
        private static Location NewLocation(Location parent = null, string name = null)
        {
            parent = parent ?? LocationManager.GetRootLocation();
            name = name ?? "MobLoc" + (++counter);
            Location loc = new Location(0, name, LocationType.Freezer) { FullPath = parent.FullPath + " / " + name, ParentID = parent.ID };
            // Save must return a positive value and set loc.ID, which the reload below relies on.
            Assert.True(LocationManager.Save(loc) > 0);
            return LocationManager.GetSingle(loc.ID);
        }

        /// <summary>
        /// Each sample gets its own new project; the sample is reloaded after Add so that its
        /// Number, which the tests compare, comes from the database.
        /// </summary>
        private static Sample NewSample(Location loc)
        {
            Project project = new Project() { Name = "MobProject" + (++counter) };
            Assert.True(ProjectManager.Save(project) > 0);
            Sample s = new Sample() { Type = "Blood", Project = ProjectManager.GetSingle(project.ID), Location = loc, ProjectID = project.ID, LocationID = loc.ID };
            Assert.Equal(1, SampleManager.Add(s, 1));
            return SampleManager.GetSingle(s.ID);
        }

        /// <summary>
        /// Reads a private instance field of a form by name; with a wrong name GetField returns
        /// null and the GetValue call then throws.
        /// </summary>
        private static object FormField(Form form, string name) =>
            form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        /// <summary>
        /// Turns backslashes into this platform's separator. Callers append the result straight to
        /// the device folder, so the remote path must start with a backslash: \Program
        /// Files\App\x.txt becomes &lt;device&gt;/Program Files/App/x.txt on Linux, the same file
        /// RAPI's own mapping reaches.
        /// </summary>
        private static string DevicePath(string remote) => remote.Replace('\\', Path.DirectorySeparatorChar);

        [Fact]
        public void UploadWritesTheChosenLocationsSamplesToTheDevice()
        {
            // The sibling's name begins with the chosen location's name.
            Location chosen = NewLocation(), other = NewLocation(null, chosen.Name + "X");
            Sample inside = NewSample(NewLocation(chosen)), outside = NewSample(other);
            // The chosen freezer plus its one child gives 2 locations; only the sample in the
            // child counts, because the sibling with the longer name is not a sub-location.
            MobileManager.GetUploadCounts(chosen, true, out int locationCount, out int sampleCount);
            Assert.Equal(2, locationCount);
            Assert.Equal(1, sampleCount);

            // frmMobileUpload: ticking "All locations" counts the whole tree.
            using (frmMobileUpload form = new frmMobileUpload() { SelectedLocation = chosen })
            {
                // The whole-tree counts are computed first so the label can be compared with them
                // once the box is ticked.
                MobileManager.GetUploadCounts(LocationManager.GetRootLocation(), true, out locationCount, out sampleCount);
                ((CheckBox)FormField(form, "chkAll")).Checked = true;
                Assert.Equal(sampleCount.ToString(), ((Label)FormField(form, "lblNoSamps")).Text);
            }

            // frmMobileUpload.BuildUpload and Upload
            File.Copy(Config.MobileDBInstallPath, Config.MobileDBBuildPath, true);
            // Before this, the build file is overwritten with the installed database, so each run
            // builds from a fresh copy; only the chosen location and its sub-locations are written
            // into it.
            UploadData data = new UploadData() { RootLocation = chosen, IncludeSubLocations = true };
            Assert.True(MobileManager.BuildUploadDb(Config.MobileDBBuildPath, data));
            MobileManager mm = new MobileManager();
            // True here because the constructor created the device folder.
            Assert.True(mm.DevicePresent());
            // Copying to the device needs a connection; true means the file now lies under the
            // device folder.
            Assert.True(mm.CopyFileToDevice(Config.MobileDBBuildPath, Config.MobileDBUploadPath, true));

            // The file is opened where the device copy landed, through the Compact provider, which
            // reads it as SQLite.
            string onDevice = device + DevicePath(Config.MobileDBUploadPath);
            var numbers = new List<string>();
            var paths = new List<string>();
            using (DbConnection conn = DBHelpers.GetSQLCompact35Connection(onDevice))
            using (DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, "SELECT samplenumber FROM samples"))
            {
                using (DbDataReader dr = cmd.ExecuteReader())
                    while (dr.Read()) numbers.Add(dr.GetString(0));
                // The first reader is disposed before the command is reused with new text.
                cmd.CommandText = "SELECT longlocation FROM locations";
                using (DbDataReader dr = cmd.ExecuteReader())
                    while (dr.Read()) paths.Add(dr.GetString(0));
            }
            // Exactly one number: the sample in the chosen tree, not the one in the sibling.
            Assert.Equal(new[] { inside.Number }, numbers);
            Assert.Contains(chosen.FullPath, paths);
            // Locations outside the chosen tree are left out of the device file.
            Assert.DoesNotContain(other.FullPath, paths);
        }

        [Fact]
        public void DownloadedTransactionsAreProcessedIntoSampleChanges()
        {
            Config.AllowRetireAfterBookIn = true;
            Location from = NewLocation(), to = NewLocation();
            Sample moved = NewSample(from), bookedOut = NewSample(from), retired = NewSample(from);
            // Only the book-out sample is booked in first, so its BookOut transaction acts on a
            // sample that is currently in.
            SampleManager.BookInOut(new SampleList { bookedOut }, SampleBookingStatus.In);
            // A fixed yyyy-MM-dd HH:mm:ss form, independent of the current culture, with today's
            // date, which the Processed and Exceptions queries below filter on.
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // id, time, type, sample id, sample number, location id, path, sub-location, audit id,
            // empty audit location, reason id, user
            string[] lines =
            {
                $"1,{now},{(int)MobileTransactionType.Move},{moved.ID},{moved.Number},{to.ID},{to.FullPath},,,,,ADMIN",
                $"2,{now},{(int)MobileTransactionType.BookOut},{bookedOut.ID},{bookedOut.Number},,,,,,,ADMIN",
                $"3,{now},{(int)MobileTransactionType.Retire},{retired.ID},{retired.Number},,,,,,,ADMIN",
                $"4,{now},{(int)MobileTransactionType.BookOut},0,NO-SUCH-SAMPLE,,,,,,,ADMIN",
            };
            // The transaction file is placed where the device path maps inside the device folder;
            // its directories are created because the folder starts empty.
            string onDevice = device + DevicePath(Config.MobileTransactionFilePath);
            Directory.CreateDirectory(Path.GetDirectoryName(onDevice));
            File.WriteAllLines(onDevice, lines);

            // frmOfflineMode: download, list, process
            MobileManager mm = new MobileManager();
            // The file must be found on the device and copied to the download path before
            // SaveNewTransactions can read it.
            Assert.True(mm.TransactionFileExists());
            Assert.True(mm.GetFileFromDevice(Config.MobileTransactionFilePath, Config.MobileTransactionFileDownloadPath, true));
            bool audits;
            // All four lines are stored as unprocessed, including the one whose sample does not
            // exist.
            Assert.NotNull(MobileManager.SaveNewTransactions(out audits));
            Assert.Equal(4, MobileManager.GetTransactionList(MobileTransactionFilter.Unprocessed).Count);

            bool exceptions;
            // The unknown sample sets exceptions, while the other three still take effect: the
            // move, the book-out and the retirement.
            Assert.True(MobileManager.ProcessBatchTransactions(out exceptions, out audits) > 0);
            Assert.True(exceptions);
            Assert.Equal(to.ID, SampleManager.GetSingle(moved.ID).LocationID);
            Assert.Equal(SampleBookingStatus.Out, SampleManager.GetSingle(bookedOut.ID).BookingStatus);
            Assert.True(SampleManager.GetSingle(retired.ID).Retired);

            // After the batch nothing stays unprocessed; the failed line counts as processed too
            // and is the single entry under Exceptions, marked SampleNotFound.
            Assert.Empty(MobileManager.GetTransactionList(MobileTransactionFilter.Unprocessed));
            Assert.Equal(4, MobileManager.GetTransactionList(MobileTransactionFilter.Processed, DateTime.Today, DateTime.Today).Count);
            TransactionList failed = MobileManager.GetTransactionList(MobileTransactionFilter.Exceptions, DateTime.Today, DateTime.Today);
            Assert.Equal("NO-SUCH-SAMPLE", Assert.Single(failed).Sample.Number);
            Assert.Equal(MobileTransactionException.SampleNotFound, failed[0].Exception);
        }

        [Fact]
        public void AuditLocksItsSamplesUntilClosed()
        {
            Location root = NewLocation();
            Sample sample = NewSample(NewLocation(root));
            string name = "MobAudit" + (++counter);
            Assert.False(AuditManager.NameExists(name));

            // frmAudit.cmdOK_Click
            Audit audit = new Audit() { Description = name, OpenedDateTime = DateTime.Now, Status = AuditStatus.Open, IncludeSubLocations = true, LockSamples = true, RootLocation = root };
            // Only the root is added; with IncludeSubLocations the saved audit holds 2 locations,
            // the root and the child made for the sample.
            audit.Locations.Add(root);
            Assert.True(AuditManager.Save(audit) > 0);
            Assert.True(AuditManager.NameExists(name));
            Audit saved = AuditManager.GetSingle(audit.ID);
            Assert.Equal(2, saved.Locations.Count);
            Assert.Contains(saved.Locations.SelectMany(l => l.AuditDetails), d => d.Sample.ID == sample.ID);
            // With LockSamples set, samples in the audited locations are locked while the audit is
            // open.
            Assert.Equal(SampleLockStatus.LockedAudit, SampleManager.GetSingle(sample.ID).LockStatus);

            // frmAudits.tsbClose_Click
            Assert.Contains(AuditManager.GetList(AuditStatus.Open), a => a.ID == audit.ID);
            // Closing stamps ClosedDateTime, lists the audit as closed and unlocks its samples.
            Assert.True(AuditManager.Close(saved) > 0);
            Assert.Contains(AuditManager.GetList(AuditStatus.Closed), a => a.ID == audit.ID && a.ClosedDateTime != null);
            Assert.Equal(SampleLockStatus.Unlocked, SampleManager.GetSingle(sample.ID).LockStatus);

            // A later audit is given back its own new ID.
            Audit next = new Audit() { Description = name + "B", OpenedDateTime = DateTime.Now, Status = AuditStatus.Open, RootLocation = root };
            next.Locations.Add(root);
            // Save returns the new ID and also writes it to the object, so the two must match.
            int nextID = AuditManager.Save(next);
            Assert.Equal(next.ID, nextID);
        }

        [Fact]
        public void ScanningBooksOutKnownSamplesAndReportsTheUnknownOne()
        {
            Location loc = NewLocation();
            Sample a = NewSample(loc), b = NewSample(loc);
            // Both samples are booked in first so the scans can book them out.
            SampleManager.BookInOut(new SampleList { a, b }, SampleBookingStatus.In);

            // frmScanning.ProcessScan for each scan, then Save in BookOut mode
            SampleList scanned = new SampleList();
            var unknown = new List<string>();
            foreach (string scan in new[] { a.Number, "NO-SUCH-SAMPLE", b.Number })
            {
                // Lookup by sample number gives null for an unknown scan, which is collected
                // instead of stopping the batch.
                Sample s = SampleManager.GetSingle(scan);
                if (s == null) unknown.Add(scan); else scanned.Add(s);
            }
            Assert.Equal(new[] { "NO-SUCH-SAMPLE" }, unknown);
            // Only the two known samples are booked out, with a reason; the return value counts
            // them.
            Assert.Equal(2, SampleManager.BookInOut(scanned, SampleBookingStatus.Out, new Reason() { Text = "Analysis" }));
            Assert.Equal(SampleBookingStatus.Out, SampleManager.GetSingle(a.ID).BookingStatus);
            Assert.Equal(SampleBookingStatus.Out, SampleManager.GetSingle(b.ID).BookingStatus);
        }
    }
}

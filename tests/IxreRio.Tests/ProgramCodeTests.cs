/*
 * Checks program behaviour that rests on outside libraries: message texts and their translation
 * fallback, natural name order in the location tree, the order of free box cells, error logging,
 * and the samples grid on the main window. Main-window tests go through WithMain, which calls
 * frmMain.Initialize by reflection without showing the form, runs the check and fails the test if
 * any modal form opened meanwhile. Private members are reached by reflection through Call and
 * Field. Global settings a test changes (translation culture and folder, log folder, database
 * connection) are put back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Gnosis.Globalizer;
using IxreRio.BL;
using IxreRio.BO;
using IxreRio.UI;
using Xunit;

namespace IxreRio.Tests
{
    /// <summary>
    /// What the program's own code needs from the outside libraries' stand-ins: translations with
    /// their fallback, natural and two-key ordering, the error log and the samples grid.
    /// </summary>
    [Collection("Database")]
    public class ProgramCodeTests
    {
        /// <summary>
        /// Shared counter keeping generated names unique across tests, e.g. PcLoc4 and PcProject5.
        /// </summary>
        private static int counter;
        /// <summary>
        /// Kept so a test can reconnect after switching to another connection.
        /// </summary>
        private readonly TestDb db;

        public ProgramCodeTests(TestDb db)
        {
            this.db = db;
            db.Connect();
            ConfigManager.SetGlobal();
        }

        /// <summary>
        /// A null cols makes a freezer; a value makes a 3 x 3 box whose columns follow that
        /// sequencing and whose rows are lettered.
        /// </summary>
        private static Location NewLocation(string name = null, Location parent = null, BoxDimensionSequencing? cols = null)
        {
            parent = parent ?? LocationManager.GetRootLocation();
            name = name ?? "PcLoc" + (++counter);
            // A box is 3 x 3 with lettered rows.
            Location loc = new Location(0, name, cols == null ? LocationType.Freezer : LocationType.Box) { FullPath = parent.FullPath + " / " + name, ParentID = parent.ID };
            if (cols != null)
            {
                loc.BoxColumns = loc.BoxRows = 3;
                loc.BoxColSequencing = cols.Value;
                loc.BoxRowSequencing = BoxDimensionSequencing.Alphabetic;
            }
            Assert.True(LocationManager.Save(loc) > 0);
            return LocationManager.GetSingle(loc.ID);
        }

        /// <summary>
        /// Returns the object as built, not reloaded, so callers rely on Add having set its ID; xy
        /// places the sample in a box cell, e.g. "2:B".
        /// </summary>
        private static Sample NewSample(Location loc, string xy = null)
        {
            Project project = new Project() { Name = "PcProject" + (++counter) };
            Assert.True(ProjectManager.Save(project) > 0);
            Sample s = new Sample() { Type = "Blood", Project = ProjectManager.GetSingle(project.ID), Location = loc, ProjectID = project.ID, LocationID = loc.ID, SubLocationXY = xy };
            Assert.Equal(1, SampleManager.Add(s, 1));
            return s;
        }

        /// <summary>
        /// Runs act on the main window as it stands after a login (frmMain.Initialize), not shown.
        /// A message box it raises (e.g. Messaging.ShowRuntimeError) is closed and fails the test.
        /// </summary>
        private static void WithMain(Action<frmMain> act)
        {
            // Titles of every modal form the timer had to close.
            List<string> dialogs = new List<string>();
            // A WinForms timer ticks on the UI thread, also inside the message loop a modal dialog
            // runs, so once a second it can close a dialog that would otherwise block the test.
            using (Timer timer = new Timer() { Interval = 1000 })
            using (frmMain main = new frmMain())
            {
                timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { dialogs.Add(f.Text); f.Close(); } };
                timer.Start();
                Directory.CreateDirectory(Config.LanguageResourcesFolder);  // as Startup.StartApp does
                // Initialize runs as it does after a login; the form is never shown.
                Call(main, "Initialize");
                act(main);
            }
            // Checked after disposal, so a dialog raised at any point, including during
            // Initialize, fails the test.
            Assert.Empty(dialogs);
        }

        /// <summary>
        /// Invokes a private parameterless method; an exception thrown inside it arrives wrapped in
        /// a TargetInvocationException.
        /// </summary>
        private static object Call(frmMain main, string method) =>
            typeof(frmMain).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null);

        private static T Field<T>(frmMain main, string name) =>
            (T)typeof(frmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);

        [Fact]
        public void MessageTextFallsBackToTheGivenTextWithItsArguments()
        {
            // Two samples can be retired and one is held by an edit lock; with no translation
            // loaded the given English texts are used with their counts filled in and joined by
            // \n\r pairs.
            SampleUpdateResult result = new SampleUpdateResult() { Success = false, SuccessCount = 2, LockedEditCount = 1 };
            Assert.Equal("2 samples will be retired.\n\r\n\rThese samples cannot be retired:\n\r1 sample is locked by another user.\n\r" +
                "\n\r\n\rAre you sure you want to retire the selected samples?", Common.GetUpdateResultMessage(result, "Retire"));
        }

        [Fact]
        public void ATranslationFileInTheLanguageFolderIsListedAndUsed()
        {
            string folder = Config.LanguageResourcesFolder, file = Path.Combine(folder, "Translations.de-DE.resources");
            // The folder is removed afterwards only if this test created it.
            bool created = !Directory.Exists(folder);
            string oldCulture = Translator.CurrentCulture, oldFolder = Translator.LanguageFolder;
            try
            {
                // As Startup.StartApp does.
                Directory.CreateDirectory(folder);
                Translator.LanguageFolder = Config.LanguageResourcesFolder;
                // Disposing the writer writes the .resources file, which translates only one key.
                using (ResourceWriter writer = new ResourceWriter(file))
                    writer.AddResource("RETIRED_SUCCESSFULLY_MULTI", "{0} Proben werden ausgemustert.");
                // The culture is found from the file name Translations.de-DE.resources.
                Assert.Contains(Common.GetInstalledCultures(), c => c.Name == "de-DE");

                Translator.CurrentCulture = "de-DE";
                // The translated key gives the German first sentence with 3 filled in, while the
                // untranslated question falls back to English, so the fallback works key by key.
                Assert.Equal("3 Proben werden ausgemustert.\n\r\n\rAre you sure you want to retire the selected samples?",
                    Common.GetUpdateResultMessage(new SampleUpdateResult() { SuccessCount = 3 }, "Retire"));
            }
            finally
            {
                Translator.CurrentCulture = oldCulture;
                Translator.LanguageFolder = oldFolder;
                File.Delete(file);
                if (created) Directory.Delete(folder);
            }
        }

        [Fact]
        public void LocationTreeListsNumberedNamesInNumberOrder()
        {
            Location parent = NewLocation();
            // Saved in an order that is neither alphabetical nor numeric, with mixed case.
            foreach (string name in new[] { "Rack 10", "Rack 9", "rack 1" })
                NewLocation(name, parent);
            WithMain(main =>
            {
                // Tree nodes are keyed by the location ID as text; searching all levels must find
                // exactly one.
                TreeNode node = Field<TreeView>(main, "treLocations").Nodes.Find(parent.ID.ToString(), true).Single();
                // Numbers inside names compare as numbers and case is ignored: 1, 9, 10, where
                // plain text order would put Rack 10 before Rack 9.
                Assert.Equal(new[] { "rack 1", "Rack 9", "Rack 10" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text));
            });
        }

        [Fact]
        public void ASamplesOwnCellIsSortedBackAmongTheFreeCells()
        {
            // Numbered columns: row by row (YCoordinate, XCoordinate).
            Sample sample = NewSample(NewLocation(cols: BoxDimensionSequencing.Numeric), "2:B");
            // X is the numbered column and Y the lettered row, so cells run through row A from 1
            // to 3, then B, then C; the sample's own cell 2:B, added back by addCurrentSubLoc,
            // sits in its place among the free cells.
            Assert.Equal(new[] { "1:A", "2:A", "3:A", "1:B", "2:B", "3:B", "1:C", "2:C", "3:C" },
                SampleManager.GetSingle(sample.ID, addCurrentSubLoc: true).Location.AvailableSubLocations.Select(s => s.XY));
            // Both axes lettered: in the order of the labels (SortAlphaNumeric on XY).
            sample = NewSample(NewLocation(cols: BoxDimensionSequencing.Alphabetic), "B:B");
            // With letters on both axes the cells follow their labels' text order, so B:B again
            // sits in its sorted place.
            Assert.Equal(new[] { "A:A", "A:B", "A:C", "B:A", "B:B", "B:C", "C:A", "C:B", "C:C" },
                SampleManager.GetSingle(sample.ID, addCurrentSubLoc: true).Location.AvailableSubLocations.Select(s => s.XY));
        }

        [Fact]
        public void ErrorsAreWrittenToTheLogInTheErrorLogFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ixr-log-" + Guid.NewGuid().ToString("N")), oldFolder = Gnosis.Logging.RuntimeErrorLog.LogFolder;
            // Startup.StartApp takes the folder from the ErrorLogFileFolder setting.
            Gnosis.Logging.RuntimeErrorLog.LogFolder = folder;
            try
            {
                // Written straight through LogManager; the entry must hold the caller's note and
                // the exception text.
                LogManager.WriteErrorLog(new InvalidOperationException("Row colour failed"), "frmMain.ColourRows()");
                // A wrong password makes the next data call fail; GetSingle returns null instead
                // of throwing, and the failure from DBHelpers.GetConnection lands in the same log.
                TestDb.Connect(db.Name, db.Archive, password: "wrong");
                Assert.Null(LocationManager.GetSingle(1));
                // Every file in the temp folder is read, so the check does not depend on the log
                // file's name.
                string log = string.Concat(Directory.GetFiles(folder).Select(File.ReadAllText));
                Assert.Contains("frmMain.ColourRows()", log);
                Assert.Contains("InvalidOperationException: Row colour failed", log);
                Assert.Contains("DBHelpers.GetConnection", log);
                Assert.Contains("Access denied", log);
            }
            finally
            {
                // Reconnect first so later tests use the working database again.
                db.Connect();
                Gnosis.Logging.RuntimeErrorLog.LogFolder = oldFolder;
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SamplesGridListsTheChosenLocationAndGivesBackTheSelectedIDs()
        {
            Location loc = NewLocation();
            List<int> ids = Enumerable.Range(0, 3).Select(i => NewSample(loc).ID).ToList();
            // All three booked out, the first also locked.
            SampleManager.BookInOut(SampleManager.GetList(ids), SampleBookingStatus.In);
            SampleManager.BookInOut(SampleManager.GetList(ids), SampleBookingStatus.Out);
            SampleManager.SetLockStatus(SampleManager.GetSingle(ids[0]), SampleLockStatus.LockedEdit);
            WithMain(main =>
            {
                // The user picks the location in the tree: frmMain fills the grid for it.
                TreeView tree = Field<TreeView>(main, "treLocations");
                tree.SelectedNode = tree.Nodes.Find(loc.ID.ToString(), true).Single();
                C1FlexGrid grid = Field<C1FlexGrid>(main, "grdSamples");
                // One fixed header row plus the three samples, so sample rows start at index 1.
                Assert.Equal(4, grid.Rows.Count);
                // The locked first sample is drawn in red; the second, booked out but unlocked,
                // keeps another fore colour and gets a bisque background.
                Assert.Equal(Color.Red, grid.Rows[1].Style.ForeColor);
                Assert.NotEqual(Color.Red, grid.Rows[2].Style.ForeColor);
                Assert.Equal(Color.Bisque, grid.Rows[2].Style.BackColor);
                grid.Rows[1].Selected = true;
                grid.Rows[3].Selected = true;
                // Only selected rows give IDs, in row order: rows 1 and 3 are the first and third
                // samples.
                Assert.Equal(new[] { ids[0], ids[2] }, (List<int>)Call(main, "GetSelectedSampleIDs"));
                grid.Rows[2].Selected = true;
                // With all three selected the list equals the creation order, because the grid
                // lists the samples in that order.
                Assert.Equal(ids, (List<int>)Call(main, "GetSelectedSampleIDs"));
            });
        }
    }
}

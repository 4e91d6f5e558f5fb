/*
 * Exercises the sample jobs against the fixture's database, mostly through the manager classes
 * and, for the main window and the split form, by calling their private members through
 * reflection. The constructor gives each test its own project, with its user fields and import
 * names set, and its own empty 3×2 box. Add, NewLocation and Unique build the data, and their
 * unique names keep tests that share one database from seeing each other's rows. Config and
 * Translator are static, so the constructor resets the user and booking flags for every test, and
 * the tests that switch user or culture put them back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Gnosis.Globalizer;
using IxreRio.UI;
using IxreRio.BL;
using IxreRio.BO;
using Xunit;

namespace IxreRio.Tests
{
    /// <summary>
    /// The sample jobs of the main window, through the managers their forms call (frmSample,
    /// frmSplitSample, the box grid, frmReasonSelect, frmSampleHistory, frmImportSamples, the search
    /// panel with frmSearches, and the alert view), with two or more samples each.
    /// </summary>
    [Collection("Database")]
    public class SampleJobTests
    {
        /// <summary>
        /// Static, so it keeps counting across every test instance in the run; Unique adds a GUID
        /// fragment as well, so a name never repeats even if the counter is reset.
        /// </summary>
        private static int counter;
        /// <summary>
        /// A fresh project for each test, because xUnit builds a new instance per test; it is
        /// reloaded after the field setup so it carries the saved fields.
        /// </summary>
        private readonly Project project;
        /// <summary>
        /// The constructor's snapshot of the box, taken while it is still empty. Add reloads it
        /// before use, but tests read its AvailableSubLocations as the cells of the empty box.
        /// </summary>
        private readonly Location box;

        public SampleJobTests(TestDb db)
        {
            // Must run before any manager call, since the managers connect through the saved
            // connection that this sets.
            db.Connect();
            ConfigManager.SetGlobal();
            Config.CurrentUser = SecurityManager.Login("ADMIN", "SOKMJ");
            // Added samples start booked In; test 93 asserts this, and the history test counts the
            // resulting "Book In" entry.
            Config.BookSampleInAfterCreate = true;
            Config.AllowRetireAfterBookIn = true;

            // A project with the user fields frmUserFields sets up (Donor mandatory, Site, Collected)
            // and an import profile, as an administrator configures them.
            project = new Project() { Name = Unique("SmpProject") };
            // Save must return a positive value, and it sets project.ID, which the field list
            // below is read by.
            Assert.True(ProjectManager.Save(project) > 0);
            SampleFieldList fields = SampleFieldManager.GetList(project.ID);
            // The keys are SQL column names and the values are the import header and display
            // names. user01 is UserFieldText[0] (Donor), user11 is UserFieldText[10] (Site), and
            // user19 is the date field the alert test reads through AlertDateField.User19.
            var setup = new Dictionary<string, string>() { { "samplenumber", "Number" }, { "sampletype", "Type" }, { "batchnumber", "Batch" }, { "user01", "Donor" }, { "user11", "Site" }, { "user19", "Collected" } };
            foreach (SampleField f in fields.Where(f => setup.ContainsKey(f.SQLColumnName)))
            {
                // Every mapped field gets its import name, including the three standard columns,
                // so the header that WriteCsv writes matches the profile.
                f.ImportFieldName = setup[f.SQLColumnName];
                // Only user fields take the in-use flag, display name and mandatory flag; the
                // standard columns keep their own.
                if (f.IsUserField)
                {
                    f.UserFieldInUse = true;
                    f.DisplayName = setup[f.SQLColumnName];
                    // Only Donor is mandatory. Add fills it with "D1" by default, and the import
                    // test expects a file without a Donor column to be refused.
                    f.UserFieldMandatory = (f.SQLColumnName == "user01");
                }
            }
            Assert.True(SampleFieldManager.Save(fields) > 0);
            project = ProjectManager.GetSingle(project.ID);
            // Three columns and two rows give six cells. Columns are numbered and rows lettered,
            // which is why the drop test writes cells as "3:B".
            box = NewLocation(LocationType.Box, 3, 2);
        }

        /// <summary>
        /// For example, the fourth call with "SmpLoc" gives "SmpLoc4" followed by six hex digits.
        /// </summary>
        private static string Unique(string prefix) => prefix + (++counter) + Guid.NewGuid().ToString("N").Substring(0, 6);

        /// <summary>
        /// The defaults make a freezer with no cells. The new location hangs directly under the
        /// root, with its FullPath built by joining names with " / ", the same form the movement
        /// history is checked against.
        /// </summary>
        private static Location NewLocation(LocationType type = LocationType.Freezer, int cols = 0, int rows = 0)
        {
            Location root = LocationManager.GetRootLocation();
            string name = Unique("SmpLoc");
            Location loc = new Location(0, name, type) { FullPath = root.FullPath + " / " + name, ParentID = root.ID, BoxColumns = cols, BoxRows = rows, BoxColSequencing = BoxDimensionSequencing.Numeric, BoxRowSequencing = BoxDimensionSequencing.Alphabetic };
            Assert.True(LocationManager.Save(loc) > 0);
            // Reloaded so the caller gets the stored location rather than the unsaved object.
            return LocationManager.GetSingle(loc.ID);
        }

        /// <summary>frmSample in Add mode: the entered values on a new Sample, saved with a quantity.</summary>
        private List<Sample> Add(int quantity, Location loc = null, string batch = null, string donor = "D1", string startCell = null)
        {
            // Reloaded because the caller's copy, most often the box field, may not show cells
            // filled since it was fetched.
            loc = LocationManager.GetSingle((loc ?? box).ID);
            Sample s = new Sample() { Type = "Serum", BatchNumber = batch, Project = project, ProjectID = project.ID, Location = loc, LocationID = loc.ID };
            // Without startCell the first free cell is used. A freezer has no cells, so
            // FirstOrDefault gives null and the sample is saved without a cell.
            s.SubLocationXY = startCell ?? loc.AvailableSubLocations.FirstOrDefault()?.XY;
            s.UserFieldText[0] = donor;
            // One template makes quantity samples, and the manager must report that it created
            // exactly that many.
            Assert.Equal(quantity, SampleManager.Add(s, quantity));
            // Takes the newest quantity samples at the location by ID and returns them in
            // ascending order. This relies on the new samples having the highest IDs there, which
            // holds because tests run one at a time.
            return SampleManager.GetSamplesByLocation(loc).Cast<Sample>().OrderByDescending(x => x.ID).Take(quantity).OrderBy(x => x.ID).ToList();
        }

        private static List<int> IDs(IEnumerable<Sample> samples) => samples.Select(s => s.ID).ToList();

        /// <summary>
        /// A table without an ID column gives an empty list. Deleted rows are skipped because a
        /// deleted DataRow's values cannot be read. The result is sorted so it can be compared with
        /// the ascending lists from Add.
        /// </summary>
        private static List<int> GridIDs(DataTable dt) => dt.Columns.Contains("ID")
            ? dt.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).Select(r => Convert.ToInt32(r["ID"])).OrderBy(i => i).ToList()
            : new List<int>();

        /// <summary>
        /// Starting at cell 1 with two samples fills cells 1 and 2 of the empty box, leaving cell 0
        /// free.
        /// </summary>
        [Fact]
        public void AddedSamplesTakeFreeCellsFromTheChosenOneAndKeepTheUserFields()
        {
            List<Sample> added = Add(2, startCell: box.AvailableSubLocations[1].XY);
            Assert.Equal(new[] { box.AvailableSubLocations[1].XY, box.AvailableSubLocations[2].XY }, added.Select(s => s.SubLocationXY));
            Assert.All(added, s => Assert.Equal(SampleBookingStatus.In, s.BookingStatus));
            // The creation entry lists the entered user fields under their display names, so
            // "Donor: D1" shows the field setup was applied.
            Assert.All(added, s => Assert.Contains(SampleManager.GetHistory(s.ID), h => h.ActionType == "New sample" && h.ActionDetails.Contains("Donor: D1")));
        }

        [Fact]
        public void EditLocksTheSamplesAndSavesWhatChanged()
        {
            // A freezer, so that the edits do not touch the box's cells.
            List<Sample> added = Add(2, NewLocation());
            // frmSample (Multi mode) loads and locks; a second reader sees the lock and refuses.
            SampleList editing = SampleManager.GetDetailedList(IDs(added), true);
            // The loading call takes the locks, so the loader itself is not shown as locked out;
            // the next read with locking, two lines down, sees them as held by another user.
            Assert.All(editing.Cast<Sample>(), s => Assert.False(s.LockedOtherUser));
            // A sample that is gone meanwhile (another user deleted it) is left out.
            Assert.Equal(2, SampleManager.GetDetailedList(IDs(added).Concat(new[] { int.MaxValue }).ToList()).Count);
            Assert.All(SampleManager.GetDetailedList(IDs(added), true).Cast<Sample>(), s => Assert.True(s.LockedOtherUser));
            foreach (Sample s in editing)
            {
                // The copy is taken before the changes because Update compares old and new to
                // write the change text checked below.
                Sample old = new Sample(s);
                s.BatchNumber = "EDITED";
                // Index 10 is user11, shown as "Site".
                s.UserFieldText[10] = "South";
                Assert.Equal(1, SampleManager.Update(s, old));
            }
            foreach (Sample s in SampleManager.GetList(IDs(added)))
            {
                // After Update the samples must be unlocked, so saving releases the locks taken
                // when they were loaded.
                Assert.Equal(SampleLockStatus.Unlocked, s.LockStatus);
                Assert.Equal("South", s.UserFieldText[10]);
                Assert.Contains(SampleManager.GetHistory(s.ID, SampleHistoryFilter.Edits), h => h.ActionDetails.Contains("Batch number changed from (Empty) to EDITED") && h.ActionDetails.Contains("Site changed from (Empty) to South"));
            }
        }

        [Fact]
        public void SplitIntoABoxFillsCellsFromTheChosenOneAndDisposesTheOriginal()
        {
            // The original goes to a freezer, so every cell of the box stays free for the
            // children.
            Sample original = Add(1, NewLocation()).Single();
            Location target = LocationManager.GetSingle(box.ID);
            // The child is the template: its location and start cell decide where the copies go,
            // and here the start is cell 1.
            Sample child = new Sample() { Type = "Serum", Project = project, Location = target, SubLocationXY = target.AvailableSubLocations[1].XY };
            child.UserFieldText[0] = "D1";
            // Split makes two children from the template and, with Dispose, removes the original
            // with the given reason.
            Assert.True(SampleManager.Split(original, child, 2, SplitSampleAction.Dispose, null, null, new Reason() { Text = "Used up" }) > 0);

            // Children point to the original through ParentID holding its Number, not its ID.
            List<Sample> children = SampleManager.GetSamplesByLocation(target).Cast<Sample>().Where(s => s.ParentID == original.Number).ToList();
            Assert.Equal(new[] { target.AvailableSubLocations[1].XY, target.AvailableSubLocations[2].XY }, children.Select(s => s.SubLocationXY).OrderBy(x => x));
            Sample disposed = SampleManager.GetSingle(original.ID);
            Assert.True(disposed.Disposed);
            // A disposed sample is moved to the special disposed location.
            Assert.Equal(LocationManager.GetDisposedLocation().ID, disposed.LocationID);
            // The original gets one "Parent" entry per child, so two here.
            Assert.Equal(2, SampleManager.GetHistory(original.ID).Count(h => h.ActionType == "Parent"));
            Assert.Contains(SampleManager.GetHistory(original.ID, SampleHistoryFilter.RetireDispose), h => h.ActionDetails.Contains("Reason: Used up"));
        }

        [Fact]
        public void SplitBooksABookedOutOriginalBackInUnderItsOwnHistory()
        {
            // Static settings, set here only for this test: book the original back in, but not the
            // child.
            Config.BookOriginalInAfterSplit = true;
            Config.BookChildInAfterSplit = false;
            Location loc = NewLocation();
            Sample original = Add(1, loc).Single();
            // The original is booked out first, so the automatic book-in after the split has
            // something to change.
            Assert.Equal(1, SampleManager.BookInOut(SampleManager.GetList(IDs(new[] { original })), SampleBookingStatus.Out));
            Sample child = new Sample() { Type = "Serum", Project = project, Location = loc };
            child.UserFieldText[0] = "D1";
            // Keep leaves the original in place. Its own amount and unit are passed, and no reason
            // is given.
            Assert.True(SampleManager.Split(original, child, 1, SplitSampleAction.Keep, original.Amount, original.AmountUnit, null) > 0);

            Assert.Equal(SampleBookingStatus.In, SampleManager.GetSingle(original.ID).BookingStatus);
            Assert.Contains(SampleManager.GetHistory(original.ID), h => h.ActionDetails == "Sample automatically booked IN");
            Sample made = SampleManager.GetSamplesByLocation(loc).Cast<Sample>().Single(s => s.ParentID == original.Number);
            // The automatic book-in entry belongs only to the original; the child made in the same
            // split must not carry it.
            Assert.DoesNotContain(SampleManager.GetHistory(made.ID), h => h.ActionDetails == "Sample automatically booked IN");
        }

        [Fact]
        public void SamplesDroppedInTheBoxGridTakeTheDroppedCells()
        {
            List<Sample> added = Add(2);
            // BoxGridView: the dragged cells go to consecutive free cells from the drop cell.
            List<string> cells = new List<string> { "3:B", "2:B" };
            Assert.Equal(2, SampleManager.Move(new SampleList { added[0], added[1] }, cells, box.FullPath));
            Assert.Equal(cells, SampleManager.GetList(IDs(added)).Cast<Sample>().OrderBy(s => s.ID).Select(s => s.SubLocationXY));
            // The movement entry holds the box's full path, then " / " and the cell.
            Assert.Contains(SampleManager.GetHistory(added[0].ID, SampleHistoryFilter.Movements), h => h.ActionDetails.Contains(box.FullPath + " / 3:B"));
        }

        [Fact]
        public void BookOutTakesAReasonOfItsOwnKindAndBookInReturnsTheSamples()
        {
            // Unique texts, so that reasons left by other tests cannot match by chance.
            string bookOut = Unique("Analysis"), disposal = Unique("Broken");
            Assert.True(ReasonManager.Add(ReasonType.BookOut, bookOut) > 0);
            Assert.True(ReasonManager.Add(ReasonType.Disposal, disposal) > 0);
            // frmReasonSelect lists only the reasons of the type asked for.
            ReasonList offered = ReasonManager.GetList(ReasonType.BookOut);
            Assert.Contains(offered.Cast<Reason>(), r => r.Text == bookOut);
            Assert.DoesNotContain(offered.Cast<Reason>(), r => r.Text == disposal);

            SampleList samples = SampleManager.GetList(IDs(Add(2, NewLocation())));
            // The reason is taken from the offered list, as the picker would return it.
            Assert.Equal(2, SampleManager.BookInOut(samples, SampleBookingStatus.Out, offered.Cast<Reason>().First(r => r.Text == bookOut)));
            samples = SampleManager.GetList(IDs(samples.Cast<Sample>()));
            Assert.All(samples.Cast<Sample>(), s => Assert.Equal(SampleBookingStatus.Out, s.BookingStatus));
            Assert.Equal(2, SampleManager.BookInOut(samples, SampleBookingStatus.In));
            Assert.All(SampleManager.GetList(IDs(samples.Cast<Sample>())).Cast<Sample>(), s => Assert.Equal(SampleBookingStatus.In, s.BookingStatus));
            // The book-out reason is written into the booking history entry.
            Assert.Contains(SampleManager.GetHistory(samples[0].ID, SampleHistoryFilter.BookInOut), h => h.ActionDetails.Contains("Reason: " + bookOut));
        }

        [Fact]
        public void MySamplesListsEachUsersSamplesWhoeverAddedThemFirst()
        {
            List<int> ids = IDs(Add(2, NewLocation()));
            // other is an unsaved user object; only its UserName is set here.
            SystemUser admin = Config.CurrentUser, other = new SystemUser() { UserName = Unique("OTHER") };
            // A location with ID 0 of type MySamples stands for the My Samples view. Its count
            // depends on Config.CurrentUser and is filtered by this test's project.
            Location mySamples = new Location(0, "My Samples", LocationType.MySamples);
            try
            {
                // Adding the same IDs for two users gives each user their own two entries.
                Assert.Equal(2, SampleManager.AddMySamples(ids, other));
                Assert.Equal(2, SampleManager.AddMySamples(ids, admin));
                // Read before switching user, because the count is taken for whoever is current.
                int adminCount = SampleManager.GetGridListCount(mySamples, project.ID, false, false);
                Config.CurrentUser = other;
                Assert.Equal(2, SampleManager.GetGridListCount(mySamples, project.ID, false, false));
                Assert.Equal(2, adminCount);

                // Removing other's entries must leave admin's entries in place, as the next two
                // counts show: 0 for other and still 2 for admin.
                Assert.Equal(2, SampleManager.RemoveMySamples(ids, other));
                Assert.Equal(0, SampleManager.GetGridListCount(mySamples, project.ID, false, false));
                Config.CurrentUser = admin;
                Assert.Equal(2, SampleManager.GetGridListCount(mySamples, project.ID, false, false));
            }
            finally
            {
                // CurrentUser is static, so it is restored even if an assertion fails.
                Config.CurrentUser = admin;
            }
        }

        [Fact]
        public void AddToMySamplesAddsUnderATranslatedCaption()
        {
            Location loc = NewLocation();
            List<int> ids = IDs(Add(1, loc));
            // The resource file name carries the culture, so the translator finds it when the
            // culture is set to de-DE.
            string folder = Config.LanguageResourcesFolder, file = Path.Combine(folder, "Translations.de-DE.resources");
            string oldCulture = Translator.CurrentCulture, oldFolder = Translator.LanguageFolder;
            try
            {
                // The folder may not exist yet; ResourceWriter needs it in place before it can
                // create the file.
                Directory.CreateDirectory(folder);
                Translator.LanguageFolder = folder;
                using (ResourceWriter writer = new ResourceWriter(file))
                    writer.AddResource("CMNU_ADD_MY", "Zu Meinen Proben");
                // Set after the file is written, so the German caption is in place when WithMain
                // builds the window.
                Translator.CurrentCulture = "de-DE";
                WithMain(loc, (main, grid) =>
                {
                    // Row 1 is the first row below the grid's header row, so one sample is
                    // selected.
                    grid.Rows[1].Selected = true;
                    object button = typeof(frmMain).GetField("rbnBtnSamplesAddMy", Private).GetValue(main);
                    // The click handler is called directly, with the button as sender; the test
                    // then checks the sample was still added while the caption was translated.
                    typeof(frmMain).GetMethod("rbnBtnSamplesAddMy_Click", Private).Invoke(main, new[] { button, EventArgs.Empty });
                });
                Assert.Equal(1, SampleManager.GetGridListCount(new Location(0, "My Samples", LocationType.MySamples), project.ID, false, false));
            }
            finally
            {
                // The translator settings are static and are restored for later tests, and the
                // resource file and My Samples entries are removed.
                Translator.CurrentCulture = oldCulture;
                Translator.LanguageFolder = oldFolder;
                File.Delete(file);
                SampleManager.RemoveMySamples(ids, Config.CurrentUser);
            }
        }

        [Fact]
        public void SamplesWithoutABatchAreRetiredUnretiredAndDisposed()
        {
            // A freezer and no batch number, so only these two samples are affected.
            List<int> ids = IDs(Add(2, NewLocation()));
            SampleList list;
            // Each Get…Result call reports beforehand how many samples the next action would
            // succeed on; its out list is not checked.
            Assert.Equal(2, SampleManager.GetRetireResult(ids, out list).SuccessCount);
            Assert.Equal(2, SampleManager.Retire(ids).SuccessCount);
            Assert.Equal(2, SampleManager.GetUnretireResult(ids, out list).SuccessCount);
            Assert.Equal(2, SampleManager.Unretire(ids).SuccessCount);
            Assert.Equal(2, SampleManager.GetDisposeResult(ids, out list).SuccessCount);
            Assert.Equal(2, SampleManager.Dispose(ids, new Reason() { Text = "Expired" }).SuccessCount);
            Assert.All(SampleManager.GetList(ids).Cast<Sample>(), s => Assert.True(s.Disposed && !s.Retired));
            // Retire and unretire are both logged with the action type "Retired", and dispose adds
            // "Disposed", giving three entries in ID order.
            Assert.Equal(new[] { "Retired", "Retired", "Disposed" }, SampleManager.GetHistory(ids[0], SampleHistoryFilter.RetireDispose).OrderBy(h => h.ID).Select(h => h.ActionType));
        }

        [Fact]
        public void BatchRetireAndDisposeReachEverySampleOfTheBatchOnly()
        {
            // One shared batch number across two locations, and a second batch for the control
            // sample.
            string batch = Unique("B");
            // Three samples of the batch at two places: two at the first location and one at the
            // second.
            List<int> batchIDs = IDs(Add(2, NewLocation(), batch).Concat(Add(1, NewLocation(), batch)));
            List<int> otherIDs = IDs(Add(1, NewLocation(), Unique("B")));
            // The batch lookup must return exactly these three IDs; sorted, because Add returns
            // them ascending.
            Assert.Equal(batchIDs, SampleManager.GetIDListByBatchNo(batch).OrderBy(i => i));

            Assert.Equal(3, SampleManager.Retire(SampleManager.GetIDListByBatchNo(batch)).SuccessCount);
            Assert.Equal(3, SampleManager.Dispose(SampleManager.GetIDListByBatchNo(batch), new Reason() { Text = "Recall" }).SuccessCount);
            Assert.All(SampleManager.GetList(batchIDs).Cast<Sample>(), s => Assert.True(s.Disposed));
            Sample other = SampleManager.GetSingle(otherIDs[0]);
            // The sample of the other batch must stay untouched by both batch actions.
            Assert.False(other.Retired || other.Disposed);
        }

        [Fact]
        public void HistoryFilterShowsOnlyThatKindOfAction()
        {
            Sample s = Add(1, NewLocation()).Single();
            // Moving to a new freezer adds the only movement entry.
            SampleManager.Move(new SampleList { s }, NewLocation());
            SampleManager.BookInOut(new SampleList { SampleManager.GetSingle(s.ID) }, SampleBookingStatus.Out);
            Assert.Equal(new[] { "Movement" }, SampleManager.GetHistory(s.ID, SampleHistoryFilter.Movements).Select(h => h.ActionType));
            // Add already booked the sample In because of the constructor's setting, so the
            // booking filter shows the "Book In" from creation and then the "Book Out".
            Assert.Equal(new[] { "Book In", "Book Out" }, SampleManager.GetHistory(s.ID, SampleHistoryFilter.BookInOut).OrderBy(h => h.ID).Select(h => h.ActionType));
            // The four entries are New sample, Book In, Movement and Book Out.
            Assert.Equal(4, SampleManager.GetHistory(s.ID).Count);
        }

        /// <summary>
        /// The header matches the import names that the constructor set, and the file is written to
        /// the temp folder under a unique name.
        /// </summary>
        private string WriteCsv(params string[] lines)
        {
            string path = Path.Combine(Path.GetTempPath(), Unique("import") + ".csv");
            File.WriteAllLines(path, new[] { "Number,Type,Batch,Donor,Site,Collected" }.Concat(lines));
            return path;
        }

        [Fact]
        public void ImportAddsNewSamplesToFreeCellsAndUpdatesExistingOnesInPlace()
        {
            // The existing sample is placed in cell 2, so cells 0 and 1 stay free for the new
            // rows.
            Sample existing = Add(1, startCell: box.AvailableSubLocations[2].XY).Single();
            string[] lines; Dictionary<int, ImportColumnSpec> specs; string error;
            // The file is validated first. Its first row carries the existing Number and the two
            // others have none; error is passed as the message shown if validation fails.
            Assert.True(ImportManager.ValidateFile(WriteCsv(existing.Number + ",Serum,,D1,West,", ",Serum,IMP,D7,East,2026-01-02", ",Serum,IMP,D8,East,"), project, out lines, out specs, out error), error);

            // frmImportSamples builds the samples: a Number row is the stored sample, others are new.
            Location target = LocationManager.GetSingle(box.ID);
            // The list is built as the import form does: a row with a Number becomes the stored
            // sample with the file's values, and the others become new samples.
            SampleList import = new SampleList();
            Sample update = SampleManager.GetSingle(existing.Number);
            update.UserFieldText[10] = "West";
            import.Add(update);
            foreach (string donor in new[] { "D7", "D8" })
            {
                Sample s = new Sample() { Type = "Serum", BatchNumber = "IMP", Project = project, Location = target };
                s.UserFieldText[0] = donor;
                import.Add(s);
            }
            // One update plus two new samples gives three.
            Assert.Equal(3, ImportManager.Import(import));

            Sample updated = SampleManager.GetSingle(existing.ID);
            // An update keeps the sample in its cell rather than moving it to a free one.
            Assert.Equal(existing.SubLocationXY, updated.SubLocationXY);
            Assert.Equal("West", updated.UserFieldText[10]);
            // The new samples fill the free cells 0 and 1 in order. They are filtered by project
            // because other tests may also use the batch "IMP".
            Assert.Equal(new[] { target.AvailableSubLocations[0].XY, target.AvailableSubLocations[1].XY },
                SampleManager.GetListByBatchNo("IMP").Cast<Sample>().Where(s => s.ProjectID == project.ID).OrderBy(s => s.ID).Select(s => s.SubLocationXY));
            Assert.Contains(SampleManager.GetHistory(existing.ID), h => h.ActionType == "Import (update)");
        }

        [Fact]
        public void ImportFileMustCarryTheProfilesMandatoryColumnsOnEveryRow()
        {
            string[] lines; Dictionary<int, ImportColumnSpec> specs; string error;
            string noDonor = Path.Combine(Path.GetTempPath(), Unique("import") + ".csv");
            // The header lacks Donor, which the profile marks as mandatory.
            File.WriteAllLines(noDonor, new[] { "Number,Type,Batch", ",Serum,X" });
            Assert.False(ImportManager.ValidateFile(noDonor, project, out lines, out specs, out error));
            Assert.Contains("(Donor)", error);
            // The header has six names but the row has five values, so the row count in the
            // message is 1.
            Assert.False(ImportManager.ValidateFile(WriteCsv(",Serum,X,D1,East"), project, out lines, out specs, out error));
            Assert.Contains("1 data rows have a different number of fields", error);
        }

        [Fact]
        public void SearchFiltersByEachCriterionAndSavesASqlSearchOnce()
        {
            Location loc = NewLocation();
            string batch = Unique("S");
            // Two samples at one location with the donor "Searcher", and one elsewhere in the same
            // batch with another donor.
            List<Sample> added = Add(2, loc, batch, donor: "Searcher");
            Sample other = Add(1, NewLocation(), batch, donor: "Elsewhere").Single();
            List<int> expected = IDs(added);
            Location searchLoc = loc;
            // Number, batch, external ref, project, type, location and user field as the search panel passes them.
            Assert.Equal(expected, GridIDs(SampleManager.GetGridList(Config.CurrentUser, "S", batch, null, "Serum", "Searcher", null, ref searchLoc, project.ID, true, false)));
            // A null location and project 0 remove those filters, so the batch alone finds all
            // three samples.
            searchLoc = null;
            Assert.Equal(IDs(added.Concat(new[] { other })), GridIDs(SampleManager.GetGridList(Config.CurrentUser, null, batch, null, null, null, null, ref searchLoc, 0, true, false)));
            Assert.Equal(new List<int> { added[0].ID }, GridIDs(SampleManager.GetGridList(Config.CurrentUser, added[0].Number, null, null, null, null, null, ref searchLoc, 0, true, false)));

            // A free SQL condition over the stored columns; user01 is Donor, so it matches only
            // the two "Searcher" samples.
            string sql = "batchnumber = '" + batch + "' AND user01 = 'Searcher'";
            Assert.Equal(expected, GridIDs(SampleManager.GetGridList(Config.CurrentUser, null, null, null, null, null, sql, ref searchLoc, 0, true, false)));
            // The same SQL search is run again so the check below can prove it was saved only
            // once.
            SampleManager.GetGridList(Config.CurrentUser, null, null, null, null, null, sql, ref searchLoc, 0, true, false);
            // frmSearches: the search was saved (committed) once; adding it again is refused.
            SQLSearch saved = SQLSearchManager.GetList().Cast<SQLSearch>().Single(s => s.SQL == sql);
            // Adding an SQL text that is already saved returns 0.
            Assert.Equal(0, SQLSearchManager.Add(sql));
            Assert.Equal(1, SQLSearchManager.Delete(saved.ID));
            Assert.DoesNotContain(SQLSearchManager.GetList().Cast<SQLSearch>(), s => s.SQL == sql);
        }

        [Fact]
        public void AlertViewMarksDueSamplesAndThoseWithoutTheDate()
        {
            string batch = Unique("A");
            List<Sample> added = Add(2, NewLocation(), batch);
            Sample dated = SampleManager.GetSingle(added[0].ID), old = new Sample(dated);
            // Ten days ago; with the seven-day interval below, this sample is due.
            dated.UserFieldDate[0] = DateTime.Today.AddDays(-10);
            SampleManager.Update(dated, old);

            Alert fixedDate = new Alert() { Type = AlertType.Batch, ProjectID = project.ID, BatchNumber = batch, Date = DateTime.Today };
            DataTable grid = SampleManager.GetGridList(Config.CurrentUser, fixedDate);
            Assert.Equal(IDs(added), GridIDs(grid));
            // With a fixed alert date of today, both samples of the batch are marked "1".
            Assert.All(grid.Rows.Cast<DataRow>(), r => Assert.Equal("1", r["AlertStatus"]));

            // Alerts by the Collected date field plus 7 days: ten days ago plus 7 is before today,
            // so the dated sample is "1" and the undated one is "-1".
            Alert byField = new Alert() { Type = AlertType.Batch, ProjectID = project.ID, BatchNumber = batch, DateFieldID = AlertDateField.User19, IntervalType = AlertIntervalType.Day, Intervals = 7 };
            grid = SampleManager.GetGridList(Config.CurrentUser, byField);
            Assert.Equal(new[] { "1", "-1" }, grid.Rows.Cast<DataRow>().OrderBy(r => Convert.ToInt32(r["ID"])).Select(r => (string)r["AlertStatus"]));
            // HasActive is read after the grid query, which must leave it true because a due
            // sample was found.
            Assert.True(byField.HasActive);
        }
        /// <summary>
        /// Flags used to reach the private members of the forms through reflection.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// Runs act on the main window after a login (frmMain.Initialize), not shown, with the
        /// location picked in the tree. Message boxes it raises are closed and their count returned.
        /// </summary>
        private static int WithMain(Location loc, Action<frmMain, C1FlexGrid> act)
        {
            // Counts the modal dialogs that the timer closes.
            int dialogs = 0;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 300 })
            using (frmMain main = new frmMain())
            {
                // Every 300 ms each open modal form is counted and closed. A message box runs its
                // own message loop, so the timer still fires while it is open and the call behind
                // it can return.
                timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { dialogs++; f.Close(); } };
                timer.Start();
                // Initialize needs the language folder to exist.
                Directory.CreateDirectory(Config.LanguageResourcesFolder);
                // The window is initialized but never shown; the grid and tree are filled all the
                // same.
                typeof(frmMain).GetMethod("Initialize", Private).Invoke(main, null);
                TreeView tree = (TreeView)typeof(frmMain).GetField("treLocations", Private).GetValue(main);
                // Nodes are keyed by the location's ID as a string and searched through all
                // levels; First throws if the location is not in the tree.
                tree.SelectedNode = tree.Nodes.Find(loc.ID.ToString(), true).First();
                act(main, (C1FlexGrid)typeof(frmMain).GetField("grdSamples", Private).GetValue(main));
            }
            return dialogs;
        }

        /// <summary>
        /// The second argument is passed as null.
        /// </summary>
        private static bool ValidateAction(frmMain main, SampleEditAction action) =>
            (bool)typeof(frmMain).GetMethod("ValidateAction", Private).Invoke(main, new object[] { action, null });

        /// <summary>
        /// Reads Text by reflection, so ribbon buttons and menu items, which are different types,
        /// are handled alike.
        /// </summary>
        private static string Caption(frmMain main, string control)
        {
            object item = typeof(frmMain).GetField(control, Private).GetValue(main);
            return (string)item.GetType().GetProperty("Text").GetValue(item, null);
        }

        [Fact]
        public void MainWindowRetiresASampleWithoutBatchAndOffersRemovalInMySamples()
        {
            Location loc = NewLocation();
            List<Sample> added = Add(2, loc);
            // Registered in My Samples so that the My Samples node shows these samples when it is
            // picked below.
            SampleManager.AddMySamples(IDs(added), Config.CurrentUser);
            int dialogs = WithMain(loc, (main, grid) =>
            {
                grid.Rows[1].Selected = true;
                Assert.True(ValidateAction(main, SampleEditAction.Retire));
                Assert.True(ValidateAction(main, SampleEditAction.Edit));
                Assert.Equal("Add to My Samples", Caption(main, "rbnBtnSamplesAddMy"));
                // Retire batch needs the batch number the sample lacks (a message, then refused).
                Assert.False(ValidateAction(main, SampleEditAction.RetireBatch));

                // Picking a top-level node updates the captions, switching them from adding to
                // removing.
                TreeView tree = (TreeView)typeof(frmMain).GetField("treLocations", Private).GetValue(main);
                // Single means the tree must hold exactly one My Samples node at the top level.
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => ((Location)n.Tag).Type == LocationType.MySamples);
                Assert.Equal("Remove from My Samples", Caption(main, "rbnBtnSamplesAddMy"));
                Assert.Equal("Remove from My Samples...", Caption(main, "cmsSamplesAddMy"));
            });
            // Only the refused batch retire shows a message; the allowed actions raise none.
            Assert.Equal(1, dialogs);
        }

        [Fact]
        public void SplitFormOffersTheFreeCellsOfABox()
        {
            // The original takes the box's first free cell, cell 0.
            Sample original = Add(1).Single();
            using (frmSplitSample form = new frmSplitSample() { OriginalSample = SampleManager.GetSingle(original.ID) })
            {
                // The load handler is called directly, as the form is never shown.
                typeof(frmSplitSample).GetMethod("frmSplitSample_Load", Private).Invoke(form, new object[] { form, EventArgs.Empty });
                ComboBox cells = (ComboBox)typeof(frmSplitSample).GetField("cboSubLocation", Private).GetValue(form);
                Assert.True(cells.Enabled);
                // The reloaded box no longer lists cell 0, so the first cell offered is the
                // original cell 1.
                Assert.Equal(LocationManager.GetSingle(box.ID).AvailableSubLocations[0].XY, cells.SelectedValue);
                typeof(frmSplitSample).GetMethod("frmSplitSample_Closing", Private).Invoke(form, new object[] { form, new FormClosingEventArgs(CloseReason.UserClosing, false) });
            }
            // After the closing handler runs, the original sample must be unlocked again.
            Assert.Equal(SampleLockStatus.Unlocked, SampleManager.GetSingle(original.ID).LockStatus);
        }
    }
}

/*
 * Runs ReportManager.GetDataSource for the built-in reports against the database shared by the
 * "Database" collection. Each test instance first creates its own project, a 2×2 box and two Blood
 * samples in one batch. The tests then filter reports by that batch, project, user or sample, and
 * compare the sorted distinct sample numbers with those of the two samples. The status tests
 * change the samples' state before querying. Config.CurrentUser is process-wide and is always
 * reset to ADMIN.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxreRio.BL;
using IxreRio.BO;
using Xunit;

namespace IxreRio.Tests
{
    /// <summary>
    /// The built-in reports of the Reporting tab, through ReportManager as the report preview and the
    /// exports call it: two samples of a new project and batch, put in the state each report shows.
    /// </summary>
    [Collection("Database")]
    public class ReportJobTests
    {
        /// <summary>
        /// The counter is static, so it keeps rising across the per-test instances. Combined with
        /// the Guid fragment, it keeps project, box and batch names distinct within the shared
        /// database.
        /// </summary>
        private static int counter;
        private readonly Project project;
        private readonly string batch;
        private readonly List<Sample> samples;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets a fresh project, box,
        /// batch and pair of samples.
        /// </summary>
        public ReportJobTests(TestDb db)
        {
            db.Connect();
            ConfigManager.SetGlobal();
            Config.CurrentUser = SecurityManager.Login("ADMIN", "SOKMJ");
            Config.BookSampleInAfterCreate = true;
            Config.AllowRetireAfterBookIn = true;
            // For example, the first instance builds "Rpt1" followed by six hex characters. The
            // batch becomes "B" plus that id.
            string id = "Rpt" + (++counter) + Guid.NewGuid().ToString("N").Substring(0, 6);
            project = new Project() { Name = id };
            Assert.True(ProjectManager.Save(project) > 0);
            // The box has two numeric columns and two alphabetic rows, which gives the cell labels
            // that the sublocation test expects.
            Location box = new Location(0, id, LocationType.Box) { FullPath = LocationManager.GetRootLocation().FullPath + " / " + id, ParentID = LocationManager.GetRootLocation().ID, BoxColumns = 2, BoxRows = 2, BoxColSequencing = BoxDimensionSequencing.Numeric, BoxRowSequencing = BoxDimensionSequencing.Alphabetic };
            Assert.True(LocationManager.Save(box) > 0);
            box = LocationManager.GetSingle(box.ID);
            batch = "B" + id;
            // The template is placed in the box's first available cell. Add creates two samples
            // from it and must report 2.
            Sample template = new Sample() { Type = "Blood", BatchNumber = batch, Project = ProjectManager.GetSingle(project.ID), Location = box, ProjectID = project.ID, LocationID = box.ID, SubLocationXY = box.AvailableSubLocations[0].XY };
            Assert.Equal(2, SampleManager.Add(template, 2));
            // The samples are reloaded by batch number so that the tests use their stored IDs and
            // numbers.
            samples = SampleManager.GetListByBatchNo(batch).Cast<Sample>().ToList();
        }

        private List<int> IDs => samples.Select(s => s.ID).ToList();

        /// <summary>
        /// History reports can hold several rows for one sample, so the numbers are made distinct
        /// and sorted to compare as a list with Expected.
        /// </summary>
        private static List<string> Numbers(DataTable dt) => dt.Rows.Cast<DataRow>().Select(r => (string)r["samplenumber"]).Distinct().OrderBy(n => n).ToList();

        private List<string> Expected => samples.Select(s => s.Number).OrderBy(n => n).ToList();

        /// <summary>
        /// Passes 0 as the third argument. Fails the test if the report was denied or returned no
        /// data.
        /// </summary>
        private static DataTable Run(BuiltInReportID id, string searchText, DateTime? from = null, DateTime? to = null)
        {
            bool hasData, denied;
            DataTable dt = ReportManager.GetDataSource(id, searchText, 0, from, to, out hasData, out denied);
            Assert.False(denied);
            Assert.True(hasData);
            return dt;
        }

        [Theory]
        [InlineData(BuiltInReportID.BatchHistory)]
        [InlineData(BuiltInReportID.ProjectHistory)]
        [InlineData(BuiltInReportID.TechnicianHistory)]
        public void HistoryReportsListTheFilteredSamplesActionsInThePeriod(BuiltInReportID id)
        {
            // BatchHistory is filtered by the batch, ProjectHistory by the project name, and
            // TechnicianHistory by the user ADMIN.
            string filter = id == BuiltInReportID.BatchHistory ? batch : id == BuiltInReportID.ProjectHistory ? project.Name : "ADMIN";
            DataTable dt = Run(id, filter, DateTime.Today, DateTime.Today.AddDays(1));
            // Assert.Subset takes the smaller set first, so every number the report lists must be
            // one of this test's two samples.
            Assert.Subset(new HashSet<string>(Numbers(dt)), new HashSet<string>(Expected));
            if (id != BuiltInReportID.TechnicianHistory)
                Assert.Equal(Expected, Numbers(dt));

            bool hasData, denied;
            // The period from tomorrow to the day after holds none of today's actions, so the
            // report must have no data.
            ReportManager.GetDataSource(id, filter, 0, DateTime.Today.AddDays(1), DateTime.Today.AddDays(2), out hasData, out denied);
            Assert.False(hasData);
        }

        [Fact]
        public void SampleHistoryNeedsTheSamplesProject()
        {
            DataTable dt = Run(BuiltInReportID.SampleHistory, samples[0].Number, DateTime.Today, DateTime.Today.AddDays(1));
            Assert.Equal(new[] { samples[0].Number }, Numbers(dt));

            // A new user is given only a user name and is then logged in. SampleHistory for the
            // sample must then be refused.
            SystemUser other = new SystemUser() { UserName = "RPT" + (++counter) };
            Assert.True(SecurityManager.SaveUser(other) > 0);
            Config.CurrentUser = SecurityManager.Login(other.UserName, "PASSWORD");
            try
            {
                bool hasData, denied;
                // When the report is denied, it returns null, with denied set and hasData cleared.
                Assert.Null(ReportManager.GetDataSource(BuiltInReportID.SampleHistory, samples[0].Number, 0, null, null, out hasData, out denied));
                Assert.True(denied);
                Assert.False(hasData);
            }
            finally
            {
                // The finally block restores ADMIN even when an assertion fails, because later
                // tests read the same Config.CurrentUser.
                Config.CurrentUser = SecurityManager.Login("ADMIN", "SOKMJ");
            }
        }

        [Theory]
        [InlineData(BuiltInReportID.SamplesBookedOut)]
        [InlineData(BuiltInReportID.RetiredSamples)]
        [InlineData(BuiltInReportID.DisposedSamples)]
        public void StatusReportsListOnlySamplesInThatState(BuiltInReportID id)
        {
            // Before the state change, the first sample must be absent from the report. A null
            // search text leaves the report unfiltered.
            Assert.DoesNotContain(samples[0].Number, ReportManager.GetDataSource(id, null, 0, null, null, out _, out _).Rows.Cast<DataRow>().Select(r => r["samplenumber"]));
            // Each branch puts both samples into the state that the report under test lists, and
            // must affect exactly two.
            if (id == BuiltInReportID.SamplesBookedOut)
                Assert.Equal(2, SampleManager.BookInOut(SampleManager.GetList(IDs), SampleBookingStatus.Out));
            else if (id == BuiltInReportID.RetiredSamples)
                Assert.Equal(2, SampleManager.Retire(IDs).SuccessCount);
            else
                Assert.Equal(2, SampleManager.Dispose(IDs).SuccessCount);
            Assert.Subset(new HashSet<string>(Numbers(Run(id, null))), new HashSet<string>(Expected));
        }

        [Fact]
        public void SublocationStatusListsOccupiedCellsOfSamplesInStore()
        {
            // DataTable.Select keeps only the rows whose longlocation equals the box's full path.
            DataRow[] rows = Run(BuiltInReportID.SublocationStatus, null).Select("longlocation='" + samples[0].Location.FullPath + "'");
            // The two samples fill the first row, so their cells read "1:A" and "2:A": column
            // number, then row letter.
            Assert.Equal(new[] { "1:A", "2:A" }, rows.Select(r => (string)r["sublocation"]).OrderBy(x => x));
            Assert.Equal(2, SampleManager.Dispose(IDs).SuccessCount);
            // Once the samples are disposed, no row may name either of them.
            Assert.DoesNotContain(Run(BuiltInReportID.SublocationStatus, null).Rows.Cast<DataRow>(), r => Expected.Contains((string)r["samplenumber"]));
        }

        [Theory]
        [InlineData(BuiltInReportID.ExportBatch)]
        [InlineData(BuiltInReportID.ExportProject)]
        public void ExportsGiveTheBatchOrProjectSamplesWithAllColumns(BuiltInReportID id)
        {
            DataTable dt = Run(id, id == BuiltInReportID.ExportBatch ? batch : project.Name);
            Assert.Equal(Expected, Numbers(dt));
            // The exports must carry the full sample record, so a few columns from different parts
            // of it are checked.
            Assert.True(dt.Columns.Contains("externalref") && dt.Columns.Contains("disposed") && dt.Columns.Contains("user20"));
        }
    }
}

/*
 * Tests the Administration tab's jobs against a shared MySQL test database, going through the
 * manager classes the forms use. Each ordinary test builds its own project, freezer and samples
 * with NewSamples, which records them in made, and Dispose deletes those rows again. The migration
 * tests run inside WithMigration. It creates a separate target and source database, each with an
 * archive twin, builds the target, fills the source with MakeSource and runs the job. It then
 * drops all four databases and reconnects the program to the shared database as ADMIN.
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
    /// The Administration tab's jobs (date alerts, archive, messages, Run SQL, migration and reset),
    /// through the managers their forms call.
    /// </summary>
    [Collection("Database")]
    public class AdministrationJobTests : IDisposable
    {
        /// <summary>
        /// Static because xUnit builds a new instance for each test, so Unique keeps counting
        /// across the whole run and no two tests share a project, freezer, batch or alert name.
        /// </summary>
        private static int counter;
        private readonly TestDb db;
        /// <summary>
        /// Every sample made by NewSamples in this test, kept so Dispose can find the projects and
        /// freezers to delete.
        /// </summary>
        private readonly List<Sample> made = new List<Sample>();

        /// <summary>
        /// The TestDb fixture comes from the "Database" collection. Connect runs before SetGlobal
        /// on every test, so each test starts pointed at the shared database whatever an earlier
        /// test changed.
        /// </summary>
        public AdministrationJobTests(TestDb db)
        {
            this.db = db;
            db.Connect();
            ConfigManager.SetGlobal();
        }

        /// <summary>Removes what the tests made in the shared database, so the counts other tests check stay as built.</summary>
        public void Dispose()
        {
            // Samples from one NewSamples call share a project and a freezer, so grouping by
            // ProjectID deletes each project once, and the first sample's LocationID names that
            // call's freezer.
            foreach (Sample s in made.GroupBy(m => m.ProjectID).Select(g => g.First()))
            {
                // Doubling each single quote keeps a name such as O'Brien inside the SQL string
                // literal.
                string name = s.Project.Name.Replace("'", "''");
                // History moved to the archive is matched by project name there, since the archive
                // test moves rows out of the main history table.
                TestDb.Sql("DELETE FROM history WHERE project='" + name + "'", db.Archive);
                // Rows that refer to the project go first; the project and then the freezer
                // location are deleted last.
                db.Query("DELETE FROM history WHERE project='" + name + "'; DELETE FROM alerts WHERE projectid=" + s.ProjectID + "; DELETE FROM samples WHERE projectid=" + s.ProjectID +
                    "; DELETE FROM sampletypepermissions WHERE projectid=" + s.ProjectID + "; DELETE FROM projectusers WHERE projectid=" + s.ProjectID +
                    "; DELETE FROM samplefields WHERE projectid=" + s.ProjectID + "; DELETE FROM projects WHERE ID=" + s.ProjectID + "; DELETE FROM locations WHERE ID=" + s.LocationID);
            }
        }

        /// <summary>
        /// The counter is shared by all prefixes, so Unique("AdmProject") then Unique("AdmFreezer")
        /// give "AdmProject1" and "AdmFreezer2".
        /// </summary>
        private static string Unique(string prefix) => prefix + (++counter);

        /// <summary>A project with samples of one batch in a new freezer; the user19 dates are set as given.</summary>
        private Sample[] NewSamples(params DateTime?[] user19)
        {
            // Save returns the new ID, which the assert checks is positive and the samples below
            // then use.
            Project project = new Project() { Name = Unique("AdmProject") };
            Assert.True(ProjectManager.Save(project) > 0);
            Location root = LocationManager.GetRootLocation();
            string name = Unique("AdmFreezer");
            // FullPath is the root's path plus " / " plus the name, the same separator the
            // migrated long locations use.
            Location freezer = new Location(0, name, LocationType.Freezer) { FullPath = root.FullPath + " / " + name, ParentID = root.ID };
            Assert.True(LocationManager.Save(freezer, null) > 0);
            string batch = Unique("B");
            // Makes one sample per date argument, so NewSamples(x, null) gives two samples of one
            // batch.
            Sample[] samples = user19.Select(date =>
            {
                Sample s = new Sample() { Type = "Plasma", BatchNumber = batch, Project = ProjectManager.GetSingle(project.ID), ProjectID = project.ID, Location = freezer, LocationID = freezer.ID };
                // The date, possibly null, goes in the first date user field, which the alert
                // tests read back as AlertDateField.User19.
                s.UserFieldDate[0] = date;
                Assert.Equal(1, SampleManager.Add(s, 1));
                // Reloading returns the sample with what the database filled in, such as its
                // Number, which later queries use.
                return SampleManager.GetSingle(s.ID);
            }).ToArray();
            made.AddRange(samples);
            return samples;
        }

        /// <summary>
        /// Looks the alert up by name in the full list; Single fails on a missing or repeated name,
        /// which Unique prevents.
        /// </summary>
        private static Alert Saved(string name) => AlertManager.GetList(null).Single(a => a.Name == name);

        /// <summary>
        /// One AlertStatus value per sample row the grid shows for the alert. In these tests "1"
        /// means due, "-1" means the sample has no date, and null means not yet due.
        /// </summary>
        private static string[] Status(Alert alert) =>
            SampleManager.GetGridList(Config.CurrentUser, alert).Rows.Cast<DataRow>().Select(r => r["AlertStatus"] as string).ToArray();

        [Fact]
        public void DateAlertsAreAddedEditedListedInColourAndDeleted()
        {
            // The first sample's date is 7 months ago and the second has none, so the 6-month
            // batch alert is a month overdue for the first and unknown for the second.
            Sample[] samples = NewSamples(DateTime.Today.AddMonths(-7), null);
            // What frmAlert saves for "all samples in a batch, 6 months after user field 19", and for
            // a project alert on a fixed date.
            Alert batch = new Alert() { Name = Unique("Expiry"), Type = AlertType.Batch, ProjectID = samples[0].ProjectID, BatchNumber = samples[0].BatchNumber,
                DateFieldID = AlertDateField.User19, IntervalType = AlertIntervalType.Month, Intervals = 6 };
            // A project alert on a fixed date covers both of the project's samples; tomorrow's
            // date makes both rows null.
            Alert fixedDate = new Alert() { Name = Unique("Review"), Type = AlertType.Project, ProjectID = samples[0].ProjectID, Date = DateTime.Today.AddDays(1) };
            Assert.Equal(1, AlertManager.Save(batch));
            Assert.Equal(1, AlertManager.Save(fixedDate));

            // Due for the sample whose date has passed, unknown for the one without a date.
            Alert listed = Saved(batch.Name);
            Assert.Equal(AlertDateField.User19, listed.DateFieldID);
            Assert.Equal(new[] { "1", "-1" }, Status(listed));
            Assert.True(listed.HasActive);
            Assert.Equal(new string[] { null, null }, Status(Saved(fixedDate.Name)));
            // Kept as a baseline because the shared database can already hold other due alerts.
            int active = AlertManager.GetActiveCount();

            // Edit: the fixed date moves to today, so the project alert falls due too.
            Alert edit = AlertManager.GetSingle(Saved(fixedDate.Name).ID);
            // A date of today already counts as due, so both rows turn to "1" and the active count
            // rises by one.
            edit.Date = DateTime.Today;
            Assert.Equal(1, AlertManager.Save(edit));
            Assert.Equal(new[] { "1", "1" }, Status(Saved(fixedDate.Name)));
            Assert.Equal(active + 1, AlertManager.GetActiveCount());

            // Delete returns the one row removed; afterwards GetSingle gives null and the active
            // count is back to the baseline.
            Assert.Equal(1, AlertManager.Delete(edit.ID));
            Assert.Null(AlertManager.GetSingle(edit.ID));
            Assert.Equal(active, AlertManager.GetActiveCount());
        }

        [Fact]
        public void AlertDescriptionsNameTheDateFieldAndInterval()
        {
            // The sample is added today, so its introduction date is today.
            Sample sample = NewSamples(DateTime.Today)[0];
            string onIntro = Unique("Intro"), after = Unique("After");
            // "On" the introduction date is stored as 0 days, as frmAlert writes it.
            AlertManager.Save(new Alert() { Name = onIntro, Type = AlertType.Sample, ProjectID = sample.ProjectID, SampleID = sample.ID,
                DateFieldID = AlertDateField.IntroDateTime, IntervalType = AlertIntervalType.Day, Intervals = 0 });
            AlertManager.Save(new Alert() { Name = after, Type = AlertType.Sample, ProjectID = sample.ProjectID, SampleID = sample.ID,
                DateFieldID = AlertDateField.IntroDateTime, IntervalType = AlertIntervalType.Year, Intervals = 2 });
            // Zero days after the introduction date is described as "On", and it is already due
            // today.
            Assert.Equal("On Introduction date", Saved(onIntro).ListDescription);
            Assert.Equal(sample.Number, Saved(onIntro).SampleNumber);
            Assert.Equal(new[] { "1" }, Status(Saved(onIntro)));
            // Two years after today's introduction date is not due yet, so the status is null.
            Assert.Equal("2 year(s) after Introduction date", Saved(after).ListDescription);
            Assert.Equal(new string[] { null }, Status(Saved(after)));
        }

        [Fact]
        public void OldHistoryMovesToTheArchiveAndIsFoundThere()
        {
            // The samples have no dates; only their history rows matter here.
            Sample[] samples = NewSamples(null, null);
            // History written before the archive date, as in a database used for a while.
            db.Query("UPDATE history SET datetime='2001-02-03 10:00:00' WHERE samplenumber IN ('" + samples[0].Number + "','" + samples[1].Number + "')");
            DateTime archiveDate = new DateTime(2001, 3, 1);
            int count = ArchiveManager.GetRecordCount(archiveDate);
            // At least the two backdated samples' rows count; other old rows in the shared
            // database can raise the total.
            Assert.True(count >= 2);
            // The harmless mistake: a date with nothing before it archives nothing.
            Assert.Equal(0, ArchiveManager.GetRecordCount(new DateTime(1990, 1, 1)));

            // Archive returns the number of rows moved, which matches the count made just before,
            // and nothing older than the date stays behind.
            Assert.Equal(count, ArchiveManager.Archive(archiveDate));
            Assert.Equal(0, ArchiveManager.GetRecordCount(archiveDate));
            // Searching the single day 2001-02-03 by the second sample's number and batch finds
            // only that sample's rows.
            SampleHistoryItemList found = ArchiveManager.GetHistory(new DateTime(2001, 2, 3), new DateTime(2001, 2, 3), samples[1].Number, samples[1].BatchNumber);
            Assert.NotEmpty(found);
            Assert.All(found, h => Assert.Equal(samples[1].Number, h.SampleNumber));
            // From the next day up to today nothing is found, because every row for the sample
            // kept its 2001 date when it moved.
            Assert.Empty(ArchiveManager.GetHistory(new DateTime(2001, 2, 4), DateTime.Today, samples[1].Number, null));
        }

        [Fact]
        public void MessagesAreSentReadAndDeleted()
        {
            // A new recipient name, but the unread count is still read first rather than assumed
            // to be zero.
            string to = Unique("USER");
            int unread = MessageManager.CheckUnread(to);
            foreach (string subject in new[] { "Freezer 2", "Rack moved" })
                Assert.True(MessageManager.Send(new DalritroMessage() { SentDateTime = DateTime.Now, From = "ADMIN", To = to, Subject = subject, Body = "Please check " + subject }) > 0);
            Assert.Equal(unread + 2, MessageManager.CheckUnread(to));

            MessageList inbox, sent;
            // GetAll fills both lists for the recipient. The recipient has sent nothing, so the
            // sent list is empty, while ADMIN's sent list holds the messages.
            MessageManager.GetAll(to, out inbox, out sent);
            Assert.Equal(2, inbox.Count);
            Assert.Empty(sent);
            Assert.Contains(MessageManager.GetList("ADMIN", MessageDirection.Sent), m => m.To == to);

            // Opening a message in the inbox marks it read, which the status strip count follows.
            DalritroMessage opened = MessageManager.GetSingle(inbox[0].ID, true);
            Assert.True(opened.Read);
            Assert.Equal(unread + 1, MessageManager.CheckUnread(to));
            // Deleting the other, still unread message brings the unread count back to the
            // baseline.
            Assert.Equal(1, MessageManager.Delete(inbox[1].ID));
            Assert.Equal(unread, MessageManager.CheckUnread(to));
        }

        [Fact]
        public void RunSqlFillsTheGridOrCountsRowsAndReportsBadSql()
        {
            Sample[] samples = NewSamples(null, null);
            int rows;
            // A select returns a table, and rows holds its row count.
            DataTable dt = DatabaseManager.ExecuteSQL("SELECT samplenumber FROM samples WHERE batchnumber='" + samples[0].BatchNumber + "'", out rows);
            Assert.Equal(2, rows);
            // The numbers are compared in order, so this relies on the query returning the batch
            // in the order the samples were added.
            Assert.Equal(samples.Select(s => s.Number), dt.Rows.Cast<DataRow>().Select(r => (string)r[0]));

            // Any statement that is not a select returns no table, and rows holds the number of
            // rows changed: both samples of the batch.
            Assert.Null(DatabaseManager.ExecuteSQL("UPDATE samples SET notes='checked' WHERE batchnumber='" + samples[0].BatchNumber + "'", out rows));
            Assert.Equal(2, rows);
            // frmRunSQL reports "Error(s) in SQL syntax" below -1, for a select as for any other statement.
            Assert.Null(DatabaseManager.ExecuteSQL("select * form samples", out rows));
            Assert.True(rows < -1);
            DatabaseManager.ExecuteSQL("updat samples set notes=1", out rows);
            Assert.True(rows < -1);
        }

        #region Migration

        /// <summary>
        /// An older (v3) MySQL database made from the tables and columns DatabaseMigrator reads.
        /// </summary>
        private static void MakeSource(string main, string archive, string adminPassword)
        {
            // user01 to user15 are text, user16 to user18 numbers, and user19 and user20 dates;
            // for example i = 16 gives "user16 DOUBLE".
            string userColumns = string.Join(",", Enumerable.Range(1, 20).Select(i => "user" + i.ToString("00") + (i <= 15 ? " VARCHAR(100)" : i <= 18 ? " DOUBLE" : " DATETIME")));
            // Each tuple is (ID, colname, colcaption, colorder, colshow). The 18 fixed columns are
            // shown and the user fields are hidden: i = 0 gives
            // (1,'samplenumber','samplenumber',1,1) and i = 18 gives (19,'user01','user01',19,0).
            string defaultColumns = string.Join(",", new[] { "samplenumber", "location", "sublocation", "batchnumber", "sampletype", "externalref", "mass", "measurement", "reagent", "introdatetime", "bookinout", "lastbookout", "lastbookin", "project", "notes", "parent", "retired", "disposed" }
                .Concat(Enumerable.Range(1, 20).Select(i => "user" + i.ToString("00"))).Select((c, i) => "(" + (i + 1) + ",'" + c + "','" + c + "'," + (i + 1) + "," + (i < 18 ? 1 : 0) + ")"));
            // Every source user gets the built target's stored ADMIN password through @pw, so
            // after import LABUSER logs in with the same password. The columns table gives each
            // project's user19 the caption "Expiry", which the batch alert's description shows.
            TestDb.Sql((@"CREATE TABLE settings (ID INT, version VARCHAR(20), dropdownedit TINYINT, advancedsecurity TINYINT, newsamplein TINYINT, editsamplein TINYINT, splitsamplein TINYINT, splitchildin TINYINT, splitoriginalin TINYINT, retirein TINYINT, disposein TINYINT, timeout TINYINT, timeoutinterval INT);
INSERT INTO settings VALUES (1,'3.5.0.0',0,0,1,1,1,1,1,1,1,1,20);
CREATE TABLE projects (ID INT, projecttitle VARCHAR(100), sponsorname VARCHAR(100), contact VARCHAR(100), add1 VARCHAR(100), add2 VARCHAR(100), add3 VARCHAR(100), town VARCHAR(100), county VARCHAR(100), country VARCHAR(100), postcode VARCHAR(20), tel VARCHAR(30), notes TEXT);
INSERT INTO projects (ID,projecttitle,town) VALUES (1,'Legacy A','Leeds'),(2,'Legacy B','York');
CREATE TABLE locations (ID INT, location VARCHAR(100), longlocation VARCHAR(255), parent INT, locationtype INT);
INSERT INTO locations VALUES (1,'Dalritro','Dalritro',0,0),(2,'Mobile','Mobile',0,0),(3,'Freezer 1','Dalritro / Freezer 1',1,3),(4,'Box A','Dalritro / Freezer 1 / Box A',3,7);
CREATE TABLE sublocations (location VARCHAR(255), xy VARCHAR(10), columnid VARCHAR(10));
INSERT INTO sublocations VALUES ('Dalritro / Freezer 1 / Box A','A:1','1'),('Dalritro / Freezer 1 / Box A','A:2','2'),('Dalritro / Freezer 1 / Box A','B:1','1'),('Dalritro / Freezer 1 / Box A','B:2','2');
CREATE TABLE users (ID INT, username VARCHAR(50), userpassword VARCHAR(100), lastchanged DATETIME, lockedout TINYINT, deleted TINYINT, forcechange TINYINT, logonattempts INT, old1 VARCHAR(100), old2 VARCHAR(100), old3 VARCHAR(100), old4 VARCHAR(100), old5 VARCHAR(100), canadmin TINYINT, canusers TINYINT, canprojects TINYINT, cansampletypes TINYINT, canlocations TINYINT, canaddsamples TINYINT, caneditsamples TINYINT, cansplitsamples TINYINT, canretiresamples TINYINT, canbookout TINYINT, canbookin TINYINT, canmove TINYINT, canportable TINYINT);
INSERT INTO users VALUES (1,'ADMIN',@pw,NULL,0,0,0,0,NULL,NULL,NULL,NULL,NULL,1,1,1,1,1,1,1,1,1,1,1,1,1),(2,'LABUSER',@pw,'2024-01-01',0,0,0,0,NULL,NULL,NULL,NULL,NULL,0,0,0,0,1,1,1,0,0,1,1,1,0);
CREATE TABLE audits (ID INT, description VARCHAR(100), location VARCHAR(255), includesubs TINYINT, locksamples TINYINT, status VARCHAR(20));
INSERT INTO audits VALUES (1,'Freezer check','Dalritro / Freezer 1',1,0,'Closed');
CREATE TABLE auditdata (ID INT, auditid INT, location VARCHAR(255), samplenumber VARCHAR(20), scanlocation VARCHAR(255), checkinfo VARCHAR(20), exception VARCHAR(30), datetime DATETIME, technician VARCHAR(50));
INSERT INTO auditdata VALUES (1,1,'Dalritro / Freezer 1','S00000001',NULL,'Scanned','OK','2024-03-01 09:00:00','LABUSER');
CREATE TABLE alerts (ID INT, alertname VARCHAR(100), alerttype VARCHAR(20), project VARCHAR(100), batchnumber VARCHAR(50), samplenumber VARCHAR(20), userfieldindex VARCHAR(5), alertdate DATETIME, days VARCHAR(5), months VARCHAR(5), years VARCHAR(5));
INSERT INTO alerts VALUES (1,'Legacy review','project','Legacy A',NULL,NULL,NULL,NULL,'30',NULL,NULL),(2,'Batch L1 expiry','batch','Legacy A','L1',NULL,'19',NULL,NULL,'6',NULL);
CREATE TABLE company (ID INT, company VARCHAR(100), contact VARCHAR(100), add1 VARCHAR(100), add2 VARCHAR(100), add3 VARCHAR(100), town VARCHAR(100), county VARCHAR(100), postcode VARCHAR(20), tel VARCHAR(30));
INSERT INTO company VALUES (1,'Old Lab Ltd','J Smith','1 High St',NULL,NULL,'Leeds',NULL,'LS1 1AA','0113 000000');
CREATE TABLE samplelinks (ID INT, samplenumber VARCHAR(20), link VARCHAR(255));
INSERT INTO samplelinks VALUES (1,'S00000001','/data/s1.pdf');
CREATE TABLE batchlinks (ID INT, batchnumber VARCHAR(50), link VARCHAR(255));
CREATE TABLE defaultcolumns (ID INT, colname VARCHAR(50), colcaption VARCHAR(100), colorder INT, colshow TINYINT);
INSERT INTO defaultcolumns VALUES " + defaultColumns + @";
CREATE TABLE `columns` (ID INT AUTO_INCREMENT PRIMARY KEY, projectid INT, colname VARCHAR(50), colcaption VARCHAR(100), colorder INT, colshow TINYINT);
INSERT INTO `columns` (projectid,colname,colcaption,colorder,colshow) SELECT p.ID, d.colname, IF(d.colname='user19','Expiry',d.colcaption), d.colorder, d.colshow OR d.colname IN ('user01','user19') FROM defaultcolumns d JOIN projects p ORDER BY p.ID, d.ID;
CREATE TABLE userfields (projectid INT, fieldname VARCHAR(50), mandatory TINYINT);
INSERT INTO userfields VALUES (1,'user01',1);
CREATE TABLE dropdown (projectid INT, ddindex INT, ddtext VARCHAR(100));
INSERT INTO dropdown VALUES (1,1,'Red'),(1,1,'Green');
CREATE TABLE labels (ID INT, labelname VARCHAR(100), labeltype VARCHAR(20), width INT, height INT, across INT, gap INT, offseth INT, offsetv INT);
INSERT INTO labels VALUES (1,'Small sample','sample',50,25,1,0,0,0);
CREATE TABLE labelelements (ID INT, labelname VARCHAR(100), elementtype VARCHAR(20), x INT, y INT, rotation INT, pointsize INT, height INT, font VARCHAR(50), fixeddata VARCHAR(100), datafield VARCHAR(50));
INSERT INTO labelelements VALUES (1,'Small sample','code128',2,2,0,8,10,'Arial',NULL,'SampleNumber');
CREATE TABLE massunits (ID INT, unit VARCHAR(20));
INSERT INTO massunits VALUES (1,'mg'),(2,'ml');
CREATE TABLE messages (ID INT, datetime DATETIME, sender VARCHAR(50), username VARCHAR(50), message TEXT, messageread INT);
INSERT INTO messages VALUES (1,'2024-02-01 10:00:00','LABUSER','ADMIN','Box A is full',0),(2,'2024-02-02 11:00:00','ADMIN','LABUSER','Use Freezer 1',1);
CREATE TABLE projectusers (ID INT, username VARCHAR(50), project VARCHAR(100));
INSERT INTO projectusers VALUES (1,'ADMIN','Legacy A'),(2,'LABUSER','Legacy B');
CREATE TABLE reasons (ID INT, reason VARCHAR(100));
INSERT INTO reasons VALUES (1,'Expired');
CREATE TABLE sampletypes (ID INT, sampletype VARCHAR(100));
INSERT INTO sampletypes VALUES (1,'Serum'),(2,'Plasma');
CREATE TABLE searches (ID INT, search TEXT);
CREATE TABLE samples (ID INT, samplenumber VARCHAR(20), location VARCHAR(255), project VARCHAR(100), sublocation VARCHAR(10), sampletype VARCHAR(100), batchnumber VARCHAR(50), externalref VARCHAR(50), mass DOUBLE, measurement VARCHAR(20), reagent DOUBLE, introdatetime DATETIME, bookinout VARCHAR(10), lastbookin DATETIME, lastbookout DATETIME, notes TEXT, mysamples VARCHAR(50), parent VARCHAR(20), retired TINYINT, disposed TINYINT, " + userColumns + @");
INSERT INTO samples (ID,samplenumber,location,project,sublocation,sampletype,batchnumber,mass,measurement,introdatetime,bookinout,retired,disposed,user01,user19) VALUES
 (1,'S00000001','Dalritro / Freezer 1','Legacy A',NULL,'Serum','L1',1.5,'ml','2024-01-10 09:00:00','IN',0,0,'Red','2024-07-10'),
 (2,'S00000002','Dalritro / Freezer 1','Legacy A',NULL,'Serum','L1',2,'ml','2024-01-10 09:00:00','OUT',0,0,'Green',NULL),
 (3,'S00000003','Dalritro / Freezer 1 / Box A','Legacy B','A:1','Plasma','L2',NULL,NULL,'2024-01-11 09:00:00','IN',0,0,NULL,NULL);
CREATE TABLE history (ID INT AUTO_INCREMENT PRIMARY KEY, datetime DATETIME, project VARCHAR(100), samplenumber VARCHAR(20), batchnumber VARCHAR(50), actiontype VARCHAR(50), sampleaction TEXT, technician VARCHAR(50));
INSERT INTO history (datetime,project,samplenumber,batchnumber,actiontype,sampleaction,technician) VALUES ('2024-01-10 09:00:00','Legacy A','S00000001','L1','New sample','Sample added','ADMIN'),('2024-02-01 09:00:00','Legacy A','S00000002','L1','Book Out','Booked out','LABUSER');")
                .Replace("@pw", "'" + adminPassword + "'"), main);
            // The archive's one history row has pid 7, which the import must keep as historyid 7
            // in the target archive.
            TestDb.Sql(@"CREATE TABLE history (ID INT AUTO_INCREMENT PRIMARY KEY, pid INT, datetime DATETIME, project VARCHAR(100), samplenumber VARCHAR(20), batchnumber VARCHAR(50), actiontype VARCHAR(50), sampleaction TEXT, technician VARCHAR(50));
INSERT INTO history (pid,datetime,project,samplenumber,batchnumber,actiontype,sampleaction,technician) VALUES (7,'2022-05-01 08:00:00','Legacy A','S00000001','L1','Book In','Booked in','ADMIN');", archive);
        }

        /// <summary>
        /// Runs the job against a target built for it (so the shared test database is not replaced),
        /// with a source made beside it, then points the program back at the shared database.
        /// </summary>
        private void WithMigration(Action<string, string> job)
        {
            // Both names come from the shared database's name with a suffix, and each database
            // gets an "_arc" archive partner.
            string target = db.Name + "_mig", source = db.Name + "_v3";
            foreach (string name in new[] { target, target + "_arc", source, source + "_arc" })
                TestDb.Sql("CREATE DATABASE " + name);
            try
            {
                // The program is pointed at the new pair before BuildServerDB, so the build writes
                // there and leaves the shared database as it is.
                TestDb.Connect(target, target + "_arc");
                string error;
                Assert.True(DatabaseManager.BuildServerDB(DatabaseType.MySQL, out error), error);
                // Called after the build so the global settings come from the newly built target.
                ConfigManager.SetGlobal();
                // The password is read from the built target so that the source users' logins
                // still work after migration.
                MakeSource(source, source + "_arc", (string)TestDb.Sql("SELECT userpassword FROM users WHERE username='ADMIN'", target));
                job(target, source);
            }
            finally
            {
                // In finally, so all four databases are dropped even when an assertion fails.
                foreach (string name in new[] { target, target + "_arc", source, source + "_arc" })
                    TestDb.Sql("DROP DATABASE IF EXISTS " + name);
                // Reconnecting, resetting the settings and logging in as ADMIN leave
                // Config.CurrentUser set for the tests that run after this one.
                db.Connect();
                ConfigManager.SetGlobal();
                Config.CurrentUser = SecurityManager.Login("ADMIN", "SOKMJ");
            }
        }

        /// <summary>
        /// The scalar is converted to long, which is why the counts are compared with long literals
        /// such as 22L.
        /// </summary>
        private static long Count(string sql, string database) => Convert.ToInt64(TestDb.Sql(sql, database));

        [Fact]
        public void OlderMySqlDatabaseIsMigratedThenResetToItsBuiltState()
        {
            WithMigration((target, source) =>
            {
                string error;
                // The connection test and the count of the source's 3 samples both run before
                // anything is imported.
                Assert.True(DatabaseManager.TestImportConnections(DatabaseType.MySQL, null, null, TestDb.Server, source, source + "_arc", TestDb.User, TestDb.Password, out error), error);
                Assert.Equal(3, DatabaseManager.GetSampleCount(DatabaseType.MySQL, null, null, TestDb.Server, source, source + "_arc", TestDb.User, TestDb.Password));
                Assert.True(DatabaseManager.ImportDatabase(DatabaseType.MySQL, null, null, TestDb.Server, source, source + "_arc", TestDb.User, TestDb.Password, out error), error);

                // The box's 2 x 2 grid is worked out from its sublocations' XY values.
                Assert.Equal(22L, Count("SELECT boxcolumns * 10 + boxrows FROM locations WHERE longlocation='Dalritro / Freezer 1 / Box A'", target));
                // All three samples are linked through IDs to locations under Freezer 1 and to the
                // Legacy projects, which the source names only as text.
                Assert.Equal(3L, Count("SELECT COUNT(*) FROM samples JOIN locations l ON l.ID=samples.locationid JOIN projects p ON p.ID=samples.projectid WHERE l.longlocation LIKE 'Dalritro / Freezer 1%' AND p.projecttitle LIKE 'Legacy%'", target));
                Alert expiry = AlertManager.GetList(null).Single(a => a.Name == "Batch L1 expiry");
                // The batch alert's userfieldindex '19' and months '6' become User19 and 6 months,
                // described with the column caption "Expiry".
                Assert.Equal(new object[] { AlertDateField.User19, AlertIntervalType.Month, 6, "6 month(s) after Expiry" },
                    new object[] { expiry.DateFieldID, expiry.IntervalType, expiry.Intervals, expiry.ListDescription });
                // The project alert has no user field index, so its date field becomes the
                // introduction date.
                Assert.Equal(AlertDateField.IntroDateTime, AlertManager.GetList(null).Single(a => a.Name == "Legacy review").DateFieldID);
                // The source holds one unread message addressed to ADMIN.
                Assert.Equal(1, MessageManager.CheckUnread("ADMIN"));
                Assert.Equal(1L, Count("SELECT COUNT(*) FROM history WHERE historyid=7", target + "_arc"));
                // The two dropdown entries of project 1 become two combo items.
                Assert.Equal(2L, Count("SELECT COUNT(*) FROM userfieldcomboitems", target));
                Assert.True(SecurityManager.Login("LABUSER", "SOKMJ").Authenticated);

                // After the reset the target has no samples and one user, two locations remain,
                // and the archive history is empty again.
                Assert.True(DatabaseManager.ResetDatabases(DatabaseType.MySQL, out error), error);
                Assert.Equal(new[] { 0L, 1L, 2L, 0L }, new[] { Count("SELECT COUNT(*) FROM samples", target), Count("SELECT COUNT(*) FROM users", target),
                    Count("SELECT COUNT(*) FROM locations", target), Count("SELECT COUNT(*) FROM history", target + "_arc") });
            });
        }

        [Fact]
        public void MigrationRefusesASourceThatIsNotVersion3()
        {
            WithMigration((target, source) =>
            {
                // Only the version is changed, so the refusal can come only from the version
                // check.
                TestDb.Sql("UPDATE settings SET version='2.1.0.0'", source);
                string error;
                Assert.False(DatabaseManager.ImportDatabase(DatabaseType.MySQL, null, null, TestDb.Server, source, source + "_arc", TestDb.User, TestDb.Password, out error));
                Assert.Contains("version check failed", error);
                Assert.Contains("(2.1.0.0)", error);
                // No projects reach the target, so the import stops before it writes any data.
                Assert.Equal(0L, Count("SELECT COUNT(*) FROM projects", target));
            });
        }

        #endregion
    }
}

/*
 * Drives each Configuration job through the manager calls its dialog makes, then reads the results
 * back from the database. The constructor connects, reloads the settings and logs in. Each test
 * records the projects and users it creates, and Dispose removes them, deleting a project's
 * samples before the project itself. Tests that change shared settings or rows save the old values
 * first and put them back in finally blocks. Names get a static counter and random hex, so
 * repeated runs on the same database do not collide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxreRio.BL;
using IxreRio.BO;
using Xunit;

namespace IxreRio.Tests
{
    /// <summary>
    /// The Configuration jobs of the Administration tab, through the managers their dialogs call,
    /// as ADMIN on the database TestDb built. Shared settings and rows a test changes are put back.
    /// </summary>
    [Collection("Database")]
    public class ConfigurationJobTests : IDisposable
    {
        /// <summary>
        /// This counter is shared by every instance in the process and is paired with a GUID
        /// fragment in Unique.
        /// </summary>
        private static int counter;
        private readonly TestDb db;
        /// <summary>
        /// These are IDs of projects made by NewProject, and Dispose deletes them.
        /// </summary>
        private readonly List<int> projects = new List<int>();
        /// <summary>
        /// These are names of users made by NewUser or added by hand, and Dispose deletes them.
        /// </summary>
        private readonly List<string> users = new List<string>();

        public ConfigurationJobTests(TestDb db)
        {
            this.db = db;
            // Connect has to come first, because the settings load and the login after it read the
            // database.
            db.Connect();
            ConfigManager.SetGlobal();
            // Reloading the settings means each test starts from the stored values, not from ones
            // an earlier test left in Config.
            Config.CurrentUser = SecurityManager.Login("ADMIN", "SOKMJ");
        }

        // The projects, samples and users a test added go again, so the built row counts other
        // tests check stay as they were.
        public void Dispose()
        {
            foreach (int id in projects)
            {
                // Any samples a test added under the project are removed with plain SQL before the
                // project, so no sample is left pointing at a deleted project.
                db.Query("DELETE FROM samples WHERE projectid=" + id);
                ProjectManager.Delete(id);
            }
            foreach (string name in users) SecurityManager.Delete(SecurityManager.GetUser(name));
            // Reloading here drops Config values a test set without saving, such as
            // AdvancedSecurity in the expired-password test, so they cannot leak into the next
            // test.
            ConfigManager.SetGlobal();
        }

        /// <summary>
        /// For example, with counter at 4, Unique("Cfg") gives "Cfg5" followed by four hex
        /// characters of a new GUID.
        /// </summary>
        private static string Unique(string prefix) => prefix + (++counter) + Guid.NewGuid().ToString("N").Substring(0, 4);

        private Project NewProject()
        {
            Project project = new Project() { Name = Unique("Cfg") };
            // Save returns a positive count and fills project.ID, which is recorded for cleanup.
            // The project is then read again so callers get its stored users and user fields.
            Assert.True(ProjectManager.Save(project) > 0);
            projects.Add(project.ID);
            return ProjectManager.GetSingle(project.ID);
        }

        private string NewUser()
        {
            string name = Unique("U");
            // Only the name is set. Later tests rely on the defaults a new user gets, such as a
            // forced password change and the starting password passed to ChangePassword.
            Assert.True(SecurityManager.SaveUser(new SystemUser() { UserName = name }) > 0);
            users.Add(name);
            return name;
        }

        // frmSettings: saved, read back at the next start, and the password rules follow them.
        [Fact]
        public void SystemSettingsAreReadBackAndAdvancedSecurityRulesFollow()
        {
            // The current values are kept so the finally block can restore the shared settings
            // even when an assert fails.
            bool advanced = Config.AdvancedSecurity, logout = Config.AutoLogout;
            int interval = Config.AutoLogoutInterval;
            string csv = Config.CSVFieldSeparator;
            try
            {
                Config.AdvancedSecurity = true; Config.AutoLogout = true; Config.AutoLogoutInterval = 7; Config.CSVFieldSeparator = ";";
                Assert.Equal(1, ConfigManager.Save());
                // The in-memory values are changed so the asserts after SetGlobal can only pass if
                // the saved values were loaded back.
                Config.AdvancedSecurity = false; Config.AutoLogoutInterval = 0; Config.CSVFieldSeparator = ",";
                ConfigManager.SetGlobal();
                Assert.True(Config.AdvancedSecurity && Config.AutoLogout);
                Assert.Equal(7, Config.AutoLogoutInterval);
                Assert.Equal(";", Config.CSVFieldSeparator);

                string user = NewUser(), error;
                // A three-character password is refused under advanced security. The error comes
                // back through the out parameter rather than as an exception.
                SecurityManager.ChangePassword(user, "PASSWORD", "ABC", "ABC", out error);
                Assert.Equal("Password must be at least 6 characters.", error);
            }
            finally
            {
                Config.AdvancedSecurity = advanced; Config.AutoLogout = logout; Config.AutoLogoutInterval = interval; Config.CSVFieldSeparator = csv;
                ConfigManager.Save();
            }
        }

        // frmUserPreferences: the printers and the warning level stay with this machine (registry).
        [Fact]
        public void PrintersAndLongListWarningLevelAreReadBack()
        {
            // Null printers are kept as empty strings for the restore.
            string report = Config.ReportPrinter ?? "", label = Config.LabelPrinter ?? "";
            int level = Config.ListCountWarningLevel;
            try
            {
                Config.ReportPrinter = "Office"; Config.LabelPrinter = "Labels"; Config.ListCountWarningLevel = 250;
                ConfigManager.Save();
                Config.ReportPrinter = Config.LabelPrinter = null; Config.ListCountWarningLevel = 0;
                ConfigManager.SetGlobal();
                Assert.Equal("Office", Config.ReportPrinter);
                Assert.Equal("Labels", Config.LabelPrinter);
                Assert.Equal(250, Config.ListCountWarningLevel);
            }
            finally
            {
                Config.ReportPrinter = report; Config.LabelPrinter = label; Config.ListCountWarningLevel = level;
                ConfigManager.Save();
            }
        }

        // frmCompany: one record, replaced on each save; its address heads the reports.
        [Fact]
        public void CompanyIsOneRecordWhoseAddressHeadsTheReports()
        {
            // The record found here may be null on a fresh database, and that decides how the
            // finally block restores things.
            Company before = CompanyManager.Get();
            try
            {
                Assert.Equal(1, CompanyManager.Save(new Company() { ID = 1, Name = "First Lab", Town = "Leeds" }));
                // Saving again with ID 1 replaces the first record, so its name and town are gone.
                Assert.Equal(1, CompanyManager.Save(new Company() { ID = 1, Name = "Second Lab", Address1 = "1 Mill Lane", Town = "York", Telephone = "0113" }));
                // AddressString joins the name, address line and town with commas and puts the
                // telephone on a new line after "Tel: ". Fields left unset in the second save do
                // not appear.
                Assert.Equal("Second Lab, 1 Mill Lane, York\r\nTel: 0113", CompanyManager.Get().AddressString);
                // The count is still one after two saves, which shows the record was replaced and
                // not inserted again.
                Assert.Equal(1L, Convert.ToInt64(db.Query("SELECT COUNT(*) FROM company")));
            }
            finally
            {
                // With no earlier record, the table is emptied instead of having a record saved
                // back.
                if (before != null) CompanyManager.Save(before);
                else db.Query("DELETE FROM company");
            }
        }

        // frmUsers: a new name is checked, then rights and projects are saved; retiring hides the user.
        [Fact]
        public void NewUserGetsRightsAndProjectsAndRetiringHidesIt()
        {
            // ADMIN already exists, so its name is refused, while a random new name is accepted.
            Assert.False(SecurityManager.CheckNewUserName("ADMIN"));
            Assert.True(SecurityManager.CheckNewUserName("NEW" + Guid.NewGuid().ToString("N").Substring(0, 8)));
            string name = NewUser();

            Project project = NewProject();
            SystemUser user = SecurityManager.GetUser(name);
            user.CanAddSamples = user.CanBookOut = true;
            user.Projects = new ProjectList() { project };
            Assert.True(SecurityManager.SaveUser(user) > 0);

            user = SecurityManager.GetUser(name);
            // Rights that were not set stay off, and the user keeps its forced password change
            // after this second save.
            Assert.True(user.CanAddSamples && user.CanBookOut && !user.CanAdmin && user.ForcePasswordChange);
            Assert.Equal(new[] { project.ID }, user.Projects.Select(p => p.ID));
            // The link shows from both sides: in the user's projects and in the project's users.
            Assert.Contains(ProjectManager.GetSingle(project.ID).Users, u => u.UserName == name);

            // A brand-new user saved with a project keeps it.
            string second = Unique("U");
            users.Add(second);
            Assert.True(SecurityManager.SaveUser(new SystemUser() { UserName = second, Projects = new ProjectList() { project } }) > 0);
            Assert.Equal(new[] { project.ID }, SecurityManager.GetUser(second).Projects.Select(p => p.ID));

            user.Retired = true;
            SecurityManager.SaveUser(user);
            // Retiring only filters the Current list. The user row stays, and All still returns
            // it.
            Assert.DoesNotContain(SecurityManager.GetUserList(UserListFilter.Current), u => u.UserName == name);
            Assert.Contains(SecurityManager.GetUserList(UserListFilter.All), u => u.UserName == name);
        }

        // frmLogin: with advanced security an old password is seen as expired when the user is
        // picked, before any password is typed; changing it clears that.
        [Fact]
        public void ExpiredPasswordIsSeenBeforeLoginAndChangingItClearsIt()
        {
            string name = NewUser(), error;
            SystemUser user = SecurityManager.GetUser(name);
            user.ForcePasswordChange = false;
            // PasswordExpired is worked out when the user is read, from this date and the advanced
            // security setting at that moment. So the same 91-day-old date reads as expired only
            // after the switch below.
            user.LastPWChangeDate = DateTime.Today.AddDays(-91);
            SecurityManager.SaveUser(user);

            Assert.False(SecurityManager.GetUser(name).PasswordExpired);
            // This is not restored here, because Dispose reloads the saved settings.
            Config.AdvancedSecurity = true;
            Assert.True(SecurityManager.GetUser(name).PasswordExpired);

            // The next call still succeeds with the old password, so this mismatched call stored
            // nothing.
            SecurityManager.ChangePassword(name, "PASSWORD", "FREEZER9", "FREEZER8", out error);
            Assert.Equal("New passwords do not match.", error);
            SecurityManager.ChangePassword(name, "PASSWORD", "FREEZER9", "FREEZER9", out error);
            Assert.Null(error);
            // A successful change clears the expiry the next time the user is read.
            Assert.False(SecurityManager.GetUser(name).PasswordExpired);
        }

        // frmChangePassword for ADMIN from the login dialog.
        [Fact]
        public void AdministratorChangesItsOwnPassword()
        {
            string error;
            Config.AdvancedSecurity = false;
            try
            {
                SecurityManager.ChangePassword("ADMIN", "WRONG", "BIOBANK1", "BIOBANK1", out error);
                Assert.Equal("Current password is incorrect.", error);
                SecurityManager.ChangePassword("ADMIN", "SOKMJ", "BIOBANK1", "BIOBANK1", out error);
                Assert.Null(error);
                // Login returns a user with Authenticated false for the old password rather than
                // throwing.
                Assert.False(SecurityManager.Login("ADMIN", "SOKMJ").Authenticated);
                Assert.True(SecurityManager.Login("ADMIN", "BIOBANK1").Authenticated);
            }
            finally
            {
                // ADMIN's password is put back because every test's constructor logs in with it.
                SecurityManager.ChangePassword("ADMIN", "BIOBANK1", "SOKMJ", "SOKMJ", out error);
            }
        }

        // frmProjects, frmUserFields and frmUserFieldDDItems.
        [Fact]
        public void ProjectNameIsUniqueAndItsUserFieldKeepsTheDropDownOrder()
        {
            Project project = NewProject();
            // CheckName takes the ID being edited. With 0, a new project, the existing name
            // clashes, but the project's own ID lets it keep its name.
            Assert.False(ProjectManager.CheckName(0, project.Name));
            Assert.True(ProjectManager.CheckName(project.ID, project.Name));
            Assert.Contains(project.Users, u => u.UserName == "ADMIN");

            // A new project already has its user fields. The first one is switched on and given a
            // label and drop-down items.
            SampleField field = project.UserFields[0];
            field.UserFieldInUse = true;
            field.DisplayName = "Tumour site";
            field.UserFieldComboItems = new List<string>() { "Lung", "Liver", "Breast" };
            Assert.True(SampleFieldManager.Save(project.UserFields) > 0);
            field = ProjectManager.GetSingle(project.ID).UserFields[0];
            Assert.Equal("Tumour site", field.DisplayName);
            // The items come back in the order they were given, not sorted.
            Assert.Equal(new[] { "Lung", "Liver", "Breast" }, field.UserFieldComboItems);

            Assert.True(ProjectManager.CheckDelete(project.ID));
            ProjectManager.Delete(project.ID);
            Assert.DoesNotContain(ProjectManager.GetList(), p => p.ID == project.ID);
        }

        // A project, and a sample type, that samples use cannot be deleted.
        [Fact]
        public void ProjectAndSampleTypeInUseCannotBeDeleted()
        {
            Project project = NewProject();
            Location root = LocationManager.GetRootLocation();
            string type = Unique("Type");
            // The type name is never added through SampleTypeManager, yet one sample using it is
            // enough to block its deletion.
            Sample sample = new Sample() { Type = type, Project = project, ProjectID = project.ID, Location = root, LocationID = root.ID };
            Assert.Equal(1, SampleManager.Add(sample, 1));
            Assert.False(ProjectManager.CheckDelete(project.ID));
            Assert.False(SampleTypeManager.CheckDelete(type));
        }

        // frmProjectColumns with Project(0): the order and ticks are what the grid and new projects get.
        [Fact]
        public void DefaultColumnOrderIsWhatTheGridAndNewProjectsGet()
        {
            SampleFieldList fields = SampleFieldManager.GetList(0);
            // The old order and ticks are kept by field ID so the finally block can restore the
            // shared defaults of project 0.
            var before = fields.ToDictionary(f => f.ID, f => Tuple.Create(f.DisplayOrderIndex, f.ShowInList));
            try
            {
                List<SampleField> ordered = fields.OrderBy(f => f.DisplayOrderIndex).ToList();
                SampleField type = ordered.Single(f => f.SQLColumnName == "sampletype");
                ordered.Remove(type);
                // sampletype moves to the second place. If it had index 5, renumbering from 1
                // gives it 2, and the fields that were 2 to 4 become 3 to 5.
                ordered.Insert(1, type);
                ordered.Single(f => f.SQLColumnName == "reagent").ShowInList = false;
                for (int i = 0; i < ordered.Count; i++) ordered[i].DisplayOrderIndex = i + 1;
                // ordered holds the same objects as fields, so saving fields stores the new
                // indexes.
                Assert.True(SampleFieldManager.Save(fields) > 0);

                // A project made after the change is checked along with project 0, which shows
                // that new projects take the current defaults.
                foreach (int projectID in new[] { 0, NewProject().ID })
                {
                    List<SampleField> shown = SampleFieldManager.GetDisplayList(projectID).Where(f => f.ShowInList).ToList();
                    // samplenumber has to be first in the defaults already, because only
                    // sampletype was moved.
                    Assert.Equal(new[] { "samplenumber", "sampletype" }, shown.Take(2).Select(f => f.SQLColumnName));
                    Assert.DoesNotContain(shown, f => f.SQLColumnName == "reagent");
                }
            }
            finally
            {
                foreach (SampleField f in fields) { f.DisplayOrderIndex = before[f.ID].Item1; f.ShowInList = before[f.ID].Item2; }
                SampleFieldManager.Save(fields);
            }
        }

        // frmSampleTypes: unique names; a project offers only the types ticked for it.
        [Fact]
        public void SampleTypeNameIsUniqueAndOnlyTickedProjectsOfferIt()
        {
            string name = Unique("Type");
            // The name is free before Add and taken after it.
            Assert.True(SampleTypeManager.CheckNewName(0, name));
            Assert.True(SampleTypeManager.Add(0, name) > 0);
            Assert.False(SampleTypeManager.CheckNewName(0, name));

            Project project = NewProject();
            SampleType type = SampleTypeManager.GetList().Single(t => t.Name == name);
            // A new type is offered to no project until that project is in its Projects list and
            // the type is saved.
            Assert.DoesNotContain(SampleTypeManager.GetListByProjectID(project.ID), t => t.Name == name);
            type.Projects = new ProjectList() { project };
            Assert.Equal(1, SampleTypeManager.Save(type));
            Assert.Contains(SampleTypeManager.GetListByProjectID(project.ID), t => t.Name == name);

            Assert.True(SampleTypeManager.CheckDelete(name));
            // Delete takes the ID, while CheckDelete takes the name.
            SampleTypeManager.Delete(type.ID);
            Assert.DoesNotContain(SampleTypeManager.GetList(), t => t.Name == name);
        }

        // frmUnits
        [Fact]
        public void UnitNameIsUniqueAndSelectedUnitsAreDeleted()
        {
            // The unit column holds five characters.
            string first = "u" + Guid.NewGuid().ToString("N").Substring(0, 4), second = "v" + first.Substring(1);
            // Both names are five characters and share the same four hex digits, so they differ
            // only in the first letter.
            Assert.True(AmountUnitManager.Add(first) > 0);
            Assert.True(AmountUnitManager.Add(second) > 0);
            // CheckUOMName returns false for a name in use, and true once that name is free again.
            Assert.False(AmountUnitManager.CheckUOMName(first));

            List<int> ids = AmountUnitManager.GetList().Where(u => u.Name == first || u.Name == second).Select(u => u.ID).ToList();
            // Delete takes a list of IDs and returns how many units it removed.
            Assert.Equal(2, AmountUnitManager.Delete(ids));
            Assert.True(AmountUnitManager.CheckUOMName(first));
        }

        // frmReasons: a reason is unique within its type only.
        [Fact]
        public void ReasonIsUniqueWithinItsTypeOnly()
        {
            string text = Unique("Expired");
            Assert.True(ReasonManager.Add(ReasonType.Disposal, text) > 0);
            Assert.False(ReasonManager.CheckNewReason(ReasonType.Disposal, text));
            Assert.True(ReasonManager.CheckNewReason(ReasonType.BookOut, text));
            // The same text under Disposal and under BookOut counts as two separate reasons.
            Assert.True(ReasonManager.Add(ReasonType.BookOut, text) > 0);

            // GetAll covers every type, so both entries are found and deleted in one call.
            List<int> ids = ReasonManager.GetAll().Where(r => r.Text == text).Select(r => r.ID).ToList();
            // Only the BookOut entry shows up in that type's list.
            Assert.Single(ReasonManager.GetList(ReasonType.BookOut), r => r.Text == text);
            Assert.Equal(2, ReasonManager.Delete(ids));
            Assert.DoesNotContain(ReasonManager.GetList(ReasonType.Disposal), r => r.Text == text);
        }
    }
}

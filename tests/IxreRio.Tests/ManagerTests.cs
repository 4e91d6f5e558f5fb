/*
 * Drives the managers' business rules on security, locations, samples and labels, one rule per
 * test. It goes through the public manager calls and, for label elements, through the data-access
 * layer. NewLocation and NewSample build fresh, uniquely named fixtures. By default that is a
 * freezer under the root, and a Blood sample in a new project of its own, placed in the first free
 * cell if the location has one. Tests that change static Config settings rely on Dispose, which
 * xUnit runs after each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxreRio.BL;
using IxreRio.BO;
using IxreRio.DA;
using Xunit;

namespace IxreRio.Tests
{
    /// <summary>
    /// The rules the managers check, run against the database TestDb built, as ADMIN.
    /// </summary>
    [Collection("Database")]
    public class ManagerTests : IDisposable
    {
        /// <summary>
        /// Static, so it keeps counting across the instances xUnit creates for each test.
        /// </summary>
        private static int counter;

        public ManagerTests(TestDb db)
        {
            // SetGlobal after connecting loads the stored settings before each test starts.
            db.Connect();
            ConfigManager.SetGlobal();
        }

        // Settings a test changed go back to the stored ones.
        public void Dispose() => ConfigManager.SetGlobal();

        private static string Unique(string prefix) => prefix + (++counter);

        private static Location NewLocation(Location parent = null, LocationType type = LocationType.Freezer, int cols = 0, int rows = 0)
        {
            // A missing parent means the root location.
            parent = parent ?? LocationManager.GetRootLocation();
            string name = Unique("Loc");
            Location loc = new Location(0, name, type) { FullPath = parent.FullPath + " / " + name, ParentID = parent.ID, BoxColumns = cols, BoxRows = rows, BoxColSequencing = BoxDimensionSequencing.Numeric, BoxRowSequencing = BoxDimensionSequencing.Alphabetic };
            Assert.True(LocationManager.Save(loc) > 0);
            return LocationManager.GetSingle(loc.ID);
        }

        private static Sample NewSample(Location loc = null, string extRef = null, int quantity = 1)
        {
            Project project = new Project() { Name = Unique("Project") };
            Assert.True(ProjectManager.Save(project) > 0);
            Sample s = new Sample() { Type = "Blood", ExternalRef = extRef, Project = ProjectManager.GetSingle(project.ID), Location = loc ?? NewLocation() };
            s.ProjectID = s.Project.ID;
            s.LocationID = s.Location.ID;
            // If the location offers no cell, FirstOrDefault gives null and ?. leaves
            // SubLocationXY null. Otherwise the first free cell, such as 1:A, is used.
            s.SubLocationXY = s.Location.AvailableSubLocations.FirstOrDefault()?.XY;
            Assert.Equal(quantity, SampleManager.Add(s, quantity));
            // Only a single sample is reloaded. With several, the caller gets null and reads them
            // back through the location.
            return quantity == 1 ? SampleManager.GetSingle(s.ID) : null;
        }

        private static List<int> IDs(params Sample[] samples) => samples.Select(s => s.ID).ToList();

        #region Security

        [Fact]
        public void AdminLogsInWithDefaultPasswordAndWrongOneIsRefused()
        {
            // Login returns a session whose Authenticated flag shows whether the password was
            // right, and returns null for an unknown user name.
            Assert.True(SecurityManager.Login("ADMIN", "SOKMJ").Authenticated);
            Assert.False(SecurityManager.Login("ADMIN", "WRONG").Authenticated);
            Assert.Null(SecurityManager.Login("NOBODY", "SOKMJ"));
        }

        private static SystemUser NewUser()
        {
            // Only a name is set, so the user gets the defaults checked below: a forced password
            // change and the password PASSWORD.
            SystemUser user = new SystemUser() { UserName = Unique("USER") };
            Assert.True(SecurityManager.SaveUser(user) > 0);
            return SecurityManager.GetUser(user.UserName);
        }

        [Fact]
        public void NewUserMustChangeTheDefaultPassword()
        {
            SystemUser user = NewUser();
            Assert.True(user.ForcePasswordChange);
            Assert.True(SecurityManager.Login(user.UserName, "PASSWORD").Authenticated);
            // CheckNewUserName refuses a name already in use.
            Assert.False(SecurityManager.CheckNewUserName(user.UserName));
            string error;
            // Each failed change reports its reason through error. ADMIN is refused as a new
            // password, and confirmations that do not match are refused too.
            SecurityManager.ChangePassword(user.UserName, "PASSWORD", "ADMIN", "ADMIN", out error);
            Assert.Equal("The password you entered is not allowed.", error);
            SecurityManager.ChangePassword(user.UserName, "PASSWORD", "SECRET1", "SECRET2", out error);
            Assert.Equal("New passwords do not match.", error);
            // A valid change sets error to null, clears the forced change and makes the new
            // password work.
            SecurityManager.ChangePassword(user.UserName, "PASSWORD", "SECRET1", "SECRET1", out error);
            Assert.Null(error);
            Assert.False(SecurityManager.GetUser(user.UserName).ForcePasswordChange);
            Assert.True(SecurityManager.Login(user.UserName, "SECRET1").Authenticated);
        }

        [Fact]
        public void AdvancedSecurityLocksOutAfterFailedAttemptsAndExpiresPasswords()
        {
            SystemUser user = NewUser();
            Config.AdvancedSecurity = true;
            // With three attempts allowed, two failures leave the user unlocked. The third failure
            // locks the account and sets LoginAttemptsExceeded.
            Config.LockOutAttempts = 3;
            SecurityManager.Login(user.UserName, "WRONG");
            SecurityManager.Login(user.UserName, "WRONG");
            Assert.False(SecurityManager.GetUser(user.UserName).LockedOut);
            Assert.True(SecurityManager.Login(user.UserName, "WRONG").LoginAttemptsExceeded);
            Assert.True(SecurityManager.GetUser(user.UserName).LockedOut);

            SystemUser other = NewUser();
            Assert.False(SecurityManager.Login(other.UserName, "PASSWORD").PasswordExpired);
            // Setting the last change 91 days back and saving makes the next login report an
            // expired password.
            other.LastPWChangeDate = DateTime.Today.AddDays(-91);
            SecurityManager.SaveUser(other);
            Assert.True(SecurityManager.Login(other.UserName, "PASSWORD").PasswordExpired);
        }

        #endregion

        #region Locations

        [Fact]
        public void LocationNamesAndReferencesMustBeUniqueUnderOneParent()
        {
            Location loc = NewLocation();
            // CheckName is true when the name is free. The location's own name clashes under its
            // parent unless its ID is passed to leave it out, and it is free under the location
            // itself.
            Assert.False(LocationManager.CheckName(loc.Name, loc.ParentID));
            Assert.True(LocationManager.CheckName(loc.Name, loc.ParentID, loc.ID));
            Assert.True(LocationManager.CheckName(loc.Name, loc.ID));
            loc.ExternalRef = Unique("REF");
            Assert.True(LocationManager.Save(loc, loc.Name) > 0);
            // A reference in use is refused for a new location (ID 0) but allowed for the location
            // that owns it.
            Assert.False(LocationManager.CheckExtRef(loc.ExternalRef, 0));
            Assert.True(LocationManager.CheckExtRef(loc.ExternalRef, loc.ID));
        }

        [Fact]
        public void RenameRewritesChildPathsAndRecordsSampleHistory()
        {
            Location parent = NewLocation();
            Location child = NewLocation(parent, LocationType.Shelf);
            Sample sample = NewSample(parent);
            // A quote, backslash or wildcard in the old name must not hide the children.
            foreach (string name in new[] { Unique(@"O'Neil\50%_"), Unique("Renamed") })
            {
                // oldName is read before each rename, so the second pass renames from the name
                // with special characters.
                string oldName = parent.Name;
                parent.Name = name;
                Assert.Equal(parent.ID, LocationManager.Save(parent, oldName));
                Assert.Equal(parent.FullPath + " / " + child.Name, LocationManager.GetSingle(child.ID).FullPath);
            }
            // The sample in the renamed location gets a history entry.
            Assert.Contains(SampleManager.GetHistory(sample.ID), h => h.ActionType == "Location renamed");
        }

        [Fact]
        public void MoveRefusesANameTakenAtTheTarget()
        {
            Location target = NewLocation();
            Location moving = NewLocation();
            Sample sample = NewSample(moving);
            // A successful move returns a positive ID and rewrites the path under the target.
            Assert.True(LocationManager.Move(moving, target) > 0);
            Location moved = LocationManager.GetSingle(moving.ID);
            Assert.Equal(target.FullPath + " / " + moving.Name, moved.FullPath);
            Assert.Contains(SampleManager.GetHistory(sample.ID), h => h.ActionType == "Location moved");

            Location twin = NewLocation();
            // A shelf with twin's name is placed under target first, so moving twin there returns
            // -1.
            LocationManager.Save(new Location(0, twin.Name, LocationType.Shelf) { FullPath = target.FullPath + " / " + twin.Name, ParentID = target.ID });
            Assert.Equal(-1, LocationManager.Move(twin, target));
        }

        [Fact]
        public void DeleteIsRefusedWhileALocationHasChildrenOrSamples()
        {
            Location parent = NewLocation();
            Location child = NewLocation(parent, LocationType.Shelf);
            NewSample(child);
            // The parent has a child and the child has a sample, so both checks fail, and Delete
            // itself refuses too.
            Assert.False(LocationManager.CheckDelete(parent.ID));
            Assert.False(LocationManager.CheckDelete(child.ID));
            Assert.False(LocationManager.Delete(child.ID));
            Location empty = NewLocation(parent, LocationType.Shelf);
            Assert.True(LocationManager.CheckDelete(empty.ID));
            Assert.True(LocationManager.Delete(empty.ID));
            // After a delete, GetSingle returns null.
            Assert.Null(LocationManager.GetSingle(empty.ID));
        }

        [Fact]
        public void DuplicateCopiesTheSubtreeWithoutSamples()
        {
            Location source = NewLocation();
            // The source holds a shelf with a 2 x 2 box inside, plus one sample of its own.
            NewLocation(NewLocation(source, LocationType.Shelf), LocationType.Box, 2, 2);
            NewSample(source);
            string name = Unique("Copy");
            int id = LocationManager.Duplicate(source, name);
            Assert.True(id > 0);
            Location copy = LocationManager.GetSingle(id);
            // The copy sits beside the source, with the source's parent path plus the new name.
            Assert.Equal(source.ParentPath + " / " + name, copy.FullPath);
            LocationList all = LocationManager.GetChildren(copy, true);
            // The copy's recursive child list holds the copied shelf and box, and no sample was
            // copied.
            Assert.Equal(2, all.Count);
            Assert.Contains(all, l => l.Type == LocationType.Box && l.BoxColumns == 2 && l.FullPath.StartsWith(copy.FullPath + " / "));
            Assert.Empty(SampleManager.GetSamplesByLocation(copy));
        }

        #endregion

        #region Samples

        [Fact]
        public void AddRefusesATakenExternalReferenceAndFillsBoxCellsInOrder()
        {
            Sample first = NewSample(extRef: Unique("EXT"));
            // Numbers are S plus the ID padded to eight digits, e.g. ID 42 gives S00000042.
            Assert.Equal("S" + first.ID.ToString("00000000"), first.Number);
            Sample copy = new Sample(first) { HistoryItems = new SampleHistoryItemList() };
            // A copy with the same external reference is refused with -1.
            Assert.Equal(-1, SampleManager.Add(copy, 1));

            Location box = NewLocation(type: LocationType.Box, cols: 2, rows: 2);
            NewSample(box, quantity: 3);
            Location filled = LocationManager.GetSingle(box.ID);
            // Three samples in a 2 x 2 box take 1:A, 1:B and 2:A, leaving 2:B as the only free
            // cell.
            Assert.Equal(new[] { "1:A", "1:B", "2:A" }, filled.Samples.Select(s => s.SubLocationXY).OrderBy(x => x));
            Assert.Equal("2:B", filled.AvailableSubLocations.Single().XY);
        }

        [Fact]
        public void NewSampleIsBookedInWhenSoConfigured()
        {
            Config.BookSampleInAfterCreate = true;
            // BookSampleInAfterCreate decides the status when a sample is created. With it off,
            // the sample stays out and has no book-in time.
            Assert.Equal(SampleBookingStatus.In, NewSample().BookingStatus);
            Config.BookSampleInAfterCreate = false;
            Sample sample = NewSample();
            Assert.Equal(SampleBookingStatus.Out, sample.BookingStatus);
            Assert.Null(sample.LastBookInDateTime);
        }

        [Fact]
        public void UpdateRecordsWhatChanged()
        {
            Sample sample = NewSample();
            // The copy holds the values from before the edit, and Update compares against it to
            // write the history.
            Sample old = new Sample(sample);
            sample.BatchNumber = "B1";
            sample.HistoryItems = new SampleHistoryItemList();
            Assert.Equal(1, SampleManager.Update(sample, old));
            Assert.Equal("B1", SampleManager.GetSingle(sample.ID).BatchNumber);
            // A batch number that was never set shows as (Empty) in the history text.
            Assert.Contains(SampleManager.GetHistory(sample.ID, SampleHistoryFilter.Edits), h => h.ActionDetails.Contains("Batch number changed from (Empty) to B1"));
        }

        [Fact]
        public void EditLockIsSeenByTheNextReader()
        {
            Sample sample = NewSample();
            // Reading with lockEdit sets the lock. The locking read is not told of another user,
            // but the next read is.
            Assert.False(SampleManager.GetSingle(sample.ID, lockEdit: true).LockedOtherUser);
            Assert.True(SampleManager.GetSingle(sample.ID).LockedOtherUser);
            SampleList list;
            // The retire check counts the locked sample and puts nothing in the out list.
            Assert.Equal(1, SampleManager.GetRetireResult(IDs(sample), out list).LockedEditCount);
            Assert.Empty(list);
        }

        [Fact]
        public void MoveIntoABoxTakesFreeCellsAndOutOfItClearsThem()
        {
            Location box = NewLocation(type: LocationType.Box, cols: 3, rows: 1);
            Sample a = NewSample(), b = NewSample();
            // Moving two samples into a 3 x 1 box fills its cells in order, 1:A then 2:A.
            Assert.Equal(2, SampleManager.Move(new SampleList { a, b }, box));
            Assert.Equal("1:A", SampleManager.GetSingle(a.ID).SubLocationXY);
            Assert.Equal("2:A", SampleManager.GetSingle(b.ID).SubLocationXY);
            Location shelf = NewLocation();
            SampleManager.Move(new SampleList { SampleManager.GetSingle(a.ID) }, shelf);
            Sample moved = SampleManager.GetSingle(a.ID);
            Assert.Equal(shelf.ID, moved.LocationID);
            // Moving out to a freezer with no columns or rows clears the cell and records the path
            // in the movement history.
            Assert.Null(moved.SubLocationXY);
            Assert.Contains(SampleManager.GetHistory(a.ID, SampleHistoryFilter.Movements), h => h.ActionDetails.Contains(shelf.FullPath));
        }

        [Fact]
        public void BookingChangesOnlySamplesNotAlreadyInThatState()
        {
            Config.BookSampleInAfterCreate = true;
            Sample sample = NewSample();
            SampleManager.BookInOut(new SampleList { sample }, SampleBookingStatus.Out, new Reason() { Text = "Analysis" });
            Sample booked = SampleManager.GetSingle(sample.ID);
            Assert.Equal(SampleBookingStatus.Out, booked.BookingStatus);
            // The reason text is written into the history details.
            Assert.Contains(SampleManager.GetHistory(sample.ID), h => h.ActionDetails.Contains("Reason: Analysis"));
            int before = SampleManager.GetHistory(sample.ID).Count;
            SampleManager.BookInOut(new SampleList { booked }, SampleBookingStatus.Out);
            // Booking out a sample that is already out adds no history.
            Assert.Equal(before, SampleManager.GetHistory(sample.ID).Count);
            SampleManager.BookInOut(new SampleList { booked }, SampleBookingStatus.In);
            Assert.Equal(SampleBookingStatus.In, SampleManager.GetSingle(sample.ID).BookingStatus);
            // There are three booking entries: the book-in at creation, the book-out and the
            // book-in.
            Assert.Equal(3, SampleManager.GetHistory(sample.ID, SampleHistoryFilter.BookInOut).Count);
        }

        [Fact]
        public void RetireAndDisposeFollowTheBookedInSetting()
        {
            Config.BookSampleInAfterCreate = true;
            // With retiring booked-in samples disallowed, the retire and dispose checks count the
            // sample as booked in, and Retire changes nothing.
            Config.AllowRetireAfterBookIn = false;
            Sample bookedIn = NewSample();
            SampleList list;
            SampleUpdateResult result = SampleManager.GetRetireResult(IDs(bookedIn), out list);
            Assert.Equal(1, result.RetiredBookedInCount);
            Assert.False(result.Success);
            Assert.Equal(1, SampleManager.GetDisposeResult(IDs(bookedIn), out list).DisposedBookedInCount);
            Assert.Equal(0, SampleManager.Retire(IDs(bookedIn)).SuccessCount);

            Config.AllowRetireAfterBookIn = true;
            // Once allowed, the retire succeeds. A second check then finds the sample already
            // retired, and unretiring it leaves it not retired.
            Assert.Equal(1, SampleManager.Retire(IDs(bookedIn)).SuccessCount);
            Assert.True(SampleManager.GetSingle(bookedIn.ID).Retired);
            Assert.Equal(1, SampleManager.GetRetireResult(IDs(bookedIn), out list).AlreadyRetiredCount);
            Assert.Equal(1, SampleManager.Unretire(IDs(bookedIn)).SuccessCount);
            Assert.Equal(1, SampleManager.GetUnretireResult(IDs(bookedIn), out list).NotRetiredCount);
        }

        [Fact]
        public void DisposeMovesToTheDisposedLocationOnce()
        {
            Sample sample = NewSample(NewLocation(type: LocationType.Box, cols: 2, rows: 2));
            // The sample moves to the disposed location and loses its box cell.
            Assert.Equal(1, SampleManager.Dispose(IDs(sample), new Reason() { Text = "Expired" }).SuccessCount);
            Sample disposed = SampleManager.GetSingle(sample.ID);
            Assert.True(disposed.Disposed);
            Assert.Equal(LocationManager.GetDisposedLocation().ID, disposed.LocationID);
            Assert.Null(disposed.SubLocationXY);
            SampleList list;
            // A disposed sample is reported as already disposed, and the retire check reports it
            // as disposed.
            Assert.Equal(1, SampleManager.GetDisposeResult(IDs(sample), out list).AlreadyDisposedCount);
            Assert.Equal(1, SampleManager.GetRetireResult(IDs(sample), out list).DisposedCount);
        }

        #endregion

        #region Labels

        [Fact]
        public void DuplicatedLabelGetsCopiesOfTheElements()
        {
            DalritroLabel label = new DalritroLabel() { Name = Unique("Label"), Type = LabelType.Sample, WidthMM = 50, HeightMM = 20, Columns = 1, DefaultPrinterName = "" };
            Assert.True(LabelManager.Save(label) > 0);
            foreach (string text in new[] { "One", "Two" })
                Assert.True(LabelDA.SaveElement(new LabelElement() { Label = label, Type = LabelElementType.Text, Font = "Arial", PointSize = 8, Data = text }) > 0);
            int sourceID = label.ID;
            // Reloaded through LabelDA so the source carries its saved elements. It is renamed
            // before Duplicate, since a taken label name is refused.
            DalritroLabel source = LabelDA.GetSingle(sourceID);
            source.Name = Unique("Copy");
            int copyID = LabelManager.Duplicate(source);
            Assert.NotEqual(sourceID, copyID);
            // The copy has its own ID and copies of both texts, while the source keeps its two
            // elements.
            Assert.Equal(new[] { "One", "Two" }, LabelDA.GetSingle(copyID).Elements.Select(e => e.Data).OrderBy(d => d));
            Assert.Equal(2, LabelDA.GetSingle(sourceID).Elements.Count);
        }

        #endregion
    }
}

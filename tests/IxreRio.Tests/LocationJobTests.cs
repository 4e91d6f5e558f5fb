/*
 * Replays the location jobs of the main window against the shared database: adding boxes, editing,
 * duplicating, moving and deleting locations, and dropping samples into box cells. Add checks that
 * the name is free, then saves the location under a parent with a FullPath of the parent's path, "
 * / " and the name. It then reloads the location so its cells are worked out. AddSample puts one
 * Plasma sample, in a new project of its own, into the given cell. Each test builds its own room
 * or box with counter-based names, so no two tests share a location.
 */
using System.Collections.Generic;
using System.Linq;
using IxreRio.BL;
using IxreRio.BO;
using Xunit;

namespace IxreRio.Tests
{
    /// <summary>
    /// The location jobs of the main window, through the managers their dialogs and handlers call.
    /// </summary>
    [Collection("Database")]
    public class LocationJobTests
    {
        private static int counter;

        public LocationJobTests(TestDb db)
        {
            db.Connect();
            ConfigManager.SetGlobal();
        }

        /// <summary>
        /// Names are the prefix plus a counter that carries across test instances, e.g. Loc1, Loc2.
        /// </summary>
        private static string Unique(string prefix) => prefix + (++counter);

        /// <summary>What frmNewLocation builds and frmMain.AddNewLocation saves.</summary>
        private static Location Add(Location parent, LocationType type, int cols = 0, int rows = 0,
            BoxDimensionSequencing colSeq = BoxDimensionSequencing.Numeric, BoxDimensionSequencing rowSeq = BoxDimensionSequencing.Alphabetic)
        {
            string name = Unique("Loc");
            Assert.True(LocationManager.CheckName(name, parent.ID));
            Location loc = new Location(0, name, type) { FullPath = parent.FullPath + " / " + name, ParentID = parent.ID,
                BoxColumns = cols, BoxRows = rows, BoxColSequencing = colSeq, BoxRowSequencing = rowSeq };
            // In the rename calls below, the second Save argument is the previous name. Here it is
            // null for a new location.
            Assert.True(LocationManager.Save(loc, null) > 0);
            // Reloaded so the caller sees the location as stored, with its cells.
            return LocationManager.GetSingle(loc.ID, Config.CurrentUser);
        }

        private static Sample AddSample(Location box, string subLoc)
        {
            Project project = new Project() { Name = Unique("LocProject") };
            Assert.True(ProjectManager.Save(project) > 0);
            Sample s = new Sample() { Type = "Plasma", Project = ProjectManager.GetSingle(project.ID), Location = box, ProjectID = project.ID, LocationID = box.ID, SubLocationXY = subLoc };
            Assert.Equal(1, SampleManager.Add(s, 1));
            return SampleManager.GetSingle(s.ID);
        }

        [Fact]
        public void AddNewBoxWithReferenceAndStructure()
        {
            Location room = Add(LocationManager.GetRootLocation(), LocationType.Room);
            string extRef = Unique("R");
            Assert.True(LocationManager.CheckExtRef(extRef, 0));
            // Columns count 1 to 4 and rows run A to B, so the preview goes from the first cell
            // 1:A to the last cell 4:B.
            Assert.Equal("1:A - 4:B", LocationManager.GetBoxStructureInfo(4, 2, BoxDimensionSequencing.Numeric, BoxDimensionSequencing.Alphabetic));
            Location box = new Location(0, "Box", LocationType.Box) { FullPath = room.FullPath + " / Box", ExternalRef = extRef, ParentID = room.ID,
                BoxColumns = 4, BoxRows = 2, BoxColSequencing = BoxDimensionSequencing.Numeric, BoxRowSequencing = BoxDimensionSequencing.Alphabetic };
            Assert.True(LocationManager.Save(box, null) > 0);

            Location saved = LocationManager.GetSingle(box.ID);
            // A 4 x 2 box holding no samples offers 8 free cells.
            Assert.Equal(new object[] { "Box", room.ID, extRef, 8 }, new object[] { saved.Name, saved.ParentID, saved.ExternalRef, saved.AvailableSubLocations.Count });
            // The mistakes the dialog checks: the same name under the parent, a reference in use.
            Assert.False(LocationManager.CheckName("Box", room.ID));
            Assert.False(LocationManager.CheckExtRef(extRef, 0));
        }

        [Fact]
        public void EditRenamesAndClearsTheReference()
        {
            Location room = Add(LocationManager.GetRootLocation(), LocationType.Room);
            Location freezer = Add(room, LocationType.Freezer), sibling = Add(room, LocationType.Freezer);
            Location shelf = Add(freezer, LocationType.Shelf);
            freezer.ExternalRef = Unique("F");
            // Saving under the unchanged name stores only the new reference.
            Assert.True(LocationManager.Save(freezer, freezer.Name) > 0);

            // frmLocation: a sibling's name is refused, the location's own reference is not.
            Assert.False(LocationManager.CheckName(sibling.Name, room.ID, freezer.ID));
            Assert.True(LocationManager.CheckExtRef(freezer.ExternalRef, freezer.ID));
            string oldName = freezer.Name;
            freezer.Name = Unique("Freezer");
            freezer.ExternalRef = null;
            // A rename returns the location's ID. The checks below show that the new FullPath also
            // reaches the child shelf, and that a null ExternalRef clears the reference.
            Assert.Equal(freezer.ID, LocationManager.Save(freezer, oldName));

            Location saved = LocationManager.GetSingle(freezer.ID);
            Assert.Equal(room.FullPath + " / " + freezer.Name, saved.FullPath);
            Assert.Null(saved.ExternalRef);
            Assert.Equal(saved.FullPath + " / " + shelf.Name, LocationManager.GetSingle(shelf.ID).FullPath);
        }

        [Fact]
        public void DuplicateNeedsAFreeNameAndLeavesTheReferenceBehind()
        {
            Location room = Add(LocationManager.GetRootLocation(), LocationType.Room);
            Location box = Add(room, LocationType.Box, 3, 2);
            box.ExternalRef = Unique("B");
            LocationManager.Save(box, box.Name);
            AddSample(box, "1:A");

            // frmEditText in DuplicateLocation mode checks the name under the parent.
            Assert.False(LocationManager.CheckName(box.Name, room.ID));
            string name = Unique("Copy");
            Assert.True(LocationManager.CheckName(name, room.ID));
            // Duplicate returns the new ID, which GetSingle loads as the copy.
            Location copy = LocationManager.GetSingle(LocationManager.Duplicate(box, name));

            // The copy keeps the parent, the type and the 3 x 2 shape but not the reference. All 6
            // of its cells are free, because the sample in 1:A stays with the original.
            Assert.Equal(new object[] { room.ID, LocationType.Box, 3, 2, null, 6 },
                new object[] { copy.ParentID, copy.Type, copy.BoxColumns, copy.BoxRows, copy.ExternalRef, copy.AvailableSubLocations.Count });
        }

        [Fact]
        public void MoveCarriesTheSubtreeIntoALocationOfAnyType()
        {
            Location room = Add(LocationManager.GetRootLocation(), LocationType.Room);
            Location rack = Add(room, LocationType.Rack);
            Location box = Add(rack, LocationType.Box, 2, 2);
            Sample sample = AddSample(box, "2:B");
            Location drawer = Add(room, LocationType.Drawer);

            // Move returns the moved location's ID; a drawer takes a rack just as a room does.
            Assert.Equal(rack.ID, LocationManager.Move(rack, drawer));

            Assert.Equal(drawer.FullPath + " / " + rack.Name + " / " + box.Name, LocationManager.GetSingle(box.ID).FullPath);
            // With true, GetChildren lists the whole subtree, so both the rack and the box come
            // back.
            Assert.Equal(new[] { rack.ID, box.ID }, LocationManager.GetChildren(drawer, true).Select(l => l.ID).OrderBy(i => i));
            // A sample inside the moved subtree keeps its cell.
            Assert.Equal("2:B", SampleManager.GetSingle(sample.ID).SubLocationXY);
            // Moving it back where it already is clashes with its own name.
            Assert.Equal(-1, LocationManager.Move(LocationManager.GetSingle(rack.ID), drawer));
        }

        [Fact]
        public void DeleteRemovesOnlyAnEmptyLocation()
        {
            Location room = Add(LocationManager.GetRootLocation(), LocationType.Room);
            Location box = Add(room, LocationType.Box, 2, 1);
            Sample sample = AddSample(box, "1:A");
            // The room holds a box and the box holds a sample, so neither may be deleted.
            Assert.False(LocationManager.CheckDelete(room.ID));
            Assert.False(LocationManager.CheckDelete(box.ID));

            // Moving the sample up into the room empties the box, which can then be deleted.
            SampleManager.Move(new SampleList { sample }, room);
            Assert.True(LocationManager.CheckDelete(box.ID));
            Assert.True(LocationManager.Delete(box.ID));
            Assert.DoesNotContain(LocationManager.GetList(), l => l.ID == box.ID);
        }

        [Fact]
        public void BoxViewDropMovesSamplesIntoFreeCells()
        {
            Location box = Add(Add(LocationManager.GetRootLocation(), LocationType.Room), LocationType.Box, 4, 2);
            Sample first = AddSample(box, "1:A"), second = AddSample(box, "2:A");

            // frmMain.BoxGridView_MoveSamplesDrop: the dragged samples and the cells they land on.
            SampleList dragged = SampleManager.GetList(new List<int> { first.ID, second.ID }, false);
            // The cells pair with the dragged samples in order, so the first sample lands in 3:B
            // and the second in 4:B, and Move returns 2.
            Assert.Equal(2, SampleManager.Move(dragged, new List<string> { "3:B", "4:B" }, box.FullPath));

            Location after = LocationManager.GetSingle(box.ID, Config.CurrentUser);
            Assert.Equal(new[] { "3:B", "4:B" }, after.SubLocations.Where(c => c.Occupied).Select(c => c.XY));
            Assert.True(after.SubLocations.Where(c => c.Occupied).All(c => c.Sample.InCurrentUsersProject));
            // Eight cells less the two occupied ones leaves 6 free.
            Assert.Equal(6, after.AvailableSubLocations.Count);
            // The first sample's movement history ends with the box path and its new cell.
            Assert.Contains(SampleManager.GetHistory(first.ID, SampleHistoryFilter.Movements), h => h.ActionDetails.EndsWith(box.FullPath + " / 3:B"));
        }

        /// <summary>
        /// The preview frmNewLocation shows runs from the first cell label of the box to the last.
        /// </summary>
        [Theory]
        [InlineData(3, 2, BoxDimensionSequencing.Numeric, BoxDimensionSequencing.Numeric, "1", "6")]
        [InlineData(1, 5, BoxDimensionSequencing.Numeric, BoxDimensionSequencing.Numeric, "1", "5")]
        [InlineData(3, 2, BoxDimensionSequencing.Alphabetic, BoxDimensionSequencing.Numeric, "A:1", "C:2")]
        [InlineData(3, 1, BoxDimensionSequencing.Alphabetic, BoxDimensionSequencing.Alphabetic, "A", "C")]
        [InlineData(2, 3, BoxDimensionSequencing.Alphabetic, BoxDimensionSequencing.Alphabetic, "A:A", "B:C")]
        public void StructurePreviewMatchesTheCellLabels(int cols, int rows, BoxDimensionSequencing colSeq, BoxDimensionSequencing rowSeq, string first, string last)
        {
            // The box sits directly under the root. For example, 3 x 2 with alphabetic columns and
            // numeric rows runs A:1 to C:2, while a single alphabetic row of 3 shows only A to C.
            Location box = Add(LocationManager.GetRootLocation(), LocationType.Box, cols, rows, colSeq, rowSeq);
            Assert.Equal(first + " - " + last, LocationManager.GetBoxStructureInfo(cols, rows, colSeq, rowSeq));
            // The ends of the preview must equal the XY of the box's first and last cells.
            Assert.Equal(new[] { first, last }, new[] { box.SubLocations.First().XY, box.SubLocations.Last().XY });
        }
    }
}

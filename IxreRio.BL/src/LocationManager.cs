/*
 * Business-layer entry point for storage locations, mostly forwarding to LocationDA. It adds its
 * own logic in a few places: flagging the samples of a loaded location against the current user's
 * projects, rebuilding the full path and attaching a rename history item before a save, refusing a
 * move whose name clashes with the target's children, building an image list keyed by location
 * type, and producing a text summary of a box's label range.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using IxreRio.BO;
using IxreRio.DA;

namespace IxreRio.BL
{
	public class LocationManager
	{

		#region Methods

		#region Location Details

		/// <summary>
		/// With a user given, each sample is flagged when its project ID matches one of the user's
		/// projects. Without a user, or when no location is found, the samples are left as loaded.
		/// </summary>
		public static Location GetSingle(int id, SystemUser currentUser = null)
		{
			Location location = LocationDA.GetSingle(id);
            if (location != null && currentUser != null)
            {
                foreach (Sample s in location.Samples)
                {
                    s.InCurrentUsersProject = currentUser.Projects.Find(
                        delegate(Project o) { return o.ID == s.Project.ID; }) != null;
                }
            }
			return location; 
		}

		#endregion

		#region Location Lists

		public static LocationList GetList(string topItemText = null)
		{
			return LocationDA.GetList(topItemText);
		}

		public static LocationList GetChildren(Location parentLoc, bool includeSubLocs)
		{
			return LocationDA.GetChildren(parentLoc, includeSubLocs);
		}

		/// <summary>
		/// Each ID in the list is read in order.
		/// </summary>
		public static LocationList GetList(System.Collections.Generic.List<Int32> locationIDs)
		{
			LocationList list = new LocationList();
            foreach (Int32 id in locationIDs)
            {
                // There is one LocationDA read per ID, and whatever it returns, including null, is
                // added, so the result lines up with the input positions.
                Location loc = LocationDA.GetSingle(id);
                list.Add(loc);
            }
			return list;
		}

		public static Location GetRootLocation()
		{
			return LocationDA.GetRootLocation();
		}

		public static Location GetDisposedLocation()
		{
			return LocationDA.GetDisposedLocation();
		}

		#endregion

		#region Save/Delete

		public static int Save(Location location, string oldName = null)
		{
			string origFullPath = null;
			SampleHistoryItem histItem = null;

            // An ID above zero marks an existing location; new ones reach LocationDA with a null
            // original path and no history item.
            if (location.ID > 0)
            {
                origFullPath = location.FullPath;
                // The path is rebuilt from the parent path and the name. For example, ParentPath
                // "Lab / Freezer" with Name "Box 1" gives "Lab / Freezer / Box 1", while the old
                // path is passed to LocationDA.Save.
                location.FullPath = location.ParentPath + " / " + location.Name;

                // Since oldName defaults to null, leaving it out makes every non-null name count
                // as a rename.
                if (location.Name != oldName)
                    histItem = HistoryManager.GetItem(SampleHistoryAction.LocationRenamed);
            }

			return LocationDA.Save(location, origFullPath, histItem);
		}

		public static int Duplicate(Location location, string newName)
		{
			return LocationDA.Duplicate(location, newName);
		}

		public static int Move(Location moveLocation, Location newLocation)
		{
			// Only direct children of the target are compared, with a case-sensitive match; a
			// clash returns -1 without calling LocationDA.Move.
			LocationList list = LocationDA.GetChildren(newLocation, false);
			foreach (Location loc in list)
				if (loc.Name == moveLocation.Name)
					return -1;
			SampleHistoryItem histItem = HistoryManager.GetItem(SampleHistoryAction.LocationMoved);
			return LocationDA.Move(moveLocation, newLocation, histItem);
		}

		#endregion

		#region Checks

		public static bool CheckName(string newName, int parentID, int renameID = 0)
		{
			return LocationDA.CheckName(newName, parentID, renameID);
		}

		public static bool CheckExtRef(string newRef, int locationID)
		{
			return LocationDA.CheckExtRef(newRef, locationID);
		}

		public static bool CheckDelete(int locationID)
		{
			return LocationDA.CheckDelete(locationID);
		}

		public static bool Delete(int locationID)
		{
			return LocationDA.Delete(locationID);
		}

		#endregion

		#region Display

		/// <summary>
		/// Each image is keyed by the integer value of its LocationType as text, so lookups must
		/// use that key. If any file fails to load, the whole list is null.
		/// </summary>
		public static ImageList GetImageList()
		{
			ImageList imgList = new ImageList();
			Image img;
			string imgPath = Application.StartupPath + @"\icons\locationtypes\default\";
			try
			{
				img = Image.FromFile(imgPath + "root.png");
				imgList.Images.Add(((int)LocationType.Dalritro).ToString(), img);

				img = Image.FromFile(imgPath + "building.png");
				imgList.Images.Add(((int)LocationType.Building).ToString(), img);

				img = Image.FromFile(imgPath + "room.png");
				imgList.Images.Add(((int)LocationType.Room).ToString(), img);

				img = Image.FromFile(imgPath + "freezer.png");
                imgList.Images.Add(((int)LocationType.Freezer).ToString(), img);

                img = Image.FromFile(imgPath + "shelf.png");
                imgList.Images.Add(((int)LocationType.Shelf).ToString(), img);

                img = Image.FromFile(imgPath + "rack.png");
                imgList.Images.Add(((int)LocationType.Rack).ToString(), img);

                img = Image.FromFile(imgPath + "drawer.png");
                imgList.Images.Add(((int)LocationType.Drawer).ToString(), img);

                img = Image.FromFile(imgPath + "box.png");
                imgList.Images.Add(((int)LocationType.Box).ToString(), img);

                img = Image.FromFile(imgPath + "dispose.png");
                imgList.Images.Add(((int)LocationType.Disposed).ToString(), img);

				img = Image.FromFile(imgPath + "my.png");
				imgList.Images.Add(((int)LocationType.MySamples).ToString(), img);
			}
			catch
			{
				imgList = null;
			}
			return imgList;
		}

		/// <summary>
		/// Describes a box's label range from the first cell to the last, with numeric or letter
		/// labels per dimension; letters come from the count plus 64, so 1 is A and 4 is D. For 4
		/// columns and 3 rows, numeric both ways gives "1 - 12", numeric columns with letter rows
		/// gives "1:A - 4:C", letter columns with numeric rows gives "A:1 - D:3", and letters both
		/// ways gives "A:A - D:C".
		/// </summary>
		public static string GetBoxStructureInfo(Int32 columns, Int32 rows, BoxDimensionSequencing colSequencing,
																			 BoxDimensionSequencing rowSequencing)
		{
			string info = null;
			
			if (colSequencing == BoxDimensionSequencing.Numeric)
				info = rowSequencing == BoxDimensionSequencing.Numeric ? "1" : "1:A";
			else
				info = rowSequencing == BoxDimensionSequencing.Numeric ? "A:1" : "A:A";
			info += " - "; 
			
			string alphaCol = "" + (char)(columns + 64);
			string alphaRow = "" + (char)(rows + 64);
			
			if (colSequencing == BoxDimensionSequencing.Numeric)
			{
				if (rowSequencing == BoxDimensionSequencing.Numeric)
				{
					// A single row or column replaces the prefix built above, so 1 column by 5
					// rows gives "1 - 5" and 1 by 1 gives just "1".
					if (columns == 1 && rows == 1)
						info = "1";
					else if (columns == 1 && rows > 1)
						info = "1 - " + rows.ToString();
					else if (columns > 1 && rows == 1)
						info = "1 - " + columns.ToString();
					else
						info += (columns * rows).ToString();
				}
				else
					info += columns.ToString() + ":" + alphaRow;
			}
			else
			{
				if (rowSequencing == BoxDimensionSequencing.Numeric)
					info += alphaCol + ":" + rows.ToString();
				else
				{
					// The same shortcuts apply with letters: 1 column by 3 rows gives "A - C".
					if (columns == 1 && rows == 1)
						info = "A";
					else if (columns == 1 && rows > 1)
						info = "A - " + alphaRow;
					else if (columns > 1 && rows == 1)
						info = "A - " + alphaCol;
					else
						info += alphaCol + ":" + alphaRow;
				}
			}
			return info;
		}

		#endregion
		
		#endregion
	}
}

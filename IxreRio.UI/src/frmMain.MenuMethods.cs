/*
 * Part of the main form that sets ribbon and context-menu state and runs the location and sample
 * actions. ConfigureMenus sets each item's Enabled state from the selected location's type and the
 * grid selection, and SetMenus sets Visible from the current user's permissions, so an item can be
 * clicked only when both allow it. The location handlers switch tmrRefreshLocations off, call
 * LocationManager, patch or refill the tree and reload LocationNames, then switch the timer back
 * on in finally. Most sample handlers get the selection through ValidateAction, call SampleManager
 * or Common, and call FillGrid only when the returned count shows the action worked.
 * SetTimeOutTimer attaches CheckTimeOut to the shared TimeOutTimer when auto logout is configured.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using C1.Win.C1Report;
using C1.Win.C1Ribbon;

using Gnosis.Globalizer;
using Gnosis.Helpers;

using IxreRio.BL;
using IxreRio.BO;

namespace IxreRio.UI
{
	public partial class frmMain : C1RibbonForm
	{
		#region Ribbon / menu methods

		#region Methods

		// load popup menu items etc when a sample/location is right-clicked
		private void ConfigureMenus()
		{
			// When GetSelectedLocation gives null the method returns before touching any item, so
			// every Enabled state stays as it was last set.
			Location selectedLocation = GetSelectedLocation();

			if (selectedLocation == null)
			{
				// no location selected, return
				return;
			}

			// can't do certain operations on a location type's virtual locations
			bool anySamplesSelected = (grdSamples.Rows.Selected.Count > 0);
			// Split, history and the batch admin items need exactly one row; with two rows
			// selected they turn off while edit, move and print stay on.
			bool oneSampleSelected = (grdSamples.Rows.Selected.Count == 1);
			bool mySamplesLocationSelected = (selectedLocation.Type == LocationType.MySamples);
			bool generalDisposalLocation = (selectedLocation.Type == LocationType.Disposed);
			bool myDisposalLocation = (selectedLocation.Type == LocationType.MyDisposalLocation);
			// firstTimeRun is ORed back in for several items below, so those stay enabled for a
			// NotSelectedLocation even though canPerformActions is false for it.
			bool firstTimeRun = (selectedLocation.Type == LocationType.NotSelectedLocation);
			// The root and the disposal location are base locations: built in, with no parent node.
			bool baseLocationSelected = selectedLocation.IsBase;

			// cannot do anything in my samples, my disposal or unselected locations
			bool canPerformActions = !myDisposalLocation && !mySamplesLocationSelected && !firstTimeRun;

			// set locations

			rbnBtnLocationsNew.Enabled = (canPerformActions && !generalDisposalLocation) || firstTimeRun;
			// A base location cannot be duplicated, moved, renamed or deleted.
			rbnBtnLocationsDuplicate.Enabled = canPerformActions && !baseLocationSelected;
			rbnBtnLocationsMove.Enabled = canPerformActions && !baseLocationSelected;
			rbnBtnLocationsEdit.Enabled = canPerformActions && !baseLocationSelected;
			rbnBtnLocationsDelete.Enabled = canPerformActions && !baseLocationSelected;
			// Printing a location label also requires Mode to be ViewMode.Locations, in
			// addition to the type checks.
			rbnBtnLocationsPrintLabel.Enabled = Mode == ViewMode.Locations && (canPerformActions || firstTimeRun);

			// Expand and new sample have no base-location check, so they stay enabled on the root
			// and the disposal location.
			cmsLocationsExpand.Enabled = canPerformActions || firstTimeRun;
			cmsLocationsNewSample.Enabled = canPerformActions || firstTimeRun;
			// The context menu items copy the ribbon states computed above, so these lines must
			// come after them, and a change to a ribbon rule also changes its menu twin.
			cmsLocationsNewLoc.Enabled = rbnBtnLocationsNew.Enabled;
			cmsLocationsDuplicate.Enabled = rbnBtnLocationsDuplicate.Enabled;
			cmsLocationsMove.Enabled = rbnBtnLocationsMove.Enabled;
			cmsLocationsEdit.Enabled = rbnBtnLocationsEdit.Enabled;
			cmsLocationsDelete.Enabled = rbnBtnLocationsDelete.Enabled;
			cmsLocationsPrintLabel.Enabled = rbnBtnLocationsPrintLabel.Enabled;

			// set samples

			rbnBtnSamplesNew.Enabled = canPerformActions || firstTimeRun;
			// Edit depends only on the selection, so it stays enabled inside My Disposal Location,
			// where most other sample actions are disabled.
			rbnBtnSamplesEdit.Enabled = anySamplesSelected;
			rbnBtnSamplesSplit.Enabled = oneSampleSelected && !myDisposalLocation;
			rbnBtnSamplesMove.Enabled = anySamplesSelected && !myDisposalLocation;
			rbnBtnSamplesBookIn.Enabled = anySamplesSelected && !myDisposalLocation;
			rbnBtnSamplesBookOut.Enabled = anySamplesSelected && !myDisposalLocation;
			// Example: two samples selected in a MyDisposalLocation gives anySamplesSelected true
			// and myDisposalLocation true, so Move, BookIn, BookOut and AddMy all come out false.
			rbnBtnSamplesAddMy.Enabled = anySamplesSelected && !myDisposalLocation;

			// The same button adds or removes depending on the location. rbnBtnSamplesAddMy_Click
			// picks the action by comparing its caption with the translated add text.
			if (mySamplesLocationSelected)
			{
				// to remove from my samples location
				cmsSamplesAddMy.Text = Translator.GetString("CMNU_REMOVE_MY", "Remove from My Samples...");
				rbnBtnSamplesAddMy.Text = Translator.GetString("CMNU_REMOVE_MY", "Remove from My Samples");
			}
			else
			{
				// to add to my samples location
				cmsSamplesAddMy.Text = Translator.GetString("CMNU_ADD_MY", "Add to My Samples...");
				// The ribbon caption has no ellipsis, and rbnBtnSamplesAddMy_Click compares
				// against exactly this key and default, so the two must stay identical.
				rbnBtnSamplesAddMy.Text = Translator.GetString("CMNU_ADD_MY", "Add to My Samples");
			}

			rbnBtnSamplesRetire.Enabled = anySamplesSelected && !myDisposalLocation;
			rbnBtnSamplesDispose.Enabled = anySamplesSelected && !myDisposalLocation;

			// History is one-sample only and has no location check, so it works in My Disposal
			// Location as well.
			rbnBtnSamplesHistory.Enabled = oneSampleSelected;

			rbnBtnSamplesPrintLabel.Enabled = anySamplesSelected;

			cmsSamplesNew.Enabled = canPerformActions || firstTimeRun;
			cmsSamplesEdit.Enabled = anySamplesSelected;
			cmsSamplesSplit.Enabled = oneSampleSelected && !myDisposalLocation;
			cmsSamplesMove.Enabled = anySamplesSelected && !myDisposalLocation;
			cmsSamplesBookIn.Enabled = anySamplesSelected && !myDisposalLocation;
			cmsSamplesBookOut.Enabled = anySamplesSelected && !myDisposalLocation;
			cmsSamplesAddMy.Enabled = anySamplesSelected && !myDisposalLocation;
			cmsSamplesRetire.Enabled = anySamplesSelected && !myDisposalLocation;
			cmsSamplesDispose.Enabled = anySamplesSelected && !myDisposalLocation;
			cmsSamplesHistory.Enabled = oneSampleSelected;
			cmsSamplesPrintLabel.Enabled = anySamplesSelected;
			// Print grid and export grid exist only as context menu items; they need just a
			// non-empty selection.
			cmsSamplesPrintGrid.Enabled = anySamplesSelected;
			cmsSamplesExportGrid.Enabled = anySamplesSelected;

			// set admin
			rbnMnuAdminBatch.Enabled = oneSampleSelected;
			// The batch admin items need a single selected sample and ignore the location type.
			rbnBtnAdminBatchRetire.Enabled = oneSampleSelected;
			rbnBtnAdminBatchDispose.Enabled = oneSampleSelected;

			// UnRetire uses the same rule as retire and dispose: a selection, outside My Disposal
			// Location.
			rbnBtnAdminUnRetire.Enabled = anySamplesSelected && !myDisposalLocation;
		}

		// set extra menus based on user and config settings
		private void SetMenus()
		{
			// Config.CurrentUser is dereferenced without a check, so a user must be logged in
			// before this runs.
			SystemUser currentUser = Config.CurrentUser;

			// Admins skip all the hiding below: their items keep whatever Visible values they
			// have, and only the active sync check runs.
			if (currentUser.CanAdmin)
			{
				// this is an admin user
				EnableAdmin();
				CheckActiveSync();
				return;
			}

			// main config group
			rbnGrpAdmin.Visible = false;
			// The loop stops at Count - 1, so the last item of the config group keeps its
			// visibility; the earlier ones are hidden until the permission lines below show them
			// again.
			for (int i = 0; i < rbnGrpConfig.Items.Count - 1; i++)
			{
				rbnGrpConfig.Items[i].Visible = false;
			}

			// The group itself is shown when at least one of these three permissions is granted,
			// otherwise the whole config group is hidden.
			rbnBtnConfigUsers.Visible = currentUser.CanUsers;
			rbnBtnConfigProjects.Visible = currentUser.CanProjects;
			rbnBtnConfigSampleTypes.Visible = currentUser.CanSampleTypes;

			rbnGrpConfig.Visible = currentUser.CanUsers || currentUser.CanProjects || currentUser.CanSampleTypes;

			// locations
			rbnBtnLocationsNew.Visible = currentUser.CanLocations;
			rbnBtnLocationsDuplicate.Visible = currentUser.CanLocations;
			rbnBtnLocationsMove.Visible = currentUser.CanLocations;
			rbnBtnLocationsEdit.Visible = currentUser.CanLocations;
			rbnBtnLocationsDelete.Visible = currentUser.CanLocations;

			// The context menu location items follow the same CanLocations rule as the ribbon
			// buttons.
			cmsLocationsNewLoc.Visible = currentUser.CanLocations;
			cmsLocationsDuplicate.Visible = currentUser.CanLocations;
			cmsLocationsMove.Visible = currentUser.CanLocations;
			cmsLocationsEdit.Visible = currentUser.CanLocations;
			cmsLocationsDelete.Visible = currentUser.CanLocations;

			// add
			rbnBtnSamplesNew.Visible = currentUser.CanAddSamples;
			rbnBtnSamplesImport.Visible = currentUser.CanAddSamples;

			cmsSamplesNew.Visible = currentUser.CanAddSamples;
			// New sample from the locations context menu is an add action, so it follows
			// CanAddSamples, not CanLocations.
			cmsLocationsNewSample.Visible = currentUser.CanAddSamples;

			// edit
			rbnBtnSamplesEdit.Visible = currentUser.CanEditSamples;
			cmsSamplesEdit.Visible = currentUser.CanEditSamples;

			// split
			rbnBtnSamplesSplit.Visible = currentUser.CanSplitSamples;
			cmsSamplesSplit.Visible = currentUser.CanSplitSamples;

			// retire / dispose
			rbnBtnSamplesRetire.Visible = currentUser.CanRetireDispose;
			// One permission covers retire and dispose across the samples, scanning and admin
			// groups, including UnRetire.
			rbnBtnScanningRetire.Visible = currentUser.CanRetireDispose;
			rbnBtnAdminUnRetire.Visible = currentUser.CanRetireDispose;
			rbnBtnSamplesDispose.Visible = currentUser.CanRetireDispose;
			cmsSamplesRetire.Visible = currentUser.CanRetireDispose;
			cmsSamplesDispose.Visible = currentUser.CanRetireDispose;

			// book out
			rbnBtnSamplesBookOut.Visible = currentUser.CanBookOut;
			rbnBtnScanningBookOut.Visible = currentUser.CanBookOut;
			cmsSamplesBookOut.Visible = currentUser.CanBookOut;

			// book in
			rbnBtnSamplesBookIn.Visible = currentUser.CanBookIn;
			rbnBtnScanningBookIn.Visible = currentUser.CanBookIn;
			cmsSamplesBookIn.Visible = currentUser.CanBookIn;

			// in/out separator
			rbnSepBookInOut.Visible = currentUser.CanBookIn | currentUser.CanBookOut;

			// move
			rbnBtnSamplesMove.Visible = currentUser.CanMove;
			rbnBtnScanningMove.Visible = currentUser.CanMove;
			// rbnBtnLocationsMove and cmsLocationsMove were already set from CanLocations; these
			// lines overwrite them, so CanMove alone decides whether location move is visible.
			rbnBtnLocationsMove.Visible = currentUser.CanMove;
			cmsSamplesMove.Visible = currentUser.CanMove;
			cmsLocationsMove.Visible = currentUser.CanMove;

			// in/out separator
			rbnSepBookInOut.Visible = currentUser.CanBookIn | currentUser.CanBookOut;

			// edit separator
			rbnSepEdit.Visible = currentUser.CanAddSamples;

			// dispose separator
			rbnSepRetireDispose.Visible = currentUser.CanRetireDispose;

			// Tablet menu
			rbnTabMobile.Visible = currentUser.CanPortable;

			// show/hide internal user menus on user rights
			rbnBtnAdminDBImport.Visible = currentUser.IsDalritroUser;
			// Both Dalritro items follow IsDalritroUser.
			rbnMnuAdminDalritro.Visible = currentUser.IsDalritroUser;

			// hide throw exception after it has been full tested
			rbnBtnAdminThrowException.Visible = false;

			// Both the admin path and the restricted path end by calling CheckActiveSync.
			CheckActiveSync();
		}

		private void SetTimeOutTimer()
		{
			// Set and configure time out timer
			TimeOutTimer timeOutTimer = TimeOutTimer.Instance;

			// Auto logout needs both the flag and a positive interval; an interval of 0 or less
			// takes the else branch and stops the timer.
			if (Config.AutoLogout && Config.AutoLogoutInterval > 0)
			{
				// There is a timeout active and visible
				timeOutTimer.Interval = 60000; // 60000 = 60 secs

				// attach to the instance of the timer
				// TimeOutTimer.Instance is shared and this method runs after each login and settings
				// dialog, so any earlier handler is detached first and idle time starts from zero.
				timeOutTimer.Tick -= new EventHandler(CheckTimeOut);
				timeOutTimer.Tick += new EventHandler(CheckTimeOut);
				Forms.MinutesInactivity = 0;
				timeOutTimer.Enabled = true;

				// Start displaying when the timeout will occur.
				SetTimeOutLabel();
				// The status label shows only while the timer is running; the else branch hides it
				// again.
				tslAutoLogout.Visible = true;
			}
			else
			{
				// detach from the instance of the timer
				timeOutTimer.Tick -= new EventHandler(CheckTimeOut);
				// Removing a handler that is not attached does nothing, so this branch works
				// whether or not CheckTimeOut was added earlier.
				timeOutTimer.Enabled = false;
				tslAutoLogout.Visible = false;
			}
			// Clearing the local reference leaves the shared instance, its Enabled state and its
			// handler in place.
			timeOutTimer = null;
		}

		private void ResizeSearchControls()
		{
			// Most search controls take the panel width less 25; with a 300 pixel panel they
			// become 275 wide.
			int MaxWidth = pnlSearch.Width - 25;

			lblSearchInfo.Width = MaxWidth;

			lblSearchSampNo.Width = MaxWidth;
			txtSearchSampNo.Width = MaxWidth;

			lblSearchBatchNo.Width = MaxWidth;
			txtSearchBatchNo.Width = MaxWidth;

			lblSearchExtRef.Width = MaxWidth;
			txtSearchExternalRef.Width = MaxWidth;

			lblSearchProject.Width = MaxWidth;
			cboSearchProject.Width = MaxWidth;

			lblSearchSampleType.Width = MaxWidth;
			cboSearchSampleType.Width = MaxWidth;

			lblSearchLocation.Width = MaxWidth;
			// The location box is 25 pixels narrower than the other controls to leave room for its
			// button: with a 300 panel the box is 250 wide and the button's Left is the box's Left
			// plus 253.
			txtSearchLocation.Width = pnlSearch.Width - 50;
			cmdSearchLocation.Left = (txtSearchLocation.Left + txtSearchLocation.Width) + 3;

			chkSearchIncludeSubLocs.Width = MaxWidth;

			lblSearchUserFields.Width = MaxWidth;
			txtSearchUserField.Width = MaxWidth;

			chkSearchIncludeRetired.Width = MaxWidth;

			lblSearchSQLSelect.Width = MaxWidth;
			lblSearchSQL.Width = MaxWidth;
			txtSearchSql.Width = MaxWidth;

			// Both buttons get a fixed width of 254 and sit at the left edge whatever the panel
			// width is.
			cmdRunSearch.Width = 254;
			cmdSavedSearches.Width = 254;

			cmdRunSearch.Left = 0;
			cmdSavedSearches.Left = 0;
		}
		#endregion

		#region Location methods

		private void AddNewLocation(object sender, EventArgs e)
		{
			// The refresh timer is off while the dialog is open and the save runs; finally
			// switches it back on after an exception or a cancel too.
			tmrRefreshLocations.Enabled = false;
			try
			{
				Location parentLocation = GetSelectedLocation();
				frmNewLocation newLocFrm = new frmNewLocation();
				// The location selected in the tree becomes the parent of the new location.
				newLocFrm.ParentLocation = parentLocation;
				newLocFrm.ShowDialog();

				if (newLocFrm.DialogResult == DialogResult.OK)
				{
					// User clicked save, attempt to commit new location to database
					if (LocationManager.Save(newLocFrm.NewLocation, null) > 0)
					{
						// Save successful, update the tree view
						TreeNode newNode = new TreeNode(newLocFrm.NewLocation.Name);
						// The node's Name holds the location ID as text, which Nodes.Find in
						// EditLocation searches on, and Tag holds the Location object that the
						// other handlers cast back.
						newNode.Name = newLocFrm.NewLocation.ID.ToString();
						newNode.Tag = newLocFrm.NewLocation;
						// The image index is the LocationType value cast to int, so the tree's
						// image list order has to follow the enum order.
						newNode.ImageIndex = (int)newLocFrm.NewLocation.Type;
						newNode.SelectedImageIndex = (int)newLocFrm.NewLocation.Type;

						// The node goes under the current SelectedNode, which is taken to be the
						// same node that gave parentLocation.
						treLocations.SelectedNode.Nodes.Add(newNode);
						treLocations.SelectedNode.Expand();

						// Every successful tree change here and below reloads LocationNames from
						// LocationManager.GetList.
						LocationNames = LocationManager.GetList().NameString;
					}
				}
			}
			catch (Exception er)
			{
				Messaging.ShowRuntimeError(er, "frmMain.AddNewLocation()");
			}
			finally
			{
				tmrRefreshLocations.Enabled = true;
			}
		}

		private void DuplicateLocation(object sender, EventArgs e)
		{
			tmrRefreshLocations.Enabled = false;

			try
			{
				// The parent is read from the parent node's Tag; ConfigureMenus disables duplicate
				// for base locations, which have no parent node.
				Location parent = (Location)treLocations.SelectedNode.Parent.Tag;
				string newLocName = Common.GetEditText(SingleItemEditMode.DuplicateLocation, 0, parent);

				// A null name means the edit dialog was cancelled, and nothing is duplicated.
				if (newLocName != null)
				{
					int newLocationID = LocationManager.Duplicate(GetSelectedLocation(), newLocName);
					// A positive ID means the copy was saved; the tree is then refilled around the
					// new ID instead of being patched.
					if (newLocationID > 0)
					{
						// Save successful, refresh the tree view
						FillLocationTree(newLocationID, true);
						LocationNames = LocationManager.GetList().NameString;
					}
				}
			}
			catch (Exception er)
			{
				Messaging.ShowRuntimeError(er, "frmMain.DuplicateLocation()");
			}
			finally
			{
				tmrRefreshLocations.Enabled = true;
			}
		}

		private void MoveLocation(object sender, EventArgs e)
		{
			tmrRefreshLocations.Enabled = false;

			try
			{
				Location movingLocation = GetSelectedLocation();
				Location currentParentLoc = (Location)treLocations.SelectedNode.Parent.Tag;

				// A null result from the selector means the user cancelled, and nothing is moved.
				Location newParentLoc = Common.GetLocation(LocationSelectorMode.MoveLocation, currentParentLoc, movingLocation, currentParentLoc.FullPath, false);

				if (newParentLoc != null)
				{
					Cursor = Cursors.WaitCursor;
					// DoEvents lets the wait cursor show before the move blocks the UI thread.
					Application.DoEvents();

					int result = LocationManager.Move(movingLocation, newParentLoc);
					// Move returns -1 when a location of that name already exists in the target,
					// and a positive value when it moved; any other result changes nothing on
					// screen.
					if (result == -1)
					{
						object[] messageArgs = new object[] { movingLocation.Name, newParentLoc.FullPath };
						Messaging.ShowExclamation(Translator.GetString("MOVE_LOCATION_EXISTS", "{0} already exists in {1}", messageArgs, "."), "Move Location", null, "MOVE_LOCATION");
					}
					else if (result > 0)
					{
						// Move successful, refresh the tree view
						FillLocationTree(movingLocation.ID, false);
						LocationNames = LocationManager.GetList().NameString;
					}
				}
			}
			catch (Exception er)
			{
				Messaging.ShowRuntimeError(er, "frmMain.MoveLocation()");
			}
			finally
			{
				tmrRefreshLocations.Enabled = true;
				Cursor = Cursors.Default;
			}
		}

		private void EditLocation(object sender, EventArgs e)
		{
			tmrRefreshLocations.Enabled = false;
			// The wait cursor is set before the dialog opens, and finally puts it back whichever
			// way the method ends.
			Cursor = Cursors.WaitCursor;

			try
			{
				Location editLocation = GetSelectedLocation();
				using (frmLocation editLocFrm = new frmLocation())
				{
					editLocFrm.EditLocation = editLocation;
					editLocFrm.ParentLocation = (Location)treLocations.SelectedNode.Parent.Tag;
					editLocFrm.ShowDialog();

					if (editLocFrm.DialogResult == DialogResult.OK)
					{
						// User clicked save, attempt to commit new location to database
						string oldLocName = editLocation.Name;

						// The old name is kept before Name is overwritten because Save is given it
						// alongside the edited location.
						editLocation.Name = editLocFrm.NewName;
						editLocation.ExternalRef = editLocFrm.NewExternalRef;

						int saveResult = LocationManager.Save(editLocation, oldLocName);
						// Any non-zero Save result counts as success here, while AddNewLocation
						// needs a result above 0.
						if (saveResult != 0)
						{
							// Save successful, update the tree view
							treLocations.SelectedNode.Text = editLocation.Name;
							// A non-empty external reference becomes the node's tooltip after the
							// translated label; an empty one clears the tooltip.
							if (!string.IsNullOrEmpty(editLocation.ExternalRef))
							{
								string sExtRef = Translator.GetString("EXTERNAL_REF", "External reference", "", ": ");
								treLocations.SelectedNode.ToolTipText = sExtRef + editLocation.ExternalRef;
							}
							else
							{
								treLocations.SelectedNode.ToolTipText = null;
							}

							// Rebuilds FullPath for every descendant of the edited node, since
							// each child's path is made from its parent's.
							UpdateNodePaths(treLocations.SelectedNode);

							SetLocationLabel();
							// Sorting can move the renamed node, so it is looked up again by its
							// ID-based Name and reselected.
							treLocations.Sort();


							TreeNode[] nodes = treLocations.Nodes.Find(editLocation.ID.ToString(), true);

							if (nodes.Length > 0)
							{
								treLocations.SelectedNode = nodes[0];
							}

							LocationNames = LocationManager.GetList().NameString;
						}
					}
				}
			}
			catch (Exception er)
			{
				Messaging.ShowRuntimeError(er, "frmMain.EditLocation()");
			}
			finally
			{
				tmrRefreshLocations.Enabled = true;
				Cursor = Cursors.Default;
			}
		}

		private void DeleteLocation(object sender, EventArgs e)
		{
			tmrRefreshLocations.Enabled = false;
			try
			{
				Location selLocation = GetSelectedLocation();
				// CheckDelete false shows the message; Delete returning false leaves the node in
				// the tree with no message.
				if (LocationManager.CheckDelete(selLocation.ID))
				{
					if (LocationManager.Delete(selLocation.ID))
					{
						// remove node
						treLocations.SelectedNode.Remove();
						LocationNames = LocationManager.GetList().NameString;
					}
				}
				else
				{
					Messaging.ShowExclamation("You cannot delete this location. It has associated sub-locations and/or samples.", "Delete Location", "CANT_DELETE_LOCATION", "DELETE_LOCATION");
				}
			}
			catch (Exception er)
			{
				Messaging.ShowRuntimeError(er, "frmMain.DeleteLocation()");
			}
			finally
			{
				tmrRefreshLocations.Enabled = true;
			}
		}

		private void PrintLocationLabels(object sender, EventArgs e)
		{
			// print location label
			Location selLocation = GetSelectedLocation();
			// frmLabelPrint takes a list of IDs, so the single location is wrapped in a one-item
			// list.
			List<int> ids = new List<int>();
			ids.Add(selLocation.ID);

			using (frmLabelPrint labelPrint = new frmLabelPrint())
			{
				labelPrint.LabelType = LabelType.Location;

				labelPrint.ItemIDs = ids;
				labelPrint.ShowDialog();
			}
		}

		private void UpdateNodePaths(TreeNode updatedNode)
		{

			Location parentLoc = (Location)updatedNode.Tag;
			foreach (TreeNode childNode in updatedNode.Nodes)
			{
				Location childLoc = (Location)childNode.Tag;
				// Example: parent path "Lab / Freezer" and child "Box 1" give "Lab / Freezer / Box
				// 1"; the recursion then builds grandchildren from that updated path.
				childLoc.FullPath = parentLoc.FullPath + " / " + childLoc.Name;

				// Update the full location path
				UpdateNodePaths(childNode);
			}
		}

		private void UpdateNodePaths(TreeNode updatedNode, string oldLocName, string newLocName)
		{

			Location parentLoc = (Location)updatedNode.Tag;
			foreach (TreeNode childNode in updatedNode.Nodes)
			{
				Location childLoc = (Location)childNode.Tag;
				// This overload adds a trailing " /", so a child "Box 1" under "Lab" becomes "Lab
				// / Box 1 /", and each deeper level builds on that string.
				childLoc.FullPath = parentLoc.FullPath + " / " + childLoc.Name + " /";

				// Update the full location path
				UpdateNodePaths(childNode, oldLocName, newLocName);
			}
		}
		#endregion

		#region Sample methods

		private void AddNewSamples(object sender, EventArgs e)
		{
			// Without add rights the handler returns silently, without a message.
			if (!Config.CurrentUser.CanAddSamples)
			{
				return;
			}

			tmrRefreshLocations.Enabled = false;
			try
			{
				Location selectedLocation = GetSelectedLocation();

				frmSample newSampleForm = new frmSample();
				newSampleForm.SelectedLocation = selectedLocation;
				newSampleForm.Mode = SampleEditMode.Add;

				// Convert.ToInt32 turns a null SelectedValue into 0, and a value of 0 or less
				// leaves the form without a preselected project.
				int selectedProjectID = Convert.ToInt32(cboProjectMain.SelectedValue);
				if (selectedProjectID > 0)
				{
					newSampleForm.SelectedProject = ProjectManager.GetSingle(selectedProjectID);
				}

				newSampleForm.ShowDialog();

				if (newSampleForm.DialogResult == DialogResult.OK)
				{
					// The grid is reloaded only when the form closes with OK.
					FillGrid();
				}
			}
			catch (Exception er)
			{
				Messaging.ShowRuntimeError(er, "frmMain.AddNewSamples()");
			}
			finally
			{
				tmrRefreshLocations.Enabled = true;
			}
		}

		private void EditSamples(object sender, EventArgs e)
		{
			SampleList selectedSamples;
			// ValidateAction fills selectedSamples; when it fails the handler returns before the
			// timer or cursor are touched.
			if (!ValidateAction(SampleEditAction.Edit, out selectedSamples))
			{
				return;
			}

			tmrRefreshLocations.Enabled = false;
			Cursor = Cursors.WaitCursor;

			try
			{
				// The booked-in rule applies to single and multiple edits; a return here still
				// runs finally and restores timer and cursor.
				if (!Config.AllowEditWhenBookedIn)
				{
					if (selectedSamples.ContainsBookedIn)
					{
						Messaging.ShowExclamation("One or more selected samples are not booked out.{0}You must BOOK OUT a sample before you can edit it.", "Edit Samples", "CANT_EDIT_BOOKEDIN", "EDIT_SAMPLES", new string[] { Environment.NewLine });
						return;
					}
				}

				// The project, retired, disposed and permission checks run only for more than one
				// sample; a single sample goes straight to the form.
				if (selectedSamples.Count > 1)
				{
					// multi samples
					if (selectedSamples.ContainsMultipleProjects)
					{
						Messaging.ShowExclamation("You cannot edit multiple samples from different projects.", "Edit Samples", "CANT_EDIT_MULTIPLE_SAMPLES", "EDIT_SAMPLES");
						return;
					}
					if (selectedSamples.ContainsRetired)
					{
						Messaging.ShowExclamation("One or more samples is retired and cannot be edited.", "Edit Samples", "CANT_EDIT_RETIRED_MULTI", "EDIT_SAMPLES");
						return;
					}
					if (selectedSamples.ContainsDisposed)
					{
						Messaging.ShowExclamation("One or more samples has been disposed and cannot be edited.", "Edit Samples", "CANT_EDIT_DISPOSED_MULTI", "EDIT_SAMPLES");
						return;
					}
					if (!Config.CurrentUser.CanEditSamples)
					{
						Messaging.ShowExclamation("You are not authorised to edit sample data.", "Edit Samples", "CANT_EDIT_AUTH", "EDIT_SAMPLES");
						return;
					}
				}

				frmSample editSampleForm = new frmSample();
				// The form gets both the ID list and the SampleList for the same selection.
				editSampleForm.SelectedSampleIDs = GetSelectedSampleIDs();
				editSampleForm.SelectedSamples = selectedSamples;

				// The sample count picks the form mode: exactly one gives EditSingle, more than
				// one gives EditMultiple.
				if (selectedSamples.Count == 1)
				{
					editSampleForm.Mode = SampleEditMode.EditSingle;
				}
				else
				{
					editSampleForm.Mode = SampleEditMode.EditMultiple;
				}

				editSampleForm.ShowDialog();

				if (editSampleForm.DialogResult == DialogResult.OK)
				{
					FillGrid();
				}

				editSampleForm.Dispose();
			}
			catch (Exception er)
			{
				Messaging.ShowRuntimeError(er, "frmMain.EditSamples()");
			}
			finally
			{
				tmrRefreshLocations.Enabled = true;
				Cursor = Cursors.Default;
			}
		}

		private void SplitSample(object sender, EventArgs e)
		{
			if (!Config.CurrentUser.CanSplitSamples)
			{
				return;
			}

			SampleList selectedSamples;
			if (!ValidateAction(SampleEditAction.Split, out selectedSamples))
			{
				return;
			}

			tmrRefreshLocations.Enabled = false;
			try
			{
				// Only the first sample is checked, since ConfigureMenus enables split only when
				// exactly one row is selected.
				if (selectedSamples[0].Retired)
				{
					Messaging.ShowExclamation("This sample is retired and cannot be split.", "Split Sample", "CANT_SPLIT_RETIRED", "SPLIT_SAMPLE");
					return;
				}
				if (!Config.AllowSplitWhenBookedIn)
				{
					if (selectedSamples[0].BookingStatus == SampleBookingStatus.In)
					{
						Messaging.ShowExclamation("You must BOOK OUT a sample before you can split it.", "Split Sample", "CANT_SPLIT_BOOKEDIN", "SPLIT_SAMPLE");
						return;
					}
				}

				frmSplitSample splitForm = new frmSplitSample();
				// The sample is reloaded by ID from SampleManager rather than passing the grid's
				// copy.
				splitForm.OriginalSample = SampleManager.GetSingle(selectedSamples[0].ID, false, false);
				splitForm.ShowDialog();

				if (splitForm.DialogResult == DialogResult.OK)
				{
					FillGrid();
					Messaging.ShowInformation("All child samples were successfully created.", "Split Sample", "SPLIT_SUCCESS", "SPLIT_SAMPLE");
				}
			}
			catch (Exception er)
			{
				Messaging.ShowRuntimeError(er, "frmMain.SplitSample()");
			}
			finally
			{
				tmrRefreshLocations.Enabled = true;
			}
		}

		private void MoveSamples(object sender, EventArgs e)
		{
			SampleList selectedSamples;
			if (!ValidateAction(SampleEditAction.Move, out selectedSamples))
			{
				return;
			}

			Location selectedLocation = GetSelectedLocation();

			// A null target means the selector was cancelled, and nothing happens.
			Location newLocation = Common.GetLocation(LocationSelectorMode.MoveSample, selectedLocation, null, selectedLocation.FullPath, false);

			if (newLocation != null)
			{
				// Boxes and general disposal locations can have sub-locations, and then need enough
				// free places. SufficientSubLocations showing false cancels the move.
				if ((newLocation.Type == LocationType.Box || newLocation.Type == LocationType.Disposed) &&
					newLocation.HasSubLocations && !Common.SufficientSubLocations(selectedSamples, newLocation))
				{
					return;
				}

				try
				{
					Cursor = Cursors.WaitCursor;

					int movedSampleTotal = SampleManager.Move(selectedSamples, newLocation);
					// The grid is reloaded only when every selected sample moved; a partial move
					// leaves the grid as it was.
					if (movedSampleTotal == selectedSamples.Count)
					{
						// move successful, refresh the grid
						FillGrid();
					}
				}
				catch (Exception er)
				{
					Messaging.ShowRuntimeError(er, "frmMain.MoveSamples()");
				}
				finally
				{
					Cursor = Cursors.Default;
				}
			}
		}

		private void BookInSamples(object sender, EventArgs e)
		{
			SampleList selectedSamples;
			if (!ValidateAction(SampleEditAction.BookIn, out selectedSamples))
			{
				return;
			}

			try
			{
				Cursor = Cursors.WaitCursor;

				// Booking in passes no reason; there is no catch here, so an exception leaves this
				// method after the cursor is reset.
				int bookedSampleTotal = SampleManager.BookInOut(selectedSamples, SampleBookingStatus.In, null);
				if (bookedSampleTotal == selectedSamples.Count)
				{
					FillGrid();
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void BookOutSamples(object sender, EventArgs e)
		{
			SampleList selectedSamples;
			if (!ValidateAction(SampleEditAction.BookOut, out selectedSamples))
			{
				return;
			}

			Reason selectedReason = null;
			// A reason is asked for only when the config requires it, and cancelling returns
			// before any sample changes.
			if (Config.RequireBookOutReason)
			{
				selectedReason = Common.GetReason(ReasonType.BookOut);

				if (selectedReason == null)
				{
					// No reason selected
					return;
				}
			}

			try
			{
				Cursor = Cursors.WaitCursor;

				int bookedSampleTotal = SampleManager.BookInOut(selectedSamples, SampleBookingStatus.Out, selectedReason);
				// As with booking in, the grid reloads only when the count booked out equals the
				// selection count.
				if (bookedSampleTotal == selectedSamples.Count)
				{
					FillGrid();
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void rbnBtnSamplesAddMy_Click(object sender, EventArgs e)
		{
			// ConfigureMenus sets this caption to the translated add text outside My Samples.
			if (((RibbonButton)sender).Text == Translator.GetString("CMNU_ADD_MY", "Add to My Samples"))
			{
				// Any other caption, meaning the remove text set inside My Samples, leads to
				// removal.
				AddToMySamples();
			}
			else
			{
				RemoveFromMySamples();
			}
		}

		private void AddToMySamples()
		{
			List<int> sampleIDs = GetSelectedSampleIDs();

			try
			{
				Cursor = Cursors.WaitCursor;

				// The message appears only when every ID was added; the grid is not reloaded here.
				int addedSamples = SampleManager.AddMySamples(sampleIDs, Config.CurrentUser);
				if (addedSamples == sampleIDs.Count)
				{
					Messaging.ShowInformation("Samples were added to My Samples", "My Samples", "MY_SAMPLES_ADDED", "MY_SAMPLES");
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void RemoveFromMySamples()
		{
			List<int> sampleIDs = GetSelectedSampleIDs();

			try
			{
				Cursor = Cursors.WaitCursor;

				int removedSamples = SampleManager.RemoveMySamples(sampleIDs, Config.CurrentUser);
				// Removed samples reload the grid, but only when every selected ID was removed.
				if (removedSamples == sampleIDs.Count)
				{
					FillGrid();
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void RetireSamples(object sender, EventArgs e)
		{
			SampleList selectedSamples;
			if (!ValidateAction(SampleEditAction.Retire, out selectedSamples))
			{
				return;
			}

			try
			{
				Cursor = Cursors.WaitCursor;

				List<int> selectedSampleIDs = GetSelectedSampleIDs();
				var retireResult = Common.RetireSamples(selectedSampleIDs);
				// Unlike move and booking, one retired sample is enough for the grid to reload.
				if (retireResult.SuccessCount > 0)
				{
					// retire successful, refresh the grid
					FillGrid();
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}
		#endregion
		#endregion
	}
}

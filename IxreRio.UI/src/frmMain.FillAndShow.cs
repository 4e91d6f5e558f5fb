/*
 * Fills and switches the main window's views: it translates ribbon, panel, menu and status bar
 * captions, sets ribbon visibility for administrators and for a connected mobile device, and loads
 * the project, report-filter and search combos. ShowSearch, ShowLocations and ShowAlerts move the
 * search panel, location tree and grid between three modes, each under a wait cursor that a
 * finally block restores. GetSelectedLocation picks the location the current Mode works on, and
 * FillLocationTree rebuilds the tree from LocationManager, placing each location under its parent
 * by ID. The shared Loading flag is raised while controls are refilled, and each fill method
 * lowers it again when it is done.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using C1.C1Report;
using C1.Win.C1FlexGrid;
using C1.Win.C1Ribbon;
using Dynamite;
using Gnosis.Helpers;
using Gnosis.Logging;
using IxreRio.BL;
using IxreRio.BO;
using Gnosis.Globalizer;
namespace IxreRio
{
	namespace UI
	{
		public partial class frmMain : C1RibbonForm
		{
			/// <summary>
			/// Leaves every caption as designed when the culture is en-GB; otherwise each ribbon
			/// caption becomes Translator.GetString(key, current text), so the designer caption is
			/// passed next to each key. The indentation mirrors the nesting of ribbon tabs, groups
			/// and items.
			/// </summary>
			private void Translate()
			{
                if (Translator.CurrentCulture == "en-GB")
                {
                    return;
                }
                //ribbon main tabs and groups/menus
                rbnTabLocsSamples.Text = Translator.GetString("LOCATIONS_AND_SAMPLES", rbnTabLocsSamples.Text);
                  rbnGrpLocations.Text = Translator.GetString("LOCATIONS", rbnGrpLocations.Text);
                    rbnBtnLocationsNew.Text = Translator.GetString("NEW", rbnBtnLocationsNew.Text);
                    rbnBtnLocationsDuplicate.Text = Translator.GetString("DUPLICATE", rbnBtnLocationsDuplicate.Text);
                    rbnBtnLocationsMove.Text = Translator.GetString("MOVE", rbnBtnLocationsMove.Text);
                    rbnBtnLocationsEdit.Text = Translator.GetString("EDIT", rbnBtnLocationsEdit.Text);
                    rbnBtnLocationsDelete.Text = Translator.GetString("DELETE", rbnBtnLocationsDelete.Text);
                    rbnBtnLocationsPrintLabel.Text = Translator.GetString("PRINT_LABEL", rbnBtnLocationsPrintLabel.Text);
                  rbnGrpSamples.Text = Translator.GetString("SAMPLES", rbnGrpSamples.Text);
                    rbnBtnSamplesNew.Text = Translator.GetString("NEW", rbnBtnSamplesNew.Text);
                    rbnBtnSamplesEdit.Text = Translator.GetString("EDIT", rbnBtnSamplesEdit.Text);
                    rbnBtnSamplesSplit.Text = Translator.GetString("SPLIT", rbnBtnSamplesSplit.Text);
                    rbnBtnSamplesMove.Text = Translator.GetString("MOVE", rbnBtnSamplesMove.Text);
                    rbnBtnSamplesBookIn.Text = Translator.GetString("BOOK_IN", rbnBtnSamplesBookIn.Text);
                    rbnBtnSamplesBookOut.Text = Translator.GetString("BOOK_OUT", rbnBtnSamplesBookOut.Text);
                    rbnBtnSamplesAddMy.Text = Translator.GetString("ADD_TO_MY_SAMPLES", rbnBtnSamplesAddMy.Text);
                    rbnBtnSamplesRetire.Text = Translator.GetString("RETIRE", rbnBtnSamplesRetire.Text);
                    rbnBtnSamplesDispose.Text = Translator.GetString("DISPOSE", rbnBtnSamplesDispose.Text);
                    rbnBtnSamplesHistory.Text = Translator.GetString("VIEW_HISTORY", rbnBtnSamplesHistory.Text);
                    rbnBtnSamplesPrintLabel.Text = Translator.GetString("PRINT_LABEL", rbnBtnSamplesPrintLabel.Text);
                rbnTabAdmin.Text = Translator.GetString("ADMINISTRATION", rbnTabAdmin.Text);
                    rbnGrpApplication.Text = Translator.GetString("APPLICATION", rbnGrpApplication.Text);
                    rbnBtnExit.Text = Translator.GetString("EXIT", rbnBtnExit.Text);
                    rbnBtnLogout.Text = Translator.GetString("LOG_OUT", rbnBtnLogout.Text);
                    rbnLblAdminLanguage.Text = Translator.GetString("CURRENT_LANGUAGE", rbnLblAdminLanguage.Text);
                    rbnBtnUserPrefs.Text = Translator.GetString("USER_PREFERENCES", rbnBtnUserPrefs.Text);                    
                    rbnGrpAdminMessages.Text = Translator.GetString("MESSAGES", rbnGrpAdminMessages.Text);
                        rbnBtnAdminNewMessage.Text = Translator.GetString("NEW_MESSAGE", rbnBtnAdminNewMessage.Text);
                        rbnBtnAdminMessages.Text = Translator.GetString("VIEW_MESSAGES", rbnBtnAdminMessages.Text);
                    rbnGrpConfig.Text = Translator.GetString("CONFIGURATION", rbnGrpConfig.Text);
                        rbnBtnConfigSettings.Text = Translator.GetString("SYSTEM_SETTINGS", rbnBtnConfigSettings.Text);
                        rbnBtnConfigCompany.Text = Translator.GetString("COMPANY_DETAILS", rbnBtnConfigCompany.Text);
                        rbnBtnConfigUsers.Text = Translator.GetString("USERS", rbnBtnConfigUsers.Text);
                        Translator.TranslateText("PROJECTS",rbnBtnConfigProjects);
                        rbnBtnConfigSampleTypes.Text = Translator.GetString("SAMPLE_TYPES", rbnBtnConfigSampleTypes.Text);
                        rbnBtnConfigMassUnits.Text = Translator.GetString("MASS_UNITS", rbnBtnConfigMassUnits.Text);
                        rbnBtnConfigDispReasons.Text = Translator.GetString("DISPOSAL_REASONS", rbnBtnConfigDispReasons.Text);
                        rbnBtnConfigDefColOrder.Text = Translator.GetString("DEFAULT_COLUMN_ORDER", rbnBtnConfigDefColOrder.Text);
                        rbnBtnConfigLabelDesigner.Text = Translator.GetString("LABEL_DESIGNER", rbnBtnConfigLabelDesigner.Text);
                    rbnGrpAdmin.Text = Translator.GetString("SYSTEM_ADMINISTRATION", rbnGrpAdmin.Text);
                        rbnBtnAdminDateAlerts.Text = Translator.GetString("DATE_ALERTS", rbnBtnAdminDateAlerts.Text);
                        rbnMnuAdminArchive.Text = Translator.GetString("ARCHIVE", rbnMnuAdminArchive.Text);
                            rbnBtnArchiveAdd.Text = Translator.GetString("ADD_HISTORY", rbnBtnArchiveAdd.Text,"...");
                            rbnBtnArchiveView.Text = Translator.GetString("VIEW_HISTORY", rbnBtnArchiveView.Text, "...");
                        rbnMnuAdminBatch.Text = Translator.GetString("BATCH", rbnMnuAdminBatch.Text);
                            rbnBtnAdminBatchRetire.Text = Translator.GetString("RETIRE", rbnBtnAdminBatchRetire.Text);
                            rbnBtnAdminBatchDispose.Text = Translator.GetString("DISPOSE", rbnBtnAdminBatchDispose.Text);
                            rbnBtnAdminUnRetire.Text = Translator.GetString("UNRETIRE_SAMPLE", rbnBtnAdminUnRetire.Text);                            
                    rbnGrpHelp.Text = Translator.GetString("HELP", rbnGrpHelp.Text);
                        rbnBtnHelp.Text = Translator.GetString("HELP", rbnBtnHelp.Text);
                        rbnBtnHelpAbout.Text = Translator.GetString("ABOUT", rbnBtnHelpAbout.Text);
                rbnTabMobile.Text = Translator.GetString("MOBILE_AND_SCANNING", rbnTabMobile.Text);
                    rbnGrpMobile.Text = Translator.GetString("MOBILE", rbnGrpMobile.Text);
                        rbnBtnMobileAuditMgr.Text = Translator.GetString("AUDIT_MANAGER", rbnBtnMobileAuditMgr.Text);
                        rbnBtnOfflineModeMgr.Text = Translator.GetString("OFFLINE_MODE_MANAGER", rbnBtnOfflineModeMgr.Text);
                    // Uses the same MOBILE key as rbnGrpMobile; CheckActiveSync shows only one of
                    // these two groups at a time.
                    rbnGrpNoActiveSync.Text = Translator.GetString("MOBILE", rbnGrpNoActiveSync.Text);
                        rbnLblMobileNoDevice.Text = Translator.GetString("NO_DEVICE_CONNECTIVITY", rbnLblMobileNoDevice.Text);
                        rbnLblMobileNoDeviceWin7.Text = Translator.GetString("NO_DEVICE_CONNECTIVITY_WIN7", rbnLblMobileNoDeviceWin7.Text);
                        rbnLblMobileNoDeviceXP.Text = Translator.GetString("NO_DEVICE_CONNECTIVITY_XP", rbnLblMobileNoDeviceXP.Text);
                    rbnGrpScanning.Text = Translator.GetString("SCANNING", rbnGrpScanning.Text);
                        rbnBtnScanningBookIn.Text = Translator.GetString("BOOK_IN", rbnBtnScanningBookIn.Text);
                        rbnBtnScanningBookOut.Text = Translator.GetString("BOOK_OUT", rbnBtnScanningBookOut.Text);
                        rbnBtnScanningMove.Text = Translator.GetString("MOVE", rbnBtnScanningMove.Text);
                        rbnBtnScanningRetire.Text = Translator.GetString("RETIRE", rbnBtnScanningRetire.Text);
                rbnTabReporting.Text = Translator.GetString("REPORTING", rbnTabReporting.Text);                
                    rbnGrpReporting.Text = Translator.GetString("SYSTEM_REPORTS", rbnGrpReporting.Text);
                        rbLblReportsSelect.Text = Translator.GetString("SELECT_REPORT", rbLblReportsSelect.Text);
                        rbnLblReportsCriteria.Text = Translator.GetString("ENTER_FILTER_CRITERIA", rbnLblReportsCriteria.Text);
                        // The filter text box, filter combo and date pickers get their Label
                        // translated rather than a Text property.
                        rbnTxtReportsFilter.Label = Translator.GetString("NOT_REQUIRED", rbnTxtReportsFilter.Label);
                        rbnCboReportsFilter.Label = Translator.GetString("NOT_REQUIRED", rbnCboReportsFilter.Label);
                        rbnLblReportsDateRange.Text = Translator.GetString("SET_DATE_RANGE", rbnLblReportsDateRange.Text);
                        rbnDtpReportsDateFrom.Label = Translator.GetString("FROM", rbnDtpReportsDateFrom.Label);
                        rbnDtpReportsDateTo.Label = Translator.GetString("TO", rbnDtpReportsDateTo.Label);                        
                        rbnBtnReportsRun.Text = Translator.GetString("RUN_REPORT", rbnBtnReportsRun.Text);

                //Main screen panels
                Translator.TranslateText("PROJECT", lblProject);
                Translator.TranslateText("VIEW", lblView);
                Translator.TranslateText("LIST", radList);
                Translator.TranslateText("GRID", radGrid);
                Translator.TranslateText("INCLUDE_SUB_LOCS", chkSubLocations);
                Translator.TranslateText("INCLUDE_RETIRED_SAMPLES", chkRetired);
                Translator.TranslateText("BOOKED_OUT", lblLegend1);
                Translator.TranslateText("RETIRED", lblLegend2);
                Translator.TranslateText("UNKNOWN", lblLegend3);
                Translator.TranslateText("LOCKED", lblLegend4);
                Translator.TranslateText("SAMPLES_IN_CURRENT_VIEW", tslSampleCount,": ");
                Translator.TranslateText("EXPAND_ALL", lblExpandAll);
                Translator.TranslateText("SAMPLE_NUMBER", lblSearchSampNo);
                Translator.TranslateText("SELECT_SEARCH_TERMS", lblSearchInfo);
                Translator.TranslateText("BATCH_NUMBER", lblSearchBatchNo);
                Translator.TranslateText("EXTERNAL_REF", lblSearchExtRef);
                Translator.TranslateText("PROJECT", lblSearchProject);
                Translator.TranslateText("SAMPLE_TYPE", lblSearchSampleType);
                Translator.TranslateText("LOCATION", lblSearchLocation);
                Translator.TranslateText("INCLUDE_SUB_LOCS", chkSearchIncludeSubLocs);
                Translator.TranslateText("USER_FIELD_DATA", lblSearchUserFields);
                Translator.TranslateText("INCLUDE_RETIRED_SAMPLES", chkSearchIncludeRetired);
                Translator.TranslateText("SQL_SELECT_STATEMENT", lblSearchSQLSelect);
                Translator.TranslateText("SAVED_SEARCHES", cmdSavedSearches);
                Translator.TranslateText("RUN_SEARCH", cmdRunSearch);
                

                //Locations Tree and Grid right click menu
                Translator.TranslateText("CMNU_EXPAND", cmsLocationsExpand);
                Translator.TranslateText("CMNU_ADD_SAMPLES", cmsLocationsNewSample,"...");
                Translator.TranslateText("CMNU_ADD_LOC", cmsLocationsNewLoc,"...");
                Translator.TranslateText("CMNU_DUPE_LOC", cmsLocationsDuplicate,"...");
                Translator.TranslateText("CMNU_MOVE_LOC", cmsLocationsMove,"...");
                Translator.TranslateText("CMNU_EDIT_LOC", cmsLocationsEdit,"...");
                Translator.TranslateText("CMNU_DELETE_LOC", cmsLocationsDelete,"...");
                Translator.TranslateText("CMNU_PRINT_LOC_LBL", cmsLocationsPrintLabel,"...");

                //Samples grid right click menu
                Translator.TranslateText("CMNU_ADD_NEW_SAMPLES", cmsSamplesNew,"...");
                Translator.TranslateText("CMNU_EDIT_SAMPLES", cmsSamplesEdit,"...");
                Translator.TranslateText("CMNU_SPLIT_SAMPLES", cmsSamplesSplit,"...");
                Translator.TranslateText("CMNU_MOVE_SAMPLES", cmsSamplesMove,"...");
                Translator.TranslateText("CMNU_ADD_MY", cmsSamplesAddMy,"...");
                Translator.TranslateText("BOOK_OUT", cmsSamplesBookOut);
                Translator.TranslateText("BOOK_IN", cmsSamplesBookIn);
                Translator.TranslateText("CMNU_ADD_MY", cmsSamplesAddMy);
                Translator.TranslateText("CMNU_RETIRE_SAMPLE", cmsSamplesRetire,"...");
                Translator.TranslateText("CMNU_DISPOSE_SAMPLE", cmsSamplesDispose,"...");
                Translator.TranslateText("CMNU_VIEW_HISTORY", cmsSamplesHistory,"...");
                Translator.TranslateText("CMNU_PRINT_SAMPLE_LABEL", cmsSamplesPrintLabel,"...");
                Translator.TranslateText("CMNU_PRINT_GRID", cmsSamplesPrintGrid);
                Translator.TranslateText("CMNU_EXPORT_GRID", cmsSamplesExportGrid);
                
                //Status bar
                tslNotify.Translate("NOTIFICATIONS");
                tsbNotifyLocksChanged.Translate("LOCKS_CHANGED");
                tsbNotifyLocationChanged.Translate("LOC_STRUCTURE_CHANGED");
            }

            /// <summary>
            /// Walks every item, group and tab of rbnMain and every entry of both context menus and
            /// makes them visible, then overrides a few items. The overrides must stay after the
            /// loops, or the loops would undo them: rbnBtnAdminThrowException, for example, is
            /// shown by the loop and hidden again at the end.
            /// </summary>
            private void EnableAdmin()
            {
                for (int i = 0; i <= rbnMain.Tabs.Count - 1; i++)
                {
                    for (int j = 0; j <= rbnMain.Tabs[i].Groups.Count - 1; j++)
                    {
                        for (int x = 0; x <= rbnMain.Tabs[i].Groups[j].Items.Count - 1; x++)
                        {
                            rbnMain.Tabs[i].Groups[j].Items[x].Visible = true;
                        }
                        rbnMain.Tabs[i].Groups[j].Visible = true;
                    }
                    rbnMain.Tabs[i].Visible = true;
                }
                foreach (ToolStripItem item in cmsLocations.Items)
                {
                    item.Visible = true;
                }
                foreach (ToolStripItem item in cmsSamples.Items)
                {
                    item.Visible = true;
                }
                rbnGrpAdminMessages.Visible = true;
                // Shown only when the current user's IsDalritroUser is true, even though the loop
                // above has just made it visible.
                rbnMnuAdminDalritro.Visible = Config.CurrentUser.IsDalritroUser;
                rbnBtnAdminThrowException.Visible = false;
                rbnBtnAdminDBImport.Visible = Config.CurrentUser.IsDalritroUser;
            }

			/// <summary>
			/// Shows the mobile group when a device is present, the no-ActiveSync notice otherwise.
			/// </summary>
			private void CheckActiveSync()
			{
				// Asks a new MobileManager on each call; deriving the second group's visibility
				// from the first keeps exactly one of the two groups shown.
				rbnGrpMobile.Visible = new MobileManager().DevicePresent();
				rbnGrpNoActiveSync.Visible = !rbnGrpMobile.Visible;
			}

			/// <summary>
			/// Rebinds the main project combo to the current user's projects, passing "(All)" to
			/// GetList with the user ID. A selectedID of 0 or less, or any Mode other than
			/// Locations, leaves the selection to the new binding. Loading is true for the whole
			/// rebind and false afterwards, whatever it was before the call.
			/// </summary>
			private void FillProjectCombo(int selectedID = 0)
			{
				Loading = true;				
				cboProjectMain.DataSource = ProjectManager.GetList(Config.CurrentUser.ID, "(All)");
                if (selectedID > 0 && Mode == ViewMode.Locations)
                {
                    cboProjectMain.SelectedValue = selectedID;
                }
				Loading = false;
			}

			/// <summary>
			/// Replaces the items of rbnCboReportsFilter, which the batch and user fills below also
			/// use, so each call discards what the previous one added. Each project becomes a
			/// RibbonButton whose Tag holds the project ID; unlike the main combo, no "(All)"
			/// argument is passed here.
			/// </summary>
			private void FillReportsProjectCombo()
			{
				Loading = true;
				rbnCboReportsFilter.Items.Clear();
				ProjectList lstProjectList = ProjectManager.GetList(Config.CurrentUser.ID);
				foreach (Project objProject in lstProjectList)
				{
					RibbonButton btnProject = new RibbonButton(objProject.Name);
					btnProject.Tag = objProject.ID;
					rbnCboReportsFilter.Items.Add(btnProject);
				}
				Loading = false;
			}

			private void FillReportsBatchNoCombo()
			{
				Loading = true;
				rbnCboReportsFilter.Items.Clear();
                // Batch numbers have no separate ID, so each string serves as both the caption and
                // the Tag.
                List<string> batchNos = SampleManager.GetBatchNosByUserID(Config.CurrentUser.ID);
				foreach (string strBatch in batchNos)
				{
					RibbonButton btnBatch = new RibbonButton(strBatch);
					btnBatch.Tag = strBatch;
					rbnCboReportsFilter.Items.Add(btnBatch);
				}
				Loading = false;
			}

			private void FillReportsUserCombo()
			{
				Loading = true;
				rbnCboReportsFilter.Items.Clear();
				// Lists the users returned for UserListFilter.Current; each button shows the user
				// name and carries the user ID in its Tag.
				UserList lstUserList = SecurityManager.GetUserList(UserListFilter.Current);
				foreach (SystemUser objUser in lstUserList)
				{
					RibbonButton btnUser = new RibbonButton(objUser.UserName);
					btnUser.Tag = objUser.ID;
					rbnCboReportsFilter.Items.Add(btnUser);
				}
				Loading = false;
			}

			/// <summary>
			/// Unlike FillProjectCombo, the selection is applied in any Mode; the default
			/// selectedID of 0, as ShowSearch passes, leaves the binding's own selection.
			/// </summary>
			private void FillSearchProjectCombo(int selectedID = 0)
			{
				Loading = true;			
				cboSearchProject.DataSource = ProjectManager.GetList(Config.CurrentUser.ID, "(All)");
                if (selectedID > 0)
                {
				    cboSearchProject.SelectedValue = selectedID;
                }
				Loading = false;
			}

			private void FillSearchSampleTypeCombo()
			{
				// Needs cboSearchProject to have a selected value: the unboxing cast throws when
				// SelectedValue is null, so FillSearchProjectCombo must run first, as ShowSearch
				// does.
				int intProjectID = (int)cboSearchProject.SelectedValue;				
				cboSearchSampleType.DataSource = SampleTypeManager.GetListByProjectID(intProjectID, "(All)");
			}

			/// <summary>
			/// Returns from search to the tree view. SearchLocation is cleared, so
			/// GetSelectedLocation in Search mode returns null until ShowSearch sets it again. Only
			/// the List and Grid buttons depend on the selected location; the other controls are
			/// re-enabled unconditionally.
			/// </summary>
			private void HideSearch()
			{
				lblExpandAll.Visible = true;
				SearchLocation = null;
				chkSubLocations.Visible = true;
				pnlSearch.Visible = false;
				treLocations.Visible = true;
				lblProject.Enabled = true;
				cboProjectMain.Enabled = true; ;
                // In Normal mode this call can change the tree selection to Nodes[0] as a side
                // effect when nothing is selected. List/grid view stays enabled only for
                // Box-type locations.
                if (Mode == ViewMode.Locations && GetSelectedLocation().Type == LocationType.Box)
				{
					radList.Enabled = true;
					radGrid.Enabled = true;
				}
				lblView.Enabled = true;				
			}

			/// <summary>
			/// Switches to the search panel. The grid is cleared, the main project combo is reset
			/// to its first entry and disabled, and the search scope starts at the root location,
			/// shown as "(All)".
			/// </summary>
			private void ShowSearch()
			{
				Cursor = Cursors.WaitCursor;
				try
				{
					Loading = true;
					lblExpandAll.Visible = false;
					ClearGrid();			
					cboProjectMain.SelectedIndex = 0;
					cboProjectMain.Enabled = false;
					FillSearchProjectCombo();
					FillSearchSampleTypeCombo();					
					// FillSearchProjectCombo ends by setting Loading to false, so it is raised
					// again before the remaining controls change.
					Loading = true;
					pnlListGrid.Visible = false;
					// List view is checked and Grid unchecked while pnlListGrid is hidden, so the
					// view buttons start from a known state.
					radList.Checked = true;
					radGrid.Checked = false;
					SearchLocation = LocationManager.GetRootLocation();
					txtSearchLocation.Text = "(All)";
					chkSubLocations.Visible = false;
					treLocations.Visible = false;
                    txtSearchSql.Text = null;
					pnlSearch.Visible = true;
					pnlSearch.BringToFront();
					ConfigureMenus();
					txtSearchSampNo.Focus();
					Loading = false;
				}
				finally
				{
					Cursor = Cursors.Default;
				}
			}

			/// <summary>
			/// Rebuilds the tree and reselects the location that SelectedLocation held; with none,
			/// 0 is passed and no node is selected unless a listed location has ID 0. HideSearch
			/// runs after the rebuild, so its GetSelectedLocation call reads the new tree. The
			/// context menu that ShowAlerts removes is attached again here.
			/// </summary>
			private void ShowLocations()
			{
				Cursor = Cursors.WaitCursor;
				try
				{
					int intLocationID = 0;
					if (SelectedLocation != null)
					{
						intLocationID = SelectedLocation.ID;
					}
					FillLocationTree(intLocationID, true);
					HideSearch();
					chkSubLocations.Enabled = true;
					chkRetired.Enabled = true;
					treLocations.ContextMenuStrip = cmsLocations;
				}
				finally
				{
					Cursor = Cursors.Default;
				}
				
			}

			/// <summary>
			/// Switches the tree to alerts: HideSearch first restores the tree view, then
			/// FillAlertTree fills the tree, and the project combo and both check boxes are
			/// disabled and the grid cleared.
			/// </summary>
			private void ShowAlerts()
			{
				Cursor = Cursors.WaitCursor;
				try
				{
					Loading = true;
					HideSearch();
					FillAlertTree();
					lblExpandAll.Visible = true;
					cboProjectMain.SelectedIndex = 0;
					cboProjectMain.Enabled = false;
					Loading = true;
					pnlListGrid.Visible = false;
					pnlBox.Visible = false;
					grdSamples.Visible = true;
					chkSubLocations.Enabled = false;
					chkRetired.Enabled = false;
					treLocations.Visible = true;
					// Alert nodes get no context menu; ShowLocations attaches cmsLocations again.
					treLocations.ContextMenuStrip = null;
					ClearGrid();
					ConfigureMenus();
					Loading = false;
				}
				finally
				{
					Cursor = Cursors.Default;
				}
			}

            /// <summary>
            /// Returns the location the current Mode works on: the selected node's Location in
            /// Locations mode, SearchLocation in Search mode, and the root location otherwise. In
            /// Locations mode with nothing selected it also selects Nodes[0], which throws if the
            /// tree has no nodes. The Tag casts rely on every tree node carrying a Location, as
            /// FillLocationTree sets.
            /// </summary>
            private Location GetSelectedLocation()
			{
				Location objLocation = null;
                if (Mode == ViewMode.Locations)
				{
					if (treLocations.SelectedNode != null)
					{
						objLocation = (Location)treLocations.SelectedNode.Tag;
					}
					else
					{
						// Setting SelectedNode raises the TreeView selection events, so this read
						// has a visible side effect.
						treLocations.SelectedNode = treLocations.Nodes[0];
						objLocation = (Location)treLocations.Nodes[0].Tag;
	
					}
				}
                else if (Mode == ViewMode.Search)
				{
					// Null after HideSearch has cleared it.
					objLocation = SearchLocation;
				}
				else
				{
					//must be ViewMode.Alert, hence root location required to return all samples
					objLocation = LocationManager.GetRootLocation();
				}
				return objLocation;
			}

			/// <summary>
			/// Rebuilds treLocations from LocationManager.GetList(): a My Samples node first, then
			/// base locations at top level and every other location under the node of its ParentID.
			/// expandToLocID picks the node selected at the end, and expandSelected also expands
			/// that node. The tree stays hidden and inside BeginUpdate/EndUpdate during the
			/// rebuild, and the refresh timer is enabled only once the rebuild has finished.
			/// </summary>
			private void FillLocationTree(int expandToLocID = 0, bool expandSelected = false)
			{
				treLocations.Visible = false;
				treLocations.Nodes.Clear();
				treLocations.BeginUpdate();
				// My Samples is not in the location list; its Location is built here with ID 0,
				// and LocationType.MySamples also serves as its image index.
				string strMySamples = Translator.GetString("MY_SAMPLES", "My Samples");
				TreeNode nodMySamples = new TreeNode(strMySamples, (int)LocationType.MySamples, (int)LocationType.MySamples);
				nodMySamples.Name = "0";
				nodMySamples.Tag = new Location(0, strMySamples, LocationType.MySamples);
				treLocations.Nodes.Add(nodMySamples);
				TreeNode nodNode;
				TreeNode nodBaseNode=null;
				LocationList lstLocations = LocationManager.GetList();
				// Maps each location ID to its node so a child can find its parent directly; with
				// the length ordering, a location whose FullPath has 8 characters is added before
				// one whose path has 15.
				Dictionary<int, TreeNode> dicNodes = new Dictionary<int, TreeNode>();
				// A parent's path is shorter than its children's, so parents come first whatever
				// the types (a rack may sit in a drawer).
				foreach (Location objItem in System.Linq.Enumerable.OrderBy(lstLocations, l => l.FullPath.Length))
				{
					string strToolTip = null;
					// The tooltip is set only for locations with an external reference; otherwise
					// it stays null.
					if (!string.IsNullOrEmpty(objItem.ExternalRef))
					{
						strToolTip =  Translator.GetString("EXTERNAL_REF", "External reference", "", ": ") + objItem.ExternalRef;
					}
					// Base locations become top-level nodes; a matching base node is recorded for
					// selection without ExpandToRoot, since it has no parent.
					if (objItem.IsBase)
					{
						nodNode = treLocations.Nodes.Add(objItem.Name);
						nodNode.ToolTipText = strToolTip;
                        nodNode.Name = objItem.ID.ToString();
						nodNode.Tag = objItem;
						dicNodes.Add(objItem.ID, nodNode);
						if (expandToLocID == objItem.ID)
						{
							nodBaseNode = nodNode;
						}
						nodNode.ImageIndex = (int)objItem.Type;
						nodNode.SelectedImageIndex = (int)objItem.Type;
					}
					else
					{
						// The parent is already in dicNodes (see the ordering above). A repeated
						// ID makes Add throw ArgumentException.
						nodNode = dicNodes[objItem.ParentID].Nodes.Add(objItem.Name);						
						nodNode.ToolTipText = strToolTip;
                        nodNode.Name = objItem.ID.ToString();
						nodNode.Tag = objItem;
						nodNode.ImageIndex = (int)objItem.Type;
						nodNode.SelectedImageIndex = (int)objItem.Type;
						dicNodes.Add(objItem.ID, nodNode);
						if (expandToLocID == objItem.ID)
						{
							ExpandToRoot(nodNode);
							nodBaseNode = nodNode;
						}
					}
				}
				// Top-level nodes are expanded only when their image index equals
				// LocationType.Dalritro. This skips My Samples, which uses the LocationType.MySamples
				// image.
				foreach (TreeNode itemBase in treLocations.Nodes)
				{
					if (itemBase.ImageIndex == (int)LocationType.Dalritro)
					{
						itemBase.Expand();
					}
				}
				treLocations.ImageList = LocationManager.GetImageList();
				// Setting TreeViewNodeSorter sorts the tree here, after every node exists, so the
				// order of Nodes afterwards comes from the sorter rather than from insertion.
				treLocations.TreeViewNodeSorter = new Common.AlphanumLocationNodeSorter();
				if (nodBaseNode != null)
				{
					if (expandSelected)
					{
						nodBaseNode.Expand();
					}
					// Selecting and focusing happen after the sort, so the matched location is
					// selected wherever the sort has placed it.
					treLocations.SelectedNode = nodBaseNode;
					treLocations.Focus();
				}
				treLocations.EndUpdate();
				// LocationNames is refreshed from the same list the tree was just built from.
				LocationNames = lstLocations.NameString;
				tmrRefreshLocations.Enabled = true;
				treLocations.Visible = true;
			}
		}
	}
}

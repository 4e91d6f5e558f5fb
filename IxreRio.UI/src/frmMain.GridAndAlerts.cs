/*
 * Fills the sample grid and the alert tree, styles the grid rows, runs the box grid view, exports
 * and prints the list, and updates the status-bar counters. FillGrid branches on Mode. Alerts mode
 * goes to FillAlertGrid, which reads the alert from the selected tree node. Locations and Search
 * modes first get a row count through CheckLocationListCount or CheckSearchListCount and
 * ShowLongListWarning, then bind a DataTable to grdSamples and apply CurrentListFields,
 * ColourRows, the labels and the menus. RefreshRequired and cmdRefreshList are shared between
 * these steps, so a declined warning makes later location fills stop early. BoxViewChanged
 * switches between the list grid and the box grid, and attaches the BoxGridView handlers only in
 * box mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Collections.Generic;
using System.Linq;

using Gnosis.Globalizer;
using C1.Win.C1FlexGrid;
using IxreRio.BO;
using IxreRio.BL;
using C1.C1Report;
using Gnosis.AlphaNumericSorter;

namespace IxreRio.UI
{
	public partial class frmMain 
	{
        #region Alerts

        /// <summary>
        /// Rebuilds treLocations from the current user's alerts. Each alert becomes a top-level
        /// node named by its ID, with the Alert in Tag. Its detail lines become children that carry
        /// no Tag, which FillAlertGrid relies on.
        /// </summary>
        private void FillAlertTree(int expandToLocID = 0)
        {
            // Hiding the tree and batching the node adds between BeginUpdate and EndUpdate avoids
            // a repaint for every node added.
            treLocations.Visible = false;
            treLocations.Nodes.Clear();
            treLocations.BeginUpdate();

            AlertList alerts = AlertManager.GetList(Config.CurrentUser, true);

            if (alerts.Count > 0)
            {
                foreach (Alert alert in alerts)
                {
                    TreeNode node = new TreeNode(alert.Name);
                    node.Name = alert.ID.ToString();
                    node.Tag = alert;
                    // Alerts with an active condition are drawn in red, the same colour
                    // CheckAlerts uses for a nonzero count.
                    if (alert.HasActive) node.ForeColor = Color.Red;
                    treLocations.Nodes.Add(node);

                    node.Nodes.Add(new TreeNode(Translator.GetString("TYPE", "Type") + ": " + alert.TypeText, 0, 0) );
                    node.Nodes.Add(new TreeNode(Translator.GetString("PROJECT", "Project") + ": " + alert.Project.Name,1, 0) );
                    // Batch and sample lines are added only when set, so each alert node has three
                    // to five children.
                    if (!string.IsNullOrEmpty(alert.BatchNumber))  node.Nodes.Add(new TreeNode(Translator.GetString("BATCH_NO", "Batch No") + ": " + alert.BatchNumber, 2, 0) );
                    if (!string.IsNullOrEmpty(alert.SampleNumber)) node.Nodes.Add(new TreeNode(Translator.GetString("SAMPLE_NO", "Sample No") + ": " + alert.SampleNumber, 3, 0) );
                    node.Nodes.Add(new TreeNode(Translator.GetString("ALERT", "Alert") + ": " + alert.ListDescription, 4, 0) );
                }

                // Assigning TreeViewNodeSorter makes the TreeView sort its nodes at once with
                // AlertNodeSorter.
                treLocations.TreeViewNodeSorter = new AlertNodeSorter();
            }
            else
            {
                // With no alerts, a single selected placeholder node with no Tag is added, so
                // FillAlertGrid finds a null alert and stops.
                TreeNode node = new TreeNode(Translator.GetString("NO_ALERTS", "No alerts"));
                treLocations.Nodes.Add(node);
                treLocations.SelectedNode = node;
            }

            treLocations.ImageList = null;
            treLocations.EndUpdate();
            tmrRefreshLocations.Enabled = false;

            treLocations.Visible = true;
        }        

		/// <summary>
		/// Runs only in Locations mode. The label is the prefix plus the full path, then either "
		/// My Samples" or the ID as an eight-digit code; for example, ID 42 gives "(L00000042)".
		/// </summary>
		private void SetLocationLabel()
		{
			if (Mode != ViewMode.Locations) return;
			string label = Translator.GetString("CURRENT_LOCATION", "Current location", (string)null, ": ");
			Location location = GetSelectedLocation();
			lblLocation.Text = label + location.FullPath;
			if (location.Name == "My Samples")
			{
				lblLocation.Text += " My Samples";
			}
			else
            {
				lblLocation.Text += "  (L" + location.ID.ToString("00000000") + ")";
            }
			// Sub-location and empty counts are added only for a box that has sub-locations.
			if (location.Type == LocationType.Box && location.HasSubLocations)
			{
				lblLocation.Text += "   -   (" + location.BoxLocationCount + " sub-locations, " + location.BoxEmptyCount + " empty)";
			}
		}

		/// <summary>
		/// Expands the node and then each ancestor in turn, by recursion, until it reaches a node
		/// with no parent.
		/// </summary>
		private void ExpandToRoot(TreeNode node)
		{
			node.Expand();
			if (node.Parent != null)
			{
				ExpandToRoot(node.Parent);
			}
		}

		/// <summary>
		/// Selecting on every mouse click means a right click also selects the node, so the
		/// selection matches the node that was clicked.
		/// </summary>
		private void NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			treLocations.SelectedNode = e.Node;
		}

        #endregion

		/// <summary>
		/// Returns false at once while RefreshRequired is set, that is, after a long list was
		/// declined. Otherwise it counts the rows for the current location filters and returns true
		/// only when ShowLongListWarning gives Yes.
		/// </summary>
		public bool CheckLocationListCount()
		{
            if (RefreshRequired) return false;

			cmdRefreshList.Visible = false;
			Location location = GetSelectedLocation();

			// The cast needs SelectedValue to be a boxed int; a null value throws here.
			int projectID = (int)cboProjectMain.SelectedValue;
			bool includeSubLocs = chkSubLocations.Checked;
			bool includeRetired = chkRetired.Checked;
			int gridListCount = SampleManager.GetGridListCount(location, projectID, includeSubLocs, includeRetired);
			return ShowLongListWarning(gridListCount) == DialogResult.Yes;
		}

		/// <summary>
		/// Runs the same count-and-confirm step with the search box values. Unlike the location
		/// check, it does not look at RefreshRequired, so a search always gets a fresh prompt.
		/// </summary>
		public bool CheckSearchListCount()
		{
			cmdRefreshList.Visible = false;
			Location location = GetSelectedLocation();

			string samp = txtSearchSampNo.Text.Trim();
			string batch = txtSearchBatchNo.Text.Trim();
			string extRef = txtSearchExternalRef.Text.Trim();
			string type = null;
			// The first combo item passes a null type, so no type filter is applied.
			if (cboSearchSampleType.SelectedIndex > 0)
            {
				type = cboSearchSampleType.Text.Trim();
            }
			string field = txtSearchUserField.Text.Trim();
			string sql = txtSearchSql.Text.Trim();
			int projectID = (int)cboSearchProject.SelectedValue;
			bool subLocs = chkSearchIncludeSubLocs.Checked;
			bool retired = chkSearchIncludeRetired.Checked;
			// location is passed by ref, so the count call may replace it.
			int gridListCount = SampleManager.GetGridListCount(Config.CurrentUser, 
				samp, batch, extRef, type, field, sql, 
				ref location, projectID, subLocs, retired);
			return ShowLongListWarning(gridListCount) == DialogResult.Yes;
		}

		/// <summary>
		/// Below Config.ListCountWarningLevel it returns Yes without asking and clears
		/// RefreshRequired; at or above that level it asks. With a level of 1000, 999 rows go
		/// straight through and 1000 rows prompt.
		/// </summary>
		public DialogResult ShowLongListWarning(int rowCount)
        {
			if (rowCount >= Config.ListCountWarningLevel)
			{
				// The English text, with its {0} and {NEW_LINE} markers, goes to
				// Messaging.ShowYesNo together with the message keys and the count in msgArgs.
				string msg = "Approximately {0} samples will be listed. This may take some time.{NEW_LINE}{NEW_LINE}Continue?";
				string[] msgArgs = new string[] { rowCount.ToString() };

				DialogResult result = Messaging.ShowYesNo(msg, 
					"Long List Warning", 
					"LIST_WARN_MSG",
                    "LONG_LIST_WARNING",
					msgArgs, null, null, null,
					MessageBoxIcon.Question);

				// A No shows cmdRefreshList and sets RefreshRequired, so CheckLocationListCount
				// keeps returning false while the flag stays set.
				cmdRefreshList.Visible = (result == DialogResult.No);
				RefreshRequired = (result == DialogResult.No);
				return result;
			}
			else
			{
				RefreshRequired = false;
				return DialogResult.Yes;
			}
		}

		/// <summary>
		/// Main entry point for reloading grdSamples. The wait cursor is set before branching. The
		/// Alerts branch resets the cursor itself because it returns before the try/finally.
		/// </summary>
		public void FillGrid()
		{
            Cursor = Cursors.WaitCursor;
            if (this.Mode == ViewMode.Alerts)
            {
                FillAlertGrid();
                this.Cursor = Cursors.Default;
                return;
            }

			try
			{
				// projectID stays 0 unless a mode branch sets it, and 0 is later read as no
				// project grouping.
				int projectID = 0;	
				Location location = GetSelectedLocation();
				bool includeSubLocs;
				bool includeRetired;
				DataTable table = null;

				if (Mode == ViewMode.Locations)
				{
					// A declined count clears the grid and returns; the finally block still
					// restores the cursor.
					if (!CheckLocationListCount())
					{
						ClearGrid();
						return;
					}

                    projectID = (int)cboProjectMain.SelectedValue;
					includeSubLocs = chkSubLocations.Checked;
					includeRetired = chkRetired.Checked;

					// CurrentListFields is loaded only while it is null, using the project
					// selected at that fill, and is reused after that.
					if (CurrentListFields == null) CurrentListFields = SampleFieldManager.GetDisplayList(projectID);
					// location is passed by ref; the returned value supplies UserSampleCount for
					// the status bar below.
					table = SampleManager.GetGridList(Config.CurrentUser, ref location, projectID, includeSubLocs, includeRetired);
				}
				else if (Mode == ViewMode.Search)
				{
					if (!CheckSearchListCount())
					{
						ClearGrid();
						return;
					}

					string samp = txtSearchSampNo.Text.Trim();
					string batch = txtSearchBatchNo.Text.Trim();
					string extRef = txtSearchExternalRef.Text.Trim();
					string type = null;
					if (cboSearchSampleType.SelectedIndex > 0)
					{
						type = cboSearchSampleType.Text.Trim();
					}
					string field = txtSearchUserField.Text.Trim();
					string sql = txtSearchSql.Text.Trim();
					projectID = (int)cboSearchProject.SelectedValue;
					includeSubLocs = chkSearchIncludeSubLocs.Checked;
					includeRetired = chkSearchIncludeRetired.Checked;

					if (CurrentListFields == null) CurrentListFields = SampleFieldManager.GetDisplayList(projectID);
					table = SampleManager.GetGridList(Config.CurrentUser, samp, batch, extRef, type, 
						field, sql, ref location, projectID, includeSubLocs, includeRetired);

					// When SQL text was given, a null table is taken as a syntax error. The method
					// returns before binding, so the previous grid contents stay.
					if (!string.IsNullOrEmpty(sql) && table == null)
					{
						Messaging.ShowExclamation("Your SQL statement contains one or more syntax errors.", "Search Validation", "SEARCH_SQL_ERROR", "SEARCH_VALIDATION");
						return;
					}
				}

				grdSamples.BeginUpdate();
				grdSamples.DataSource = table;
				// An empty result is expected to carry a NoSamples column, whose caption then
				// shows the message.
				if (table.Rows.Count == 0)
				{
                    // Set column caption to a message
					grdSamples.Cols["NoSamples"].Caption = Translator.GetString("NO_SAMPLES_MATCH", "(No samples match the current criteria)");
				}
				else
				{
					grdSamples.Cols["ID"].Visible = false;  // Hide redundant columns that get selected into the data set
					grdSamples.Cols["lockstatus"].Visible = false;
					// Date columns use the UI culture's short date pattern, for example "M/d/yyyy"
					// under en-US.
					string dateFormat = Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern;

					foreach (SampleField field in CurrentListFields)
					{
						// Hide user fields if we're not grouping by project (projectID = 0 indicates no project grouping)
						if (projectID == 0 && field.IsUserField) grdSamples.Cols[field.ColumnName].Visible = false;
						else
						{
							// Outside the hidden user-field case, visibility follows ShowInList;
							// the caption and the date format are set only for shown fields.
							grdSamples.Cols[field.ColumnName].Visible = field.ShowInList;
							if (field.ShowInList)
							{
								grdSamples.Cols[field.ColumnName].Caption = field.DisplayName;
								if (field.IsDateField) grdSamples.Cols[field.ColumnName].Format = dateFormat;
							}
						}
					}

					ColourRows();
				} 

				grdSamples.AutoSizeCols();
				grdSamples.EndUpdate();

				SetLocationLabel();
				// The count comes from the location returned by GetGridList, not from the grid
				// rows, unlike FillAlertGrid.
				tslSampleCount.Text = Translator.GetString("SAMPLES_IN_CURRENT_VIEW", "Samples in current view", (string)null, ": ") + location.UserSampleCount;
				tsbNotifyLocksChanged.Visible = false;

				// Record a string of locked sample IDs for identifying locks that have changed since the last grid fill
				CurrentLockedIDString = SampleManager.GetLockedIDString();
				
				// Finally configure the menus
				ConfigureMenus();

				// Fill the box grid box if showing
				if (radGrid.Checked) FillGridView();
			}
			catch (Exception ex) 
			{
				// Errors are shown with their source name; the finally block below still resets
				// the cursor.
				Messaging.ShowRuntimeError(ex, "frmMain.FillGrid()");
				return;
			}
            finally
            {
                this.Cursor = Cursors.Default;
            }
		}

        /// <summary>
        /// Takes the alert from the selected node, or from its parent when a detail child is
        /// selected. It reloads the alert by ID and binds that alert's samples. This method has no
        /// cursor handling because FillGrid resets the cursor after it returns.
        /// </summary>
        private void FillAlertGrid()
        {
            try
            {
                // With nothing selected, the first top-level node is used; FillAlertTree always
                // leaves at least one node.
                if (treLocations.SelectedNode == null) treLocations.SelectedNode = treLocations.Nodes[0];

                Alert alert;
                // Detail nodes have no Tag, so the Alert comes from the parent. The placeholder
                // node has no Tag, so the method ends at the null check.
                if (treLocations.SelectedNode.Parent != null) alert = (Alert)treLocations.SelectedNode.Parent.Tag;
                else alert = (Alert)treLocations.SelectedNode.Tag;

                if(alert == null) return;
                
                // Only the ID of the tree's copy is used; the alert itself is fetched again.
                alert = AlertManager.GetSingle(alert.ID);

                DataTable table = SampleManager.GetGridList(Config.CurrentUser, alert);
                // A null table returns without touching the grid.
                if (table == null) return;

                grdSamples.BeginUpdate();
                grdSamples.DataSource = table;
                if (table.Rows.Count == 0)
                {
                    // Set column caption to a message
                    grdSamples.Cols["NoSamples"].Caption = Translator.GetString("NO_SAMPLES_MATCH", "(No samples match the current criteria)");
                }
                else
                {
                    grdSamples.Cols["ID"].Visible = false;  // Hide redundant columns that get selected into the data set
                    // AlertStatus is hidden but still read by ColourRows to choose the row style.
                    grdSamples.Cols["AlertStatus"].Visible = false;
                    grdSamples.Cols["lockstatus"].Visible = false;

                    // If no field list exists yet, it comes from the main project combo, because
                    // alerts have no project selector of their own.
                    if(CurrentListFields == null) CurrentListFields = SampleFieldManager.GetDisplayList((int)cboProjectMain.SelectedValue);
                    foreach (SampleField field in CurrentListFields)
                    {
                        grdSamples.Cols[field.ColumnName].Visible = field.ShowInList;
                        if (field.ShowInList) grdSamples.Cols[field.ColumnName].Caption = field.DisplayName;
                    }

                    ColourRows();
                }

                grdSamples.AutoSizeCols();
                // Row 0 is the header row, so its selection is cleared.
                grdSamples.Rows[0].Selected = false;

                grdSamples.EndUpdate();

                SetLocationLabel();
                // The count is the grid rows minus the one header row; for example, 11 rows shows
                // 10.
                tslSampleCount.Text = Translator.GetString("SAMPLES_IN_CURRENT_VIEW", "Samples in current view", (string)null, ": ") + (grdSamples.Rows.Count - 1).ToString();

                // Finally configure the menus
                ConfigureMenus();
            }
            catch (Exception ex)
            {
                Messaging.ShowRuntimeError(ex, "frmMain.FillAlertGrid()");
                return;
            }
        }

		/// <summary>
		/// Unbinds and clears the grid, leaving only the single header row that ColourRows and the
		/// count code skip.
		/// </summary>
		private void ClearGrid()
		{
			grdSamples.DataSource = null;
			grdSamples.Clear();
			grdSamples.Rows.Count = 1;
		}

		/// <summary>
		/// Walks the data rows from 1, since row 0 is the header. It picks a named style for each
		/// row by mode, then adjusts it when the row is locked.
		/// </summary>
		private void ColourRows()
		{
			if (grdSamples.Rows.Count == 0) return;

			try
			{
				for (int row = 1; row < grdSamples.Rows.Count; row++)
				{
					CellStyle style = null;

                    if(Mode == ViewMode.Alerts)
                    {
                        // AlertStatus "1" means active, "-1" means unknown, and any other value
                        // gets AlertOK.
                        if (grdSamples[row, "AlertStatus"].ToString() == "1")       style = grdSamples.Styles["AlertActive"];
                        else if (grdSamples[row, "AlertStatus"].ToString() == "-1") style = grdSamples.Styles["AlertUnknown"];
                        else style = grdSamples.Styles["AlertOK"];
                    }
                    else
                    {
                        // bookinouttext is compared with the translated "OUT". The retired check
                        // runs second, so Retired wins over BookOut.
                        if (grdSamples[row, "bookinouttext"].ToString() == Translator.GetString("OUT", "OUT")) style = grdSamples.Styles["BookOut"];
					    if (Convert.ToBoolean(grdSamples[row, "retired"])) style = grdSamples.Styles["Retired"];
                    }

					// A lockstatus above 0 marks a locked row. A row with a base style gets a red
					// copy named after that style, for example "RetiredLocked"; a row without one
					// uses "Locked".
					if (Convert.ToByte(grdSamples[row, "lockstatus"]) > 0)
					{
						if (style != null)
						{
							// A locked copy of the row's style, so the shared style keeps its colours.
							style = grdSamples.Styles.Add(style.Name + "Locked", style);
							style.ForeColor = Color.Red;
						}
						else style = grdSamples.Styles["Locked"];
						grdSamples.Rows[row].Style = style;
					}
					else if (style != null) grdSamples.Rows[row].Style = style;
				}
			}
			catch (Exception ex)
			{
				// An error is both shown and logged, and it stops the colouring at the failing
				// row.
				Messaging.ShowRuntimeError(ex, "frmMain.ColourRows()");
				LogManager.WriteErrorLog(ex, "frmMain.ColourRows()");
			}
		}

		/// <summary>
		/// In list mode, returns the hidden ID column of each selected grid row; in box mode,
		/// returns the sample ID of each selected cell. The list is empty when nothing is selected.
		/// </summary>
		private List<int> GetSelectedSampleIDs()
		{
			List<int> samples = new List<int>();

			if (radList.Checked)
			{
				if (grdSamples.Rows.Selected.Count > 0)
				{
					foreach (Row row in grdSamples.Rows.Selected)
					{
						samples.Add(Convert.ToInt32(grdSamples[row.Index, "ID"]));
					}
				}
			}
			else
			{
				foreach (BoxGridCell cell in BoxGridView.SelectedItems)
				{
					samples.Add(cell.Sample.ID);
				}
			}

			return samples;
		}

		private void BoxViewChanged(object sender, EventArgs e)
		{
			try
			{
				// Update the box view - clear first so we don't process events for previous selections on the event handlers
				BoxGridView.Clear();

				// List mode detaches all four box handlers, so box events stop reaching this form
				// while the list grid is shown.
				if (radList.Checked)
				{
					BoxGridView.EditSampleEvent -= BoxGridView_SampleClicked;
					BoxGridView.MoveSamplesEvent -= BoxGridView_MoveSamplesDrop;
					BoxGridView.SelectedItemsChanged -= BoxGridView_SelectedItemsChanged;
					BoxGridView.GridCreated -= BoxGridView_GridCreated;

					pnlBox.Visible = false;
					lblGridCellSize.Visible = false;
					tbGridCellSize.Visible = false;
					pnlLegend.Visible = true;
					grdSamples.Visible = true;
					cmsSamplesPrintGrid.Enabled = true;
					cmsSamplesExportGrid.Enabled = true;
                    cboProjectMain.Enabled = true;
				}
				else
				{
					// Turn off the project combo and fill with all samples in location
					cboProjectMain.SelectedIndex = 0;

					// Attach event handlers
					BoxGridView.EditSampleEvent += BoxGridView_SampleClicked;
					// These handlers are attached before FillGridView, so GridCreated fires into
					// BoxGridView_GridCreated and the new grid is placed in pnlBox.
					BoxGridView.MoveSamplesEvent += BoxGridView_MoveSamplesDrop;
					BoxGridView.SelectedItemsChanged += BoxGridView_SelectedItemsChanged;
					BoxGridView.GridCreated += BoxGridView_GridCreated;

					FillGridView();

					pnlBox.Visible = true;
					lblGridCellSize.Visible = true;
					tbGridCellSize.Visible = true;
					pnlLegend.Visible = false;
					grdSamples.Visible = false;
					// Printing and grid export work on grdSamples, so they are disabled while it
					// is hidden.
					cmsSamplesPrintGrid.Enabled = false;
					cmsSamplesExportGrid.Enabled = false;
                    cboProjectMain.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				Messaging.ShowRuntimeError(ex, "frmMain.BoxViewChanged()");
			}
		}

		/// <summary>
		/// Reloads the selected location by ID to get its box dimensions. Cell size comes from the
		/// track bar, or from pnlBox when fitting is checked.
		/// </summary>
		private void FillGridView()
		{
			// Fill the prescreen box grid
			BoxGridView.Clear();
			Location location = GetSelectedLocation();
			location = LocationManager.GetSingle(location.ID, Config.CurrentUser);
			// Fit the grid to the dimensions of the box
			int cellWidth = tbGridCellSize.Value;
			int cellHeight = tbGridCellSize.Value;
			if (chkFitGridToArea.Checked)
			{
				// Integer division fits the box into the panel. For example, a 520x450 panel and a
				// box of 10 columns by 8 rows give cells of 500/10 = 50 by 400/8 = 50.
				int pnlWidth = pnlBox.Width - 20;  // Allow space for the scroll bar
				int pnlHeight = pnlBox.Height - 50;  // Row header
				cellWidth = pnlWidth / location.BoxColumns;
				cellHeight = pnlHeight / location.BoxRows;
			}

			BoxGridView.Fill(location, cellWidth, cellHeight);
		}

		/// <summary>
		/// Fit mode disables the manual size controls and redraws at the new size.
		/// </summary>
		private void chkFitGridToArea_CheckedChanged(object sender, EventArgs e)
		{
			lblGridCellSize.Enabled = !chkFitGridToArea.Checked;
			tbGridCellSize.Enabled = !chkFitGridToArea.Checked;
			FillGridView();
		}

		/// <summary>
		/// Places each newly built box grid inside pnlBox at (10, 40) and gives it the samples
		/// context menu.
		/// </summary>
		private void BoxGridView_GridCreated(TableLayoutPanel tlpGrid)
		{
			tlpGrid.Top = 40;
			tlpGrid.Left = 10;
			tlpGrid.ContextMenuStrip = cmsSamples;
			pnlBox.Controls.Add(tlpGrid);
		}

		private void BoxGridView_SampleClicked() 
		{
			// An edit request from the box grid runs the same EditSamples action with a new
			// EventArgs.
			EditSamples(this, new EventArgs());
		}

		/// <summary>
		/// Moved cells and targets are paired by index, so target i gives the new sub-location for
		/// moved cell i.
		/// </summary>
		private void BoxGridView_MoveSamplesDrop(List<BoxGridCell> bgcMove, List<BoxGridCell> bgcTargets)
		{
			// Get a list of moved locations
			List<string> locations = new List<string>();
			for (int i = 0; i < bgcMove.Count; i++)
			{
				locations.Add(bgcTargets[i].SubLocation);  // Use the new box location
			}

			SampleList samples;
			if (!ValidateAction(SampleEditAction.Move, out samples)) return;
			else
			{
                // ValidateAction supplies the sample list. The box is redrawn only when Move
                // reports more than zero samples moved, using the first moved cell's location.
                if (SampleManager.Move(samples, locations, bgcMove[0].Location) > 0) FillGridView(); // No message required as the box locations indicate the update outcome
			}
		}

		/// <summary>
		/// Split and History need exactly one selected cell; the other actions need at least one.
		/// Each context menu item copies the state of its ribbon button.
		/// </summary>
		private void BoxGridView_SelectedItemsChanged(List<BoxGridCell> bgcSelected)
		{
			rbnBtnSamplesEdit.Enabled = bgcSelected.Count > 0;
			rbnBtnSamplesSplit.Enabled = bgcSelected.Count == 1;
			rbnBtnSamplesMove.Enabled = bgcSelected.Count > 0;
			rbnBtnSamplesBookIn.Enabled = bgcSelected.Count > 0;
			rbnBtnSamplesBookOut.Enabled = bgcSelected.Count > 0;
			rbnBtnSamplesAddMy.Enabled = bgcSelected.Count > 0;
			rbnBtnSamplesRetire.Enabled = bgcSelected.Count > 0;
			rbnBtnSamplesDispose.Enabled = bgcSelected.Count > 0;
			rbnBtnSamplesHistory.Enabled = bgcSelected.Count == 1;
			rbnBtnSamplesPrintLabel.Enabled = bgcSelected.Count > 0;

			cmsSamplesEdit.Enabled = rbnBtnSamplesEdit.Enabled;
			cmsSamplesSplit.Enabled = rbnBtnSamplesSplit.Enabled;
			cmsSamplesMove.Enabled = rbnBtnSamplesMove.Enabled;
			cmsSamplesBookIn.Enabled = rbnBtnSamplesBookIn.Enabled;
			cmsSamplesBookOut.Enabled = rbnBtnSamplesBookOut.Enabled;
			cmsSamplesAddMy.Enabled = rbnBtnSamplesAddMy.Enabled;
			cmsSamplesRetire.Enabled = rbnBtnSamplesRetire.Enabled;
			cmsSamplesDispose.Enabled = rbnBtnSamplesDispose.Enabled;
			cmsSamplesHistory.Enabled = rbnBtnSamplesHistory.Enabled;
			cmsSamplesPrintLabel.Enabled = rbnBtnSamplesPrintLabel.Enabled;
		}

		private void ExportListXL()
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Title = "Export Sample List to Excel";
			sfd.Filter = "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 Workbook (*.xls)|*.xls";
			sfd.FileName = "Dalritro Sample List Export.xlsx";

			if (sfd.ShowDialog() == DialogResult.OK)
			{
				// IncludeFixedCells writes the header row as well. Success is reported only if the
				// file exists afterwards.
				grdSamples.SaveExcel(sfd.FileName, "Dalritro Sample List", FileFlags.IncludeFixedCells);
				if (File.Exists(sfd.FileName)) Messaging.ShowInformation("Sample list was successfully exported.", "Export Sample List");
			}
		}

		private void ExportListCSV(string fieldDelimiter, string textQualifier)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Title = "Export Sample List to CSV";
			sfd.Filter = "Comma Separated Values file (*.csv)|*.csv";
			sfd.FileName = "Dalritro Sample List Export.csv";

			if (sfd.ShowDialog() == DialogResult.OK)
			{
				try
				{
                    // "(TAB)" becomes a tab character and "(None)" becomes no qualifier; any other
                    // text is used as given.
                    string delim = fieldDelimiter == "(TAB)" ? '\t'.ToString() : fieldDelimiter;
                    string qualifier = textQualifier == "(None)" ? string.Empty : textQualifier;

					using (StreamWriter sWriter = new StreamWriter(sfd.FileName))
					{
						// Starts at row 0, so the header captions become the first CSV line.
						for (var i = 0; i < grdSamples.Rows.Count; i++)
						{
							string str = string.Empty;
							if (grdSamples.Rows[i].Visible)
							{
								for (var j = 0; j < grdSamples.Cols.Count; j++)
								{
									if (grdSamples.Cols[j].Visible && grdSamples[i, j] != null)
									{
										// Each visible, non-null cell is wrapped in the qualifier
										// and followed by the delimiter.
										str = str + qualifier + grdSamples[i, j] + qualifier + delim;
									}
								}
								// Dropping the last character removes the trailing delimiter. For
								// example, "\"A\",\"B\"," becomes "\"A\",\"B\"".
								str = str.Substring(0, str.Length - 1);
								sWriter.WriteLine(str);
							}
						}
					}

					if (File.Exists(sfd.FileName)) Messaging.ShowInformation("Sample list was successfully exported.", "Export Sample List");
				}
				catch (Exception ex)
				{
					// On failure, the partly written file is deleted before the error is shown.
					if (File.Exists(sfd.FileName)) File.Delete(sfd.FileName);
					Messaging.ShowRuntimeError(ex, "frmMain.ExportListCSV()");
				}
			}
		}

		private void PrintList()
		{
			string title = Translator.GetString("SAMPLE_LIST", "Sample List");
			// Printing goes to Common.PrintGrid with the grid and the translated title.
			Common.PrintGrid(grdSamples, title);
		}

		private void CheckMessages()
		{
			int intUnRead = MessageManager.CheckUnread(Config.CurrentUser.UserName);
			tsbNotifyMessages.Text = Translator.GetString("UNREAD_MESSAGES", "Unread messages") + ": " + intUnRead;
			// The notice turns red when any message is unread and dark green when none are.
			tsbNotifyMessages.ForeColor = intUnRead > 0 ? Color.Red : Color.DarkGreen;
		}

		private void CheckAlerts()
		{
			// Uses the active alert count, the same condition that turns alert nodes red in
			// FillAlertTree.
			int cnt = AlertManager.GetActiveCount();
			tsbNotifyDateAlerts.Text = Translator.GetString("DATE_ALERTS", "Date alerts") + ": " + cnt;
            tsbNotifyDateAlerts.ForeColor = cnt > 0 ? Color.Red : Color.DarkGreen;
		}

		/// <summary>
		/// When auto-logout is on with a positive interval, each call adds one to
		/// Forms.MinutesInactivity. Reaching the interval logs out; otherwise the label is updated.
		/// With an interval of 15, a count of 14 shows 1 minute left and 15 logs out.
		/// </summary>
		private void CheckTimeOut(object sender, EventArgs e)
		{
			if (Config.AutoLogout && Config.AutoLogoutInterval > 0)
			{
				Forms.MinutesInactivity++;
				if (Forms.MinutesInactivity >= Config.AutoLogoutInterval)
				{
					LogOut();
				}
				else
                {
					SetTimeOutLabel();
                }
			}
			// Label visibility follows Config.AutoLogout on every call, even when the interval is
			// 0.
			tslAutoLogout.Visible = Config.AutoLogout;
		}

		private void SetTimeOutLabel()
		{
			// The remaining minutes are the interval minus the inactive count, placed into {0}.
			int remaining = Config.AutoLogoutInterval - Forms.MinutesInactivity;
			tslAutoLogout.Text = Translator.GetString("AUTO_LOGOUT_LABEL", "Auto-logout in {0} minute(s)", new string[] { remaining.ToString() } );
		}
	}
}

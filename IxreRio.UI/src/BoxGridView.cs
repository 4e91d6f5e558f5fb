/*
 * Builds a grid control for one storage box and tracks which of its samples are selected and
 * dragged. Fill turns each row and column of the given Location into a BoxGridCell inside a
 * TableLayoutPanel, hands the panel to GridCreated subscribers, and stores it in CellContainer.
 * The mouse and drag handlers then share the static SelectedItems list, CellContainer and
 * MouseIsDown, so Fill must run before any of them. A drop onto an empty cell checks for a
 * contiguous run of free cells and raises MoveSamplesEvent. Clear disposes the panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;

using IxreRio.BO;
using IxreRio.BL;


namespace IxreRio.UI
{

    public class BoxGridView
    {
        #region events

        /// <summary>
        /// The events are static, so a subscription covers every grid built by Fill and stays until
        /// it is removed.
        /// </summary>
        public static event EditSampleEventHandler EditSampleEvent;
        public static event MoveSamplesEventHandler MoveSamplesEvent;
        public static event SelectedItemsChangedHandler SelectedItemsChanged;
        public static event GridCreatedHandler GridCreated;

        #endregion events

        #region public properties

        public static BO.Location SelectedLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Fill replaces this list on each call; its order is the order cells were selected, which
        /// CellDragDrop uses as the source order of a move.
        /// </summary>
        public static List<BoxGridCell> SelectedItems
        {
            get;
            set;
        }

        /// <summary>
        /// Set on mouse down and cleared on the next move, so only a move that directly follows a
        /// press inside a cell can start a drag.
        /// </summary>
        public static bool MouseIsDown
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the panel from the last successful Fill; the handlers look up cells through its
        /// Controls.
        /// </summary>
        private static TableLayoutPanel CellContainer
        {
            get;
            set;
        }

        public static int CellWidth
        {
            get;
            set;
        }

        public static int CellHeight
        {
            get;
            set;
        }

        #endregion public properties

        /// <summary>
        /// Fill the specified box.
        /// </summary>
        public static void Fill(Location box, int cellWidth, int cellHeight)
        {
            SelectedLocation = box;

            CellWidth = cellWidth;
            CellHeight = cellHeight;

            try
            {
                TableLayoutPanel boxGrid = new TableLayoutPanel();
                boxGrid.SuspendLayout();
                // Width and height are the box dimensions times the cell size, e.g. 10 columns of
                // 40 pixels gives 400.
                boxGrid.Width = SelectedLocation.BoxColumns * CellWidth;
                boxGrid.Height = SelectedLocation.BoxRows * CellHeight;
                boxGrid.ColumnCount = SelectedLocation.BoxColumns;
                boxGrid.RowCount = SelectedLocation.BoxRows;
                boxGrid.ColumnStyles.Clear();
                boxGrid.RowStyles.Clear();

                TableLayoutColumnStyleCollection columns = boxGrid.ColumnStyles;
                for (int c = 0; c < boxGrid.ColumnCount; c++)
                {
                    // Integer arithmetic gives the same value for every column, e.g. 400 / 10 *
                    // 100 = 4000, so the columns get equal weights.
                    columns.Add(new ColumnStyle(SizeType.Percent, boxGrid.Width / boxGrid.ColumnCount * 100));
                }

                // Add rows dynamically.
                TableLayoutRowStyleCollection rows = boxGrid.RowStyles;
                for (int r = 0; r < boxGrid.RowCount; r++)
                {
                    rows.Add(new RowStyle(SizeType.Percent, boxGrid.Height / boxGrid.RowCount * 100));
                }

                SelectedItems = new List<BoxGridCell>();

                Image cellFullImage = null;
                // Cells 30 pixels high or less get no icon. The icon side is 40% of the cell,
                // clamped when the dimension is not exactly 100. For example, with an 80 by 50
                // cell, cw = 32 stays, ch = 20 becomes 10, and the icon is 10 pixels.
                if (cellHeight > 30)
                {
                    cellFullImage = Properties.Resources.location_full;
                    int cw = (int)(cellWidth * 0.40);
                    int ch = (int)(cellHeight * 0.40);

                    if (cellWidth != 100)
                    {
                        if (cw > 60)
                            cw = 60;
                        if (cw <= 20)
                            cw = 15;
                    }

                    if (cellHeight != 100)
                    {
                        if (ch > 60)
                            ch = 60;
                        if (ch <= 20)
                            ch = 10;
                    }

                    int iconSize = (cw > ch) ? ch : cw;
                    // One scaled bitmap is built here and shared by every Full cell.
                    cellFullImage = new Bitmap(cellFullImage, new Size(iconSize, iconSize));
                }

                int cellID = 0;
                for (int row = 0; row < SelectedLocation.BoxRows; row++)
                {
                    for (int col = 0; col < SelectedLocation.BoxColumns; col++)
                    {
                        // The grid position is matched to its SubLocation by zero-based column and
                        // row IDs.
                        SubLocation sLoc = SelectedLocation.SubLocations.Find(o => o.ColumnID == col && o.RowID == row);
                        // Incremented before use, so IDs run from 1 in row-major order; in a
                        // 4-column box, row 1, column 2 gets ID 7.
                        cellID++;

                        BoxGridCell boxGridCell = new BoxGridCell(CellWidth, CellHeight);

                        // The font is 8% of the cell width, clamped to 5..9 points: 50 pixels
                        // gives 5, 100 gives 8, and 150 gives 9.
                        var labelFontSize = (float)(boxGridCell.Width * 0.08);

                        if (labelFontSize < 5)
                            labelFontSize = 5;
                        if (labelFontSize > 9)
                            labelFontSize = 9;

                        boxGridCell.LabelFont = new Font("Segoe UI", labelFontSize);

                        boxGridCell.ID = cellID;
                        boxGridCell.Name = "bgc" + sLoc.XY;
                        // Empty follows the SubLocation's Occupied flag, separately from the
                        // Status chosen below.
                        boxGridCell.Empty = !sLoc.Occupied;
                        boxGridCell.Location = SelectedLocation.FullPath;
                        boxGridCell.SubLocation = sLoc.XY;
                        boxGridCell.CellIDText = sLoc.XY;

                        // There are three cases. A sample in the user's project is Full and takes
                        // the mouse handlers. A sample from another project is Occupied with no
                        // handlers. No sample is Empty, and only such a cell receives drop
                        // handlers.
                        if (sLoc.Sample != null)
                        {
                            boxGridCell.Sample = sLoc.Sample;

                            if (sLoc.Sample.InCurrentUsersProject)
                            {
                                boxGridCell.Status = BoxGridCell.CellStatus.Full;
                                boxGridCell.CellIDText = boxGridCell.Sample.BoxGridCellIDText;
                                boxGridCell.LinkText = boxGridCell.Sample.BoxGridLinkText;
                                boxGridCell.BookingStatusText = boxGridCell.Sample.BookingStatusText;

                                boxGridCell.CellFullImage = cellFullImage;

                                // Only allow Mouse Events on samples in the current project.
                                boxGridCell.MouseEnter += new EventHandler(CellMouseEnter);
                                boxGridCell.MouseDown += new MouseEventHandler(CellMouseDown);
                                boxGridCell.MouseMove += new MouseEventHandler(CellMouseMove);
                                boxGridCell.LinkClickedEvent += new LinkClickedEventHandler(CellLinkClicked);
                            }

                            else
                            {
                                boxGridCell.Status = BoxGridCell.CellStatus.Occupied;
                                boxGridCell.BookingStatusText = null;
                            }
                        }

                        else
                        {
                            boxGridCell.Status = BoxGridCell.CellStatus.Empty;
                            boxGridCell.BookingStatusText = null;
                            boxGridCell.DragEnter += new DragEventHandler(CellDragEnter);
                            boxGridCell.DragDrop += new DragEventHandler(CellDragDrop);
                        }

                        boxGrid.Controls.Add(boxGridCell, col, row);
                    }
                }

                // Layout stays suspended until every cell is added, so the panel lays out once.
                boxGrid.ResumeLayout();
                CellContainer = boxGrid;

                if (SelectedItemsChanged != null)
                {
                    // Fires with the fresh empty list so subscribers drop any selection from the
                    // previous grid.
                    SelectedItemsChanged(SelectedItems);
                }

                if (GridCreated != null)
                {
                    // Fill does not place the panel in any parent itself; GridCreated subscribers
                    // receive it for that.
                    GridCreated(boxGrid);
                }
            }

            catch (Exception ex)
            {
                // Any failure while building ends here, before CellContainer is assigned, so the
                // previous panel stays current.
                MessageBox.Show(ex.Message, "System Error - BoxGridView.Fill()");
            }
        }

        /// <summary>
        /// Clears this object to its blank/initial state.
        /// </summary>
        public static void Clear()
        {
            if (CellContainer == null)
                return;

            foreach (Control c in CellContainer.Controls)
            {
                // Cells and nested panels are disposed first, then the container itself.
                if (c is BoxGridCell || c is TableLayoutPanel)
                    c.Dispose();
            }

            CellContainer.Dispose();
        }

        /// <summary>
        /// Handles the MouseEnter event of a box grid cell.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public static void CellMouseEnter(object sender, EventArgs e)
        {
            BoxGridCell bgc = (BoxGridCell)sender;

            // No modifier keys pressed, so clear existing selections and select the cell alone.
            if (Control.ModifierKeys == Keys.None)
            {
                DeselectAll();
                SelectCell(bgc);
            }

            // ctrl = toggle the selection of the cell.
            else if (Control.ModifierKeys == Keys.Control)
            {
                if (!bgc.Selected)
                {
                    SelectCell(bgc);
                }

                else
                {
                    DeselectCell(bgc, false);
                    if (SelectedItemsChanged != null)
                    {
                        SelectedItemsChanged(SelectedItems);
                    }
                }
            }
        }

        public static void CellMouseDown(object sender, MouseEventArgs e)
        {
            // A right button press still sets MouseIsDown, but it never selects the cell.
            bool fromRightClick = e.Button == MouseButtons.Right;

            if (!fromRightClick)
            {
                BoxGridCell bgc = (BoxGridCell)sender;
                if (!bgc.Selected)
                {
                    SelectCell(bgc, fromRightClick);
                }
            }

            MouseIsDown = true;
        }

        public static void CellMouseMove(object sender, MouseEventArgs e)
        {
            // Only a move with the button still held drags: under Mono a drag started after the
            // release would take the next click as its drop.
            if (MouseIsDown && e.Button != MouseButtons.None)
            {
                // Cleared before the drag: moves during DoDragDrop reach this handler again.
                MouseIsDown = false;
                BoxGridCell bgc = (BoxGridCell)sender;
                // The dragged data is only the sample number; CellDragDrop ignores it and moves
                // whatever SelectedItems holds.
                bgc.DoDragDrop(bgc.Sample.Number, DragDropEffects.Move);
            }

            // Cleared on every move, so a press followed by a move outside a drag no longer
            // counts.
            MouseIsDown = false;
        }

        public static void CellDragEnter(object sender, DragEventArgs e)
        {
            // Only text data can be dropped; anything else shows no drop effect.
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }

        public static void CellDragDrop(object sender, DragEventArgs e)
        {
            List<BoxGridCell> destCells = new List<BoxGridCell>();

            if (SelectedItems.Count == 0)
                return;

            // Selected cells count as free for the duration of the check, so a selection can move
            // onto its own positions. For example, cells 3 and 4 can shift to 4 and 5 when cell 5
            // is free.
            foreach (BoxGridCell cell in SelectedItems)
            {
                cell.Empty = true;
            }

            // Drop target is chosen by cell ID, which is assigned row by row from 1, so the move
            // fills consecutive cells in reading order starting at the drop cell.
            int targetID = ((BoxGridCell)sender).ID;
                        
            int numAdded = 0;
            // Controls keep the order they were added, which is ID order, so the scan runs in
            // reading order and wraps from the end of a row to the next row.
            foreach(BoxGridCell c in CellContainer.Controls )
            {
                if(c.ID>= targetID )
                {
                    if( numAdded >= SelectedItems.Count )
                        break;
                    // The destination must be contiguous. With two samples dropped on ID 6, cells
                    // 6 and 7 must both be empty; a full cell 7 aborts the move and restores the
                    // Empty flags.
                    if (c.Empty)
                    {
                        numAdded++;
                        destCells.Add(c);
                    }
                    else
                    {
                        foreach (BoxGridCell cell in SelectedItems)
                            cell.Empty = false;
                        Messaging.ShowExclamation("There are insufficient adjacent free sub-locations to perform the requested move.", "Move Samples", "INSUFFICIENT_SUBLOCS_MOVE", "MOVE_SAMPLES");   
                        return;
                    }
                }
            }

            // The scan reached the last cell before finding enough free ones.
            if (numAdded < SelectedItems.Count)
            {
                foreach (BoxGridCell cell in SelectedItems)
                    cell.Empty = false;
                Messaging.ShowExclamation("There are insufficient adjacent free sub-locations to perform the requested move.", "Move Samples", "INSUFFICIENT_SUBLOCS_MOVE", "MOVE_SAMPLES");   
                return;
            }
            if (MoveSamplesEvent != null)
                MoveSamplesEvent(SelectedItems, destCells);
        }

        public static void CellLinkClicked(BoxGridCell cell)
        {
            DeselectAll();
            SelectCell(cell);

            // The event carries no arguments; the clicked cell is reachable through SelectedItems,
            // where it is now the only entry.
            if (EditSampleEvent != null)
                EditSampleEvent();
        }

        #region Private methods

        private static void SelectCell(BoxGridCell bgc, bool fromRightClick = false)
        {
            // A right-click selection marks the cell but keeps it out of SelectedItems and raises
            // no event. Each caller checks Selected first or deselects everything first, so the
            // list holds no duplicates.
            bgc.Selected = true;
            if (!fromRightClick)
            {
                SelectedItems.Add(bgc);
                if (SelectedItemsChanged != null)
                {
                    SelectedItemsChanged(SelectedItems);
                }
            }
        }

        private static void DeselectCell(BoxGridCell bgc, bool fireChangedEvent = true)
        {
            if (bgc.Selected)
            {
                bgc.Selected = false;
                SelectedItems.Remove(bgc);
                if (fireChangedEvent && (SelectedItemsChanged != null))
                {
                    SelectedItemsChanged(SelectedItems);
                }
            }

            else
            {
                // A cell that is not selected only gets BoxGridCell.SetBackColor, so DeselectAll
                // passes every cell through it.
                BoxGridCell.SetBackColor(bgc);
            }
        }

        /// <summary>
        /// Callers leave the event off by default because they select a cell right after, which
        /// raises a single change event.
        /// </summary>
        private static void DeselectAll(bool fireChangedEvent = false)
        {
            foreach (var c in CellContainer.Controls)
            {
                DeselectCell((BoxGridCell)c, false);
            }

            // Clears the list even of entries not found among the container's cells.
            SelectedItems.Clear();

            if (fireChangedEvent && (SelectedItemsChanged != null))
            {
                SelectedItemsChanged(SelectedItems);
            }
        }

        #endregion Private methods
    }
}

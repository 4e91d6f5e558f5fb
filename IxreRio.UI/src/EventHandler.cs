/*
 * Delegate signatures for grid events: changed cell selections, moving sample cells onto target
 * cells, clicked link cells, sample edits and a created table layout.
 */
using System.Collections.Generic;

namespace IxreRio.UI
{
    public delegate void EditSampleEventHandler();

    public delegate void SelectedItemsChangedHandler(List<BoxGridCell> bgcSelected);
    public delegate void MoveSamplesEventHandler(List<BoxGridCell> bgcMove, List<BoxGridCell> bgcTargets);
    public delegate void LinkClickedEventHandler(BoxGridCell cell);


    public delegate void GridCreatedHandler(System.Windows.Forms.TableLayoutPanel tlpGrid);
}

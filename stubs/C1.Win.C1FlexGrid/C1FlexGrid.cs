// Stand-in for ComponentOne C1FlexGrid (C1.Win.C1FlexGrid): a UserControl that hosts a DataGridView
// and keeps C1's layout. Grid row 0 is the fixed header row and grid column 0 the fixed row-header
// column, so data row i is grid row i + Rows.Fixed and data column j is grid column j + Cols.Fixed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public enum AllowFreezingEnum { None, Columns }
    public enum SelectionModeEnum { Default, Row, ListBox }
    public enum ShowThemedHeadersEnum { None, Rows }
    public enum TextAlignEnum { LeftCenter, CenterCenter, RightCenter }
    public enum VisualStyle { Custom, Office2010Blue }

    public class RangeEventArgs : EventArgs { }
    public delegate void RangeEventHandler(object sender, RangeEventArgs e);

    public partial class C1FlexGrid : UserControl, ISupportInitialize
    {
        internal bool adding;
        internal readonly DataGridView View = new GridView
        {
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false,
            RowHeadersWidth = 20,
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing,
            // Binds a DataSource at once, even before the grid sits on a form.
            BindingContext = new BindingContext(),
        };
        private SelectionModeEnum selectionMode;
        private string columnInfo;

        public C1FlexGrid()
        {
            Rows = new RowCollection(this);
            Cols = new ColumnCollection(this);
            Styles = new CellStyleCollection(View.DefaultCellStyle);
            View.SelectionChanged += (s, e) => { if (!adding) AfterSelChange?.Invoke(this, new RangeEventArgs()); };
            // A value a cell cannot show (e.g. a blob from a query) stays blank instead of raising a dialog.
            View.DataError += (s, e) => e.ThrowException = false;
            View.Click += (s, e) => OnClick(e);
            View.DoubleClick += (s, e) => OnDoubleClick(e);
            Controls.Add(View);
        }

        public event RangeEventHandler AfterSelChange;

        public RowCollection Rows { get; }
        public ColumnCollection Cols { get; }
        public CellStyleCollection Styles { get; }

        // Kept as set; they change nothing a plain grid draws.
        public string StyleInfo { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public AllowFreezingEnum AllowFreezing { get; set; }
        public ShowThemedHeadersEnum ShowThemedHeaders { get; set; }

        public bool AllowEditing { get => !View.ReadOnly; set => View.ReadOnly = !value; }

        public SelectionModeEnum SelectionMode
        {
            get => selectionMode;
            set
            {
                selectionMode = value;
                View.SelectionMode = value == SelectionModeEnum.Default ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            }
        }

        /// <summary>"count,fixed,...": the column count and how many of them are fixed.</summary>
        public string ColumnInfo
        {
            get => columnInfo;
            set
            {
                columnInfo = value;
                var parts = (value ?? "").Split(',');
                if (parts.Length > 1 && int.TryParse(parts[0], out int count) && int.TryParse(parts[1], out int fixedCols))
                {
                    Cols.Fixed = fixedCols;
                    Cols.Count = count;
                }
            }
        }

        public object DataSource
        {
            get => View.DataSource;
            set
            {
                // Binding replaces the unbound layout (e.g. ColumnInfo's columns) with the source's columns.
                View.DataSource = null;
                View.Columns.Clear();
                View.DataSource = value;
                // A list box grid starts with no row selected.
                if (selectionMode == SelectionModeEnum.ListBox) View.ClearSelection();
                // Captions start as the table's column captions, as C1 does.
                var table = value as DataTable ?? (value as DataView)?.Table;
                if (table == null) return;
                foreach (DataGridViewColumn c in View.Columns)
                    if (table.Columns.Contains(c.DataPropertyName)) c.HeaderText = table.Columns[c.DataPropertyName].Caption;
            }
        }

        /// <summary>The cursor row; the first data row while rows exist and none was chosen, else -1.</summary>
        public int Row => View.CurrentCell != null ? View.CurrentCell.RowIndex + Rows.Fixed : (View.Rows.Count > 0 ? Rows.Fixed : -1);

        public object this[int row, int col]
        {
            get
            {
                if (row < Rows.Fixed) return col < Cols.Fixed ? null : Cols[col].Caption;
                var r = View.Rows[row - Rows.Fixed];
                return col < Cols.Fixed ? r.HeaderCell.Value : r.Cells[col - Cols.Fixed].Value;
            }
            set
            {
                if (row < Rows.Fixed) Cols[col].Caption = value?.ToString();
                else if (col < Cols.Fixed) View.Rows[row - Rows.Fixed].HeaderCell.Value = value;
                else View.Rows[row - Rows.Fixed].Cells[col - Cols.Fixed].Value = value;
            }
        }

        public object this[int row, string colName]
        {
            get => this[row, Cols.IndexOf(colName, true)];
            set => this[row, Cols.IndexOf(colName, true)] = value;
        }

        public void AutoSizeCols() => View.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

        public void BeginUpdate() => View.SuspendLayout();

        public void EndUpdate()
        {
            View.ResumeLayout();
            View.Invalidate();
        }

        /// <summary>Clears cell contents (unbound grids), row styles and captions; the layout stays.</summary>
        public void Clear()
        {
            foreach (DataGridViewRow r in View.Rows)
            {
                r.DefaultCellStyle = null;
                r.HeaderCell.Value = null;
                if (View.DataSource == null)
                    foreach (DataGridViewCell c in r.Cells) c.Value = null;
            }
            foreach (DataGridViewColumn c in View.Columns) c.HeaderText = "";
        }

        public void RemoveItem(int row) => View.Rows.RemoveAt(row - Rows.Fixed);

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            View.BackgroundColor = BackColor;
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            View.ContextMenuStrip = ContextMenuStrip;
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>C1 keeps the selection when a selected row is right-clicked for the context menu; Mono's grid would re-select.</summary>
        private class GridView : DataGridView
        {
            protected override void OnMouseDown(MouseEventArgs e)
            {
                int row = HitTest(e.X, e.Y).RowIndex;
                if (e.Button == MouseButtons.Right && row >= 0 && Rows[row].Selected) return;
                base.OnMouseDown(e);
            }
        }
    }

    public class RowCollection : IEnumerable<Row>
    {
        private readonly C1FlexGrid grid;
        internal RowCollection(C1FlexGrid grid) { this.grid = grid; }

        /// <summary>The header row; always one.</summary>
        public int Fixed => 1;

        /// <summary>Fixed plus data rows; setting it adds or drops data rows at the end.</summary>
        public int Count
        {
            get => grid.View.Rows.Count + Fixed;
            set
            {
                var rows = grid.View.Rows;
                int wanted = Math.Max(0, value - Fixed);
                if (wanted == 0) rows.Clear();
                while (rows.Count > wanted) rows.RemoveAt(rows.Count - 1);
                if (rows.Count < wanted) rows.Add(wanted - rows.Count);
            }
        }

        public int DefaultSize { get => grid.View.RowTemplate.Height; set => grid.View.RowTemplate.Height = value; }

        public Row this[int index] => new Row(grid, index);

        public Row Add()
        {
            // A new row is not selected, as in C1.
            grid.adding = true;
            try { grid.View.Rows.Add(); grid.View.ClearSelection(); } finally { grid.adding = false; }
            return this[Count - 1];
        }

        /// <summary>The selected data rows, top to bottom.</summary>
        public List<Row> Selected => grid.View.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).Select(i => this[i + Fixed]).ToList();

        public IEnumerator<Row> GetEnumerator() => Enumerable.Range(0, Count).Select(i => this[i]).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Row
    {
        private readonly C1FlexGrid grid;
        internal Row(C1FlexGrid grid, int index) { this.grid = grid; Index = index; }

        public int Index { get; }

        /// <summary>The DataGridView row behind a data row; null for the header row.</summary>
        private DataGridViewRow Band => Index < grid.Rows.Fixed ? null : grid.View.Rows[Index - grid.Rows.Fixed];

        public bool Selected
        {
            get => Band?.Selected ?? false;
            set { if (Band != null) Band.Selected = value; }
        }

        public bool Visible => Band?.Visible ?? grid.View.ColumnHeadersVisible;

        public CellStyle Style
        {
            get => grid.Styles.Find(Band?.DefaultCellStyle);
            set { if (Band != null) Band.DefaultCellStyle = value?.Inner; }
        }
    }

    public class ColumnCollection
    {
        private readonly C1FlexGrid grid;
        private int fixedCols = 1;
        internal ColumnCollection(C1FlexGrid grid) { this.grid = grid; }

        /// <summary>0 or 1: whether column 0 is the fixed row-header column.</summary>
        public int Fixed
        {
            get => fixedCols;
            set
            {
                fixedCols = Math.Max(0, Math.Min(1, value));
                grid.View.RowHeadersVisible = fixedCols > 0;
            }
        }

        /// <summary>Fixed plus data columns; setting it adds or drops unbound columns at the end.</summary>
        public int Count
        {
            get => grid.View.Columns.Count + Fixed;
            set
            {
                var cols = grid.View.Columns;
                while (cols.Count > Math.Max(0, value - Fixed)) cols.RemoveAt(cols.Count - 1);
                while (cols.Count < value - Fixed) cols.Add(new DataGridViewTextBoxColumn());
            }
        }

        public Column this[int index] => new Column(grid, index);

        public Column this[string name] => this[IndexOf(name, true)];

        internal int IndexOf(string name, bool required)
        {
            foreach (DataGridViewColumn c in grid.View.Columns)
                if (string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)) return c.Index + Fixed;
            if (required) throw new ArgumentException("Column '" + name + "' not found.", nameof(name));
            return -1;
        }
    }

    public class Column
    {
        private static readonly DataGridViewContentAlignment[] Alignments =
            { DataGridViewContentAlignment.MiddleLeft, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleRight };
        private readonly C1FlexGrid grid;
        private readonly int index;
        internal Column(C1FlexGrid grid, int index) { this.grid = grid; this.index = index; }

        /// <summary>The DataGridView column behind a data column; null for the fixed column.</summary>
        internal DataGridViewColumn Band => index < grid.Cols.Fixed ? null : grid.View.Columns[index - grid.Cols.Fixed];

        public string Caption
        {
            get => Band != null ? Band.HeaderText : grid.View.TopLeftHeaderCell.Value as string;
            set { if (Band != null) Band.HeaderText = value; else grid.View.TopLeftHeaderCell.Value = value; }
        }

        public bool Visible
        {
            get => Band?.Visible ?? grid.View.RowHeadersVisible;
            set { if (Band != null) Band.Visible = value; else grid.View.RowHeadersVisible = value; }
        }

        public TextAlignEnum TextAlign
        {
            get => (TextAlignEnum)Math.Max(0, Array.IndexOf(Alignments, Band?.DefaultCellStyle.Alignment));
            set { if (Band != null) Band.DefaultCellStyle.Alignment = Alignments[(int)value]; }
        }

        public string Format
        {
            get => Band?.DefaultCellStyle.Format;
            set { if (Band != null) Band.DefaultCellStyle.Format = value; }
        }

        /// <summary>Boolean turns the column into check boxes (set it before filling the rows).</summary>
        public Type DataType
        {
            get => Band?.ValueType;
            set
            {
                var old = Band;
                if (old == null) return;
                DataGridViewColumn col = value == typeof(bool) ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                if (col.GetType() != old.GetType())
                {
                    col.Name = old.Name;
                    col.DataPropertyName = old.DataPropertyName;
                    col.HeaderText = old.HeaderText;
                    col.Visible = old.Visible;
                    col.Width = old.Width;
                    col.DefaultCellStyle = old.DefaultCellStyle;
                    int at = old.Index;
                    grid.View.Columns.RemoveAt(at);
                    grid.View.Columns.Insert(at, col);
                    old = col;
                }
                old.ValueType = value;
            }
        }
    }

    public class CellStyle
    {
        internal CellStyle(string name, DataGridViewCellStyle inner) { Name = name; Inner = inner; }
        internal DataGridViewCellStyle Inner { get; }
        public string Name { get; }
        public Color BackColor { get => Inner.BackColor; set => Inner.BackColor = value; }
        public Color ForeColor { get => Inner.ForeColor; set => Inner.ForeColor = value; }
    }

    /// <summary>Named styles; "Normal" is the grid's own default cell style.</summary>
    public class CellStyleCollection
    {
        private readonly Dictionary<string, CellStyle> styles = new Dictionary<string, CellStyle>(StringComparer.OrdinalIgnoreCase);
        internal CellStyleCollection(DataGridViewCellStyle normal) { styles["Normal"] = new CellStyle("Normal", normal); }

        /// <summary>Returns the style of that name, creating it first if there is none.</summary>
        public CellStyle Add(string name)
        {
            if (!styles.TryGetValue(name, out CellStyle style)) styles[name] = style = new CellStyle(name, new DataGridViewCellStyle());
            return style;
        }

        /// <summary>Returns the style of that name, creating it first as a copy of basedOn if there is none.</summary>
        public CellStyle Add(string name, CellStyle basedOn)
        {
            if (!styles.TryGetValue(name, out CellStyle style)) styles[name] = style = new CellStyle(name, new DataGridViewCellStyle(basedOn.Inner));
            return style;
        }

        public CellStyle this[string name] => styles.TryGetValue(name, out CellStyle style) ? style : null;

        internal CellStyle Find(DataGridViewCellStyle inner) => styles.Values.FirstOrDefault(s => s.Inner == inner);
    }
}

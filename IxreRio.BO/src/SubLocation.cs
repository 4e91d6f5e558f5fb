namespace IxreRio.BO
{
    /// <summary>
    /// Represents one cell of a box. XY is the cell label: the column and row labels joined by
    /// ":" (e.g. "A:3"), a single label when the box has one lettered row or column, or the
    /// running cell number when both axes are numbered.
    /// </summary>
    public class SubLocation
    {
        public int ID { get; private set; }
        public Location Box { get; private set; }
        public string XY { get; private set; }
        /// <summary>
        /// Zero-based grid position of the cell
        /// </summary>
        public int ColumnID { get; private set; }
        public int RowID { get; private set; }
        public Sample Sample { get; set; }

        public bool Occupied
        {
            get { return this.Sample != null; }
        }

        /// <summary>
        /// Position of the first label part (number, or letter counted from A = 1), for sorting
        /// </summary>
        public int XCoordinate
        {
            get { return LabelOrdinal(0); }
        }

        /// <summary>
        /// Position of the second label part, 0 when the label has only one part
        /// </summary>
        public int YCoordinate
        {
            get { return LabelOrdinal(1); }
        }

        /// <summary>
        /// A cell known only by its label
        /// </summary>
        public SubLocation(int id, Location box, string xy)
        {
            this.ID = id;
            this.Box = box;
            this.XY = xy;
        }

        /// <summary>
        /// A cell of a box whose axes are both numbered, labelled by its running number
        /// </summary>
        public SubLocation(int id, Location box, int number, int col, int row)
            : this(id, box, number.ToString())
        {
            this.ColumnID = col;
            this.RowID = row;
        }

        /// <summary>
        /// A cell labelled by its column (x) and row (y) labels; an empty y gives x alone
        /// </summary>
        public SubLocation(int id, Location box, string x, string y, int col, int row)
            : this(id, box, string.IsNullOrEmpty(y) ? x : x + ":" + y)
        {
            this.ColumnID = col;
            this.RowID = row;
        }

        private int LabelOrdinal(int part)
        {
            string[] parts = (this.XY ?? string.Empty).Split(':');
            if (part >= parts.Length || parts[part].Length == 0) return 0;
            int n;
            if (int.TryParse(parts[part], out n)) return n;
            return char.ToUpper(parts[part][0]) - 'A' + 1;
        }
    }
}

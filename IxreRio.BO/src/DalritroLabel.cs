using System;

namespace IxreRio.BO
{
    /// <summary>
    /// Represents a label layout: the size of one label in millimetres, how many labels sit side
    /// by side on the roll and the elements printed on each
    /// </summary>
    public class DalritroLabel
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public LabelType Type { get; set; }
        public int WidthMM { get; set; }
        public int HeightMM { get; set; }
        /// <summary>
        /// Labels across the roll, and the gap in millimetres between them
        /// </summary>
        public int Columns { get; set; }
        public int ColumnGap { get; set; }
        public int HorizontalOffset { get; set; }
        public int VerticalOffset { get; set; }
        /// <summary>
        /// Kept per machine in the registry, not in the database
        /// </summary>
        public string DefaultPrinterName { get; set; }
        public bool Importing { get; set; }

        public virtual LabelElementList Elements { get; set; }

        /// <summary>
        /// Name of the custom paper size the label is printed on
        /// </summary>
        public string PaperSizeName
        {
            get { return this.Name; }
        }

        /// <summary>
        /// Width of all labels across the roll with their gaps, in hundredths of an inch
        /// </summary>
        public int PaperWidth
        {
            get
            {
                int columns = Math.Max(this.Columns, 1);
                return HundredthInch(columns * this.WidthMM + (columns - 1) * this.ColumnGap);
            }
        }

        public int HeightHundredthInch
        {
            get { return HundredthInch(this.HeightMM); }
        }

        public DalritroLabel()
        {
            this.Elements = new LabelElementList();
        }

        private static int HundredthInch(int mm)
        {
            return (int)Math.Round(mm * 100 / 25.4);
        }
    }
}

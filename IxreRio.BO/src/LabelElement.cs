using System.Windows.Forms;

namespace IxreRio.BO
{
    /// <summary>
    /// Represents one element (barcode or text) of a label layout. Left and Top are in pixels of
    /// the layout at zoom 1.
    /// </summary>
    public class LabelElement
    {
        /// <summary>
        /// Screen pixels per inch that Left and Top are measured in
        /// </summary>
        private const float PixelsPerInch = 96f;

        public int ID { get; set; }
        public LabelElementType Type { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public RotationDegrees Rotation { get; set; }
        /// <summary>
        /// Text elements: font and point size
        /// </summary>
        public string Font { get; set; }
        public int PointSize { get; set; }
        /// <summary>
        /// Barcodes: bar height for 1D, module size for 2D
        /// </summary>
        public double Height { get; set; }
        public bool ShowHumanReadable { get; set; }
        /// <summary>
        /// Fixed text, or example data when the element shows a field
        /// </summary>
        public string Data { get; set; }
        public string DataFieldName { get; set; }
        public bool DataIsFieldName { get; set; }

        /// <summary>
        /// The label the element belongs to
        /// </summary>
        public DalritroLabel Label { get; set; }
        /// <summary>
        /// The ID of the element's label, i.e. Label.ID
        /// </summary>
        public int LabelID
        {
            get { return this.Label.ID; }
            set { this.Label.ID = value; }
        }

        /// <summary>
        /// The control that draws the element
        /// </summary>
        public Control Control { get; set; }

        public float LeftMM
        {
            get { return this.Left * 25.4f / PixelsPerInch; }
        }

        public float TopMM
        {
            get { return this.Top * 25.4f / PixelsPerInch; }
        }

        /// <summary>
        /// Label starts as an empty object so its ID can be set directly
        /// </summary>
        public LabelElement()
        {
            this.Label = new DalritroLabel();
        }
    }
}

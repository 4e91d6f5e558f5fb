namespace IxreRio.BO
{
    /// <summary>
    /// How one importable field is read from a CSV file and written to a Sample
    /// </summary>
    public class ImportColumnSpec
    {
        /// <summary>
        /// Index of the CSV column holding the field, -1 when the file has no such column
        /// </summary>
        public int CSVDataFieldIndex { get; set; }
        /// <summary>
        /// Name of the Sample property the value goes to
        /// </summary>
        public string SamplePropertyName { get; set; }
        /// <summary>
        /// Slot of an array property (user fields)
        /// </summary>
        public int ArrayPropertyIndex { get; set; }
        public bool IsMandatory { get; set; }
        public bool IsNumericField { get; set; }
        public bool IsDateField { get; set; }
        public bool IsExternalRefColumn { get; set; }
        /// <summary>
        /// Longest text accepted, 0 for no text limit
        /// </summary>
        public int MaxTextFieldSize { get; set; }

        public ImportColumnSpec()
        {
            this.CSVDataFieldIndex = -1;
        }
    }
}

using System;

namespace IxreRio.BO
{
    /// <summary>
    /// Represents an alert on a project, batch or sample, due on a fixed date or a number of
    /// intervals after one of the sample's date fields
    /// </summary>
    public class Alert
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public AlertType Type { get; set; }
        public int ProjectID { get; set; }
        public string BatchNumber { get; set; }
        public int SampleID { get; set; }
        public string SampleNumber { get; set; }
        /// <summary>
        /// A fixed alert date; when null the alert is driven by DateFieldID
        /// </summary>
        public DateTime? Date { get; set; }
        public AlertDateField DateFieldID { get; set; }
        public AlertIntervalType IntervalType { get; set; }
        public int Intervals { get; set; }
        public bool Importing { get; set; }

        /// <summary>
        /// Display values, filled when the alert list is built
        /// </summary>
        public string TypeText { get; set; }
        public string DateFieldDisplayName { get; set; }
        public string ListDescription { get; set; }
        /// <summary>
        /// Set when at least one sample of the alert is due
        /// </summary>
        public bool HasActive { get; set; }

        public virtual Project Project { get; set; }

        /// <summary>
        /// Project starts as an empty object so its ID and name can be filled directly
        /// </summary>
        public Alert()
        {
            this.Project = new Project();
        }
    }
}

/*
 * Describes one sample column by its display, SQL and import names, its user-field settings, and
 * two derived flags that classify it. IsUserField reads SQLColumnName while IsDateField reads
 * ColumnName, so the two can disagree when those names differ.
 */
using System;
using System.Collections.Generic;

namespace IxreRio.BO
{
    /// <summary>
    /// Represents a field on a sample object (e.g. sample type, notes, amount etc)
    /// </summary>
    public class SampleField
    {
        public int ID { get; set; }
        public int ProjectID { get; set; }
        public string ProjectName { get; set; }
        public string ColumnName { get; set; }
        public string SQLColumnName { get; set; }
        public string DisplayName { get; set; }
        public int DisplayOrderIndex { get; set; }
        public bool ShowInList { get; set; }
        public bool IsUserField
        {
            get 
            {
                bool ret = false;
                // Case-insensitive prefix test: null or empty gives false, and "User5" gives true.
                if (!string.IsNullOrEmpty(this.SQLColumnName))
                    ret = this.SQLColumnName.ToLower().StartsWith("user");
                return ret;
            }
        }

        /// <summary>
        /// Number 0-15
        /// </summary>
        public int UserFieldNumber { get; set; }
        public string UserFieldLabelName { get; set; }
        public string UserFieldDataControlName { get; set; }
        public string UserFieldMandatoryControlName { get; set; }
        public bool UserFieldInUse { get; set; }
        public bool UserFieldMandatory { get; set; }
        public List<string> UserFieldComboItems { get; set; }

        public string ImportFieldName { get; set; }
        public bool ImportMandatory { get; set; }

        public bool IsDateField
        {
            get
            {
                // Exact, case-sensitive match against five names, so "introdatetime" gives true
                // but "IntroDateTime" gives false; a null ColumnName gives false.
                return Array.IndexOf("introdatetime|lastbookin|lastbookout|user19|user20".Split('|'), ColumnName) >= 0;
            }
        }

        public SampleField()
        {
            this.UserFieldComboItems = new List<string>();
        }

        /// <summary>
        /// Unlike the empty constructor, this leaves UserFieldComboItems null and sets ColumnName
        /// and SQLColumnName to the same value.
        /// </summary>
        public SampleField(string colName, string displayName)
        {
            this.ColumnName = colName;
            this.SQLColumnName = colName;
            this.DisplayName = displayName;
        }

    }

    /// <summary>
    /// a list of sample fields
    /// </summary>
    public class SampleFieldList : List<SampleField>
    {
        public string SelectSQL { get; set; }
        public SampleFieldList()
        {
            // Starts as an empty string, not null.
            this.SelectSQL = string.Empty;
        }
    }
}

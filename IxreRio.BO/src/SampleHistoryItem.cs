using System;
using System.Collections.Generic;

namespace IxreRio.BO
{
    /// <summary>
    /// Represents a history item for a sample
    /// </summary>
    public class SampleHistoryItem
    {
        public int ID { get; set; }
        public DateTime ActionDateTime { get; set; }
        public int SampleID { get; set; } //normally only saved for bulk sample edits
        public string SampleNumber { get; set; }
        public string ProjectName { get; set; }
        public string BatchNumber { get; set; }
        public SampleHistoryAction Action { get; set; }
        public string ActionType { get; set; }
        public string ActionDetails { get; set; }
        public string UserName { get; set; }
                
        /// <summary>
        /// when importing, trigger UpdateChildIDAfterInsert sub. This retrieves the new ID held in the parent class - SampleHistoryItemList
        /// </summary>
        public bool UpdateChildIDAfterInsert { get; set; }
        
        /// <summary>
        /// Every new item takes the current user's name and the local time. Config.CurrentUser must
        /// already be set, because a null there throws.
        /// </summary>
        public SampleHistoryItem()
        {
            this.UserName = Config.CurrentUser.UserName;
            this.ActionDateTime = DateTime.Now;

        }
    }
    /// <summary>
    /// a list of sample history items
    /// </summary>
    public class SampleHistoryItemList : List<SampleHistoryItem>
    {
    }
}

using System.Collections.Generic;

namespace IxreRio.BO
{
    /// <summary>
    /// The files linked to one sample (SampleID) or one batch (BatchNumber)
    /// </summary>
    public class FileLinkList : List<FileLink>
    {
        public int SampleID { get; set; }
        public string BatchNumber { get; set; }
    }
}

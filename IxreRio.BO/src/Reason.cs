using System.Collections.Generic;

namespace IxreRio.BO
{
    /// <summary>
    /// a list of reasons used in Portable and ProfileSI for Dispose and Book Out
    /// </summary>
    public class Reason
    {
        public int ID { get; set; }
        /// <summary>
        /// Type decides whether the reason applies to disposal or to book-out.
        /// </summary>
        public ReasonType Type { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// for list of reasons to be used in Portable and ProfileSI
    /// </summary>
    public class ReasonList : List<Reason>
    {}
}

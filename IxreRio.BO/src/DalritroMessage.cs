using System;

namespace IxreRio.BO
{
    /// <summary>
    /// Represents a message sent from one user to another
    /// </summary>
    public class DalritroMessage
    {
        public int ID { get; set; }
        public DateTime SentDateTime { get; set; }
        /// <summary>
        /// User names of the sender and the recipient
        /// </summary>
        public string From { get; set; }
        public string To { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public bool Read { get; set; }
    }
}

using System.Collections.Generic;

namespace IxreRio.BO
{
    /// <summary>
    /// A list of messages
    /// </summary>
    public class MessageList : List<DalritroMessage>
    {
    }
}

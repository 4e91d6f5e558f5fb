using System.Collections.Generic;

namespace IxreRio.BO
{
    /// <summary>
    /// A list of audits
    /// </summary>
    public class AuditList : List<Audit>
    {
    }
}

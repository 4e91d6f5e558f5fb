using System.Collections.Generic;

namespace IxreRio.BO
{
    /// <summary>
    /// A list of audit results
    /// </summary>
    public class AuditDetailList : List<AuditDetail>
    {
    }
}

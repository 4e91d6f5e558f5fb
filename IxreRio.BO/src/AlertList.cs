using System.Collections.Generic;

namespace IxreRio.BO
{
    /// <summary>
    /// A list of alerts
    /// </summary>
    public class AlertList : List<Alert>
    {
    }
}

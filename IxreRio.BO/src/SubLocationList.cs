using System.Collections.Generic;

namespace IxreRio.BO
{
    /// <summary>
    /// A list of box cells
    /// </summary>
    public class SubLocationList : List<SubLocation>
    {
    }
}

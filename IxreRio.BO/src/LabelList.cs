using System.Collections.Generic;

namespace IxreRio.BO
{
    /// <summary>
    /// A list of label layouts
    /// </summary>
    public class LabelList : List<DalritroLabel>
    {
    }
}

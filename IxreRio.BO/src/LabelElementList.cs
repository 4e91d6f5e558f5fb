using System.Collections.Generic;

namespace IxreRio.BO
{
    /// <summary>
    /// A list of label elements
    /// </summary>
    public class LabelElementList : List<LabelElement>
    {
    }
}

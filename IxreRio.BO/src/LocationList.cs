using System.Collections.Generic;

namespace IxreRio.BO
{
    /// <summary>
    /// A list of locations
    /// </summary>
    public class LocationList : List<Location>
    {
        /// <summary>
        /// The name and parent ID of every location, appended by whoever fills the list, so two
        /// lists can be compared for changes
        /// </summary>
        public string NameString { get; set; }
    }
}

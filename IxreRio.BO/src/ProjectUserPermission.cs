using System.Collections.Generic;

namespace IxreRio.BO
{
    /// <summary>
    /// Represents a user's permission to access a project
    /// </summary>
    public class ProjectUserPermission
    {
        /// <summary>
        /// Links one user to one project by their IDs only. Neither object is held here.
        /// </summary>
        public int ID { get; set; }
        public int ProjectID { get; set; }
        public int UserID { get; set; }
    }
    /// <summary>
    /// Represents a list of project user permission objects
    /// </summary>
    public class ProjectUserPermissionList : List<ProjectUserPermission>
    { }
}

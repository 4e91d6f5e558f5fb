using System.Collections.Generic;

namespace IxreRio.BO
{
    /// <summary>
    /// Represents a project, including name, contact details and the list of permitted users
    /// </summary>
    public class Project
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string SponsorName { get; set; }
        public string ContactName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Town { get; set; }
        public string County { get; set; }
        public string Country { get; set; }
        public string Postcode { get; set; }
        public string TelNo { get; set; }
        public string Notes { get; set; }
        public string BoxGridCellIDFieldName { get; set; }
        public string BoxGridLinkFieldName { get; set; }

        /// <summary>
        /// If set true, user will not be able to edit the values in any of the user fields that have a dropdown list of text items (Batch, Studysite)
        /// </summary>
        public bool DenyDropDownEdit { get; set; }

        public virtual UserList Users { get; set; }
        /// <summary>
        /// Only populated when the project is loaded
        /// </summary>
        public virtual SampleList Samples { get; set; }
        public virtual SampleTypeList SampleTypes { get; set; }
        public virtual SampleFieldList SampleFields { get; set; }
        public virtual SampleFieldList UserFields { get; set; }
        public virtual SampleFieldList ImportableFields { get; set; }
        
        /// <summary>
        /// empty constructor
        /// </summary>
        public Project()
        {
            this.Users = new UserList();
            this.Samples = new SampleList();
            this.SampleTypes = new SampleTypeList();
            this.SampleFields = new SampleFieldList();
            this.UserFields = new SampleFieldList();
            this.ImportableFields = new SampleFieldList();
        }

        /// <summary>
        /// Constructor with the project ID. Whenever a project is loaded, it should use this constructor so that users etc are initialised lists rather than null
        /// </summary>
        /// <param name="projectID"></param>
        public Project(int projectID)
        {
            this.ID = projectID;
            this.Users = new UserList();
            this.Samples = new SampleList();
            this.SampleTypes = new SampleTypeList();
            this.SampleFields = new SampleFieldList();
            this.UserFields = new SampleFieldList();
            this.ImportableFields = new SampleFieldList();
        }

        public bool Importing { get; set; }
    }

    /// <summary>
    /// Represents a list of projects
    /// </summary>
    public class ProjectList : List<Project>
    {

    }
}

/*
 * Business-layer entry points for projects, mostly passing straight through to ProjectDA.
 * GetSingle also translates field names and builds the importable field list. Save refreshes the
 * current user's cached project list, and CheckName tests a name for uniqueness against every
 * project.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using IxreRio.BO;
using IxreRio.DA;

namespace IxreRio.BL
{
    public class ProjectManager
    {
        public static BO.Project GetSingle(int projectID)
        {
            BO.Project result = ProjectDA.GetSingle(projectID);

            // Field names are translated only when the culture differs from en-GB. Under en-GB
            // they stay as loaded.
            if (Gnosis.Globalizer.Translator.CurrentCulture != "en-GB")
                BL.SampleFieldManager.TranslateFieldNames(result.SampleFields);

            // build list of importable fields
            string systemFields = "longlocation|sublocation|introdatetime|bookinouttext|lastbookout|lastbookint|projecttitle|samples.parent|retired|disposed";
            foreach (SampleField sf in result.SampleFields)
            {
                // This equals !IsUserField || UserFieldInUse, so non-user fields always pass and
                // user fields pass only when in use.
                if (!sf.IsUserField || (sf.IsUserField && sf.UserFieldInUse))
                {
                    // This is a substring test on the pipe-joined text, so a column name found
                    // anywhere in it, such as "location" inside "longlocation", is also left out.
                    if (!systemFields.Contains(sf.SQLColumnName))
                    {
                        // "sampletype" is always mandatory, and in-use user fields flagged
                        // mandatory are mandatory. Everything else is optional.
                        sf.ImportMandatory = (sf.SQLColumnName == "sampletype" || (sf.UserFieldInUse && sf.UserFieldMandatory));
                        result.ImportableFields.Add(sf);
                    }
                }
            }

            return result;
        }

        public static BO.ProjectList GetList(int userID=0, string topItemText=null)
        {
            return ProjectDA.GetList(userID, topItemText);
        }

        public static int Save(BO.Project project)
        {
            int savedID = ProjectDA.Save(project);
            // The cached list is reloaded after the save, so a new or renamed project shows up for
            // the current user.
            BO.Config.CurrentUser.Projects = ProjectDA.GetList(BO.Config.CurrentUser.ID, null);
            return savedID;
        }

        public static int Duplicate(BO.Project project)
        {
            return ProjectDA.Duplicate(project);
        }

        public static bool CheckName(int projectID, string newProjectName)
        {
            BO.ProjectList allProjects = ProjectDA.GetList();
            // Returns true when no other project has exactly this name; string == is
            // case-sensitive. Excluding projectID lets a project keep its own name. For example,
            // renaming project 5 to "Alpha" while project 7 is "Alpha" returns false.
            return allProjects.Find(p => p.ID != projectID && p.Name == newProjectName) == null;
        }

        public static bool CheckDelete(int projectID)
        {
            return ProjectDA.CheckDelete(projectID);
        }

        public static int Delete(int projectID)
        {
            return ProjectDA.Delete(projectID);
        }

        public static List<string> GetBatchNumbers(int projectID, string topItemText)
        {
            return ProjectDA.GetBatchNumbers(projectID, topItemText);
        }
    }
}

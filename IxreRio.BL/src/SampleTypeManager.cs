/*
 * Reads and maintains sample types through the data layer. Project id 0 is handled here without a
 * database call. GetListByProjectID returns either an empty list or a single placeholder item.
 * CheckNewName then checks the name against the full list instead. The other methods pass through
 * unchanged.
 */
using IxreRio.BO;
using IxreRio.DA;

namespace IxreRio.BL
{
    public class SampleTypeManager
    {
        public static SampleType GetSingle(int id)
        {
            return SampleTypeDA.GetSingle(id);
        }

        public static SampleTypeList GetList(string topItemText = null)
        {
            return SampleTypeDA.GetList(null);
        }

        public static SampleTypeList GetListByProjectID(int projectID, string topItemText = null)
        {
            // When projectID is 0, the data layer is not queried at all.
            if (projectID == 0)
            {
                SampleTypeList list = new SampleTypeList();
                // Both null and empty text give an empty list. Text such as "(All)" gives one item
                // with ID 0 and Name "(All)".
                if (topItemText != null && topItemText != string.Empty)
                {
                    list.Add(new SampleType() { ID = 0, Name = topItemText });
                }
                return list;
            }
            else
            {
                return SampleTypeDA.GetListByProjectID(projectID, topItemText);
            }
        }

        /// <summary>
        /// Returns false on the first exact, case-sensitive name match and true otherwise,
        /// including for an empty list. No topItemText is passed, so no placeholder item can cause
        /// a false match.
        /// </summary>
        public static bool CheckNewName(int projectID, string newTypeName)
        {
            SampleTypeList list;
            bool isValid = true;

            if (projectID == 0)
            {
                list = GetList();
            }
            else
            {
                list = GetListByProjectID(projectID);
            }

            foreach (SampleType st in list)
            {
                if (st.Name == newTypeName)
                {
                    isValid = false;
                    break;
                }
            }
            list = null;
            return isValid;
        }

        public static int Add(int projectID, string newType)
        {
            return SampleTypeDA.Add(projectID, newType);
        }

        public static int Save(SampleType sampleType)
        {
            return SampleTypeDA.Save(sampleType);
        }

        public static bool CheckDelete(string sampleTypeName)
        {
            return SampleTypeDA.CheckDelete(sampleTypeName);
        }

        public static int Delete(int sampleTypeID)
        {
            return SampleTypeDA.Delete(sampleTypeID);
        }
    }
}

/*
 * Passes saved SQL search strings straight to the data layer for listing, adding, deleting one by
 * id or deleting all, and returns its results unchanged.
 */
using IxreRio.BO;
using IxreRio.DA;

namespace IxreRio.BL
{
    public class SQLSearchManager
    {
        public static SQLSearchList GetList()
        {
            return SQLSearchDA.GetList();
        }

        public static int Add(string newSearchSQL)
        {
            return SQLSearchDA.Add(newSearchSQL);
        }

        public static int Delete(int id)
        {
            return SQLSearchDA.Delete(id);
        }

        public static int DeleteAll()
        {
            return SQLSearchDA.DeleteAll();
        }


    }
}

/*
 * Forwards unit-of-measure listing, name checks, additions and deletions straight to AmountUnitDA
 * and returns its results unchanged.
 */
using System.Collections.Generic;
using IxreRio.BO;
using IxreRio.DA;

namespace IxreRio.BL
{
    public class AmountUnitManager
    {
        /// <summary>
        /// topItemText defaults to null and is passed on as is.
        /// </summary>
        public static AmountUnitList GetList(string topItemText = null)
        {
            return AmountUnitDA.GetList(topItemText);
        }


        public static bool CheckUOMName(string newUOM)
        {
            return AmountUnitDA.CheckUOMName(newUOM);
        }


        public static int Add(string newUOM)
        {
            return AmountUnitDA.Add(newUOM);
        }


        public static int Delete(List<int> uomIDs)
        {
            return AmountUnitDA.Delete(uomIDs);
        }
    }
}

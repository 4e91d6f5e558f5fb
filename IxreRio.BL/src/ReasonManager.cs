/*
 * Thin pass-throughs to ReasonDA for listing, checking, adding and deleting reasons by type. No
 * logic is added here, so handling of duplicates, empty lists or missing IDs rests entirely with
 * ReasonDA.
 */
using System;
using IxreRio.DA;
using System.Collections.Generic;

namespace IxreRio.BL
{
    public class ReasonManager
    {


        public static BO.ReasonList GetList(BO.ReasonType type, string topItemText = null)
        {
            return ReasonDA.GetList(type, topItemText);
        }


        public static BO.ReasonList GetAll()
        {
            return ReasonDA.GetAll();
        }


        public static bool CheckNewReason(BO.ReasonType type, string newReason)
        {
            return ReasonDA.CheckNewReason(type, newReason);
        }


        public static int Add(BO.ReasonType type, string newReason)
        {
            return ReasonDA.Add(type, newReason);
        }


        public static int Delete(List<Int32> reasonIDs)
        {
            return ReasonDA.Delete(reasonIDs);
        }
    }
}

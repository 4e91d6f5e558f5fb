/*
 * Writes one import batch for a project (new sample types, their permissions, new samples and
 * sample updates) through a single connection and transaction. It commits only when the sample
 * writes report a positive total, and otherwise rolls everything back.
 */
using System;
using System.Collections.Generic;
using IxreRio.BO;

namespace IxreRio.DA
{
    public class ImportDA
    {
        /// <summary>
        /// Returns the combined result of SampleDA.Add and SampleDA.Update when committed, or 0
        /// when nothing was committed or any exception occurred; a null list makes its loop or
        /// Count check throw into the outer catch.
        /// </summary>
        public static int Import(int projectID, SampleList newSamples, SampleList updateSamples, SampleTypeList newSampleTypes, List<int> newSampleTypePerms)
        {
            int result = 0;
            try
            {
                using (System.Data.Common.DbConnection conn = DBHelpers.GetConnection())
                {
                    using (System.Data.Common.DbTransaction trans = conn.BeginTransaction())
                    {
                        //add the new sample types first!
                        foreach (SampleType st in newSampleTypes)
                        {
                            // Its return value does not affect result, and sample types and
                            // permissions never count toward it, so a batch with no samples rolls
                            // back even its new types.
                            SampleTypeDA.Add(projectID, st.Name, conn, trans, false);
                        }
                        //add requested permissions
                        foreach (var perm in newSampleTypePerms)
                        {
                            SampleTypeDA.AddPermission(projectID, perm, conn, trans);
                        }
                        //add samples if any
                        if (newSamples.Count > 0)
                        {
                            result = SampleDA.Add(newSamples, conn, trans);
                        }
                        //update samples if any
                        if (updateSamples.Count > 0)
                        {
                            result += SampleDA.Update(updateSamples, conn, trans);
                        }
                        // Example: Add returns 3 and Update returns 2, so result is 5 and the
                        // batch commits; if both sample lists are empty, result stays 0 and the
                        // rollback branch runs.
                        if (result > 0) //success
                        {
                            //commit everything all at once
                            try
                            {
                                trans.Commit();
                            }
                            catch (Exception ex1)
                            {
                                //rollback
                                trans.Rollback();
                                result = 0;
                                LogsDA.WriteErrorLog(ex1, "ImportDA.Import.Commit()");
                            }
                        }
                        else
                        {
                            trans.Rollback();
                            result = 0;
                        }
                    }
                }
            }
            catch (Exception ex2)
            {
                LogsDA.WriteErrorLog(ex2, "ImportDA.Import(newSamples,updateSamples,newSampleTypes)");
                result = 0;
            }
            return result;
        } //Import(samples,samptypes)
    }
}

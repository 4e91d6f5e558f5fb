/*
 * Passes archive counting, archiving and history lookups to ArchiveDA, changing only the history
 * end date.
 */
using System;
using IxreRio.BO;
using IxreRio.DA;

namespace IxreRio.BL
{
    public class ArchiveManager
    {
        public static int GetRecordCount(DateTime archiveDate)
        {
            return ArchiveDA.GetRecordCount(archiveDate);
        }


        public static int Archive(DateTime archiveDate)
        {
            return ArchiveDA.Archive(archiveDate);
        }


        public static SampleHistoryItemList GetHistory(DateTime archiveDateFrom, DateTime archiveDateTo, string sampleNo, string batchNo)
        {
            // Moves the end to midnight after its day, e.g. 5 March 14:30 becomes 6 March 00:00,
            // so records from any time on the end day are covered.
            archiveDateTo = archiveDateTo.Date.AddDays(1);
            return ArchiveDA.GetHistory(archiveDateFrom, archiveDateTo, sampleNo, batchNo);
        }
    }
}

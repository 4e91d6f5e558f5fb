/*
 * Forwards an exception and a caller label to RuntimeErrorLog.Write.
 */
using System;

using Gnosis.Logging;

namespace IxreRio.BL
{
    public class LogManager
    {
        public static void WriteErrorLog(Exception ex, string info)
        {
            RuntimeErrorLog.Write(ex, info);
        }
    }
}

/*
 * Passes an exception and a context string to RuntimeErrorLog, swallowing any exception the logger
 * throws so logging cannot fail callers.
 */
using System;
using System.Data.Common;
using System.Dynamic;

using IxreRio.BO;

using Gnosis.Logging;

namespace IxreRio.DA
{
    public static class LogsDA
    {
        public static void WriteErrorLog(Exception ex, string info)
        {
            try
            {
                RuntimeErrorLog.Write(ex, info);
            }
            catch (Exception)
            {
            }
        }
    }
}

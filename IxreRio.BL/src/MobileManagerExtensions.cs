/*
 * Maps mobile transaction types and transaction exception codes to display labels. Each label
 * comes from Translator.GetString with a lookup key and English text, and any value without a case
 * returns null.
 */
namespace IxreRio.BL
{
    public static class MobileManagerExtensions
    {
        /// <summary>
        /// Only the six listed types get a label. Any other value, including an integer cast to the
        /// enum, reaches default and returns null, so callers that display the result must allow
        /// for null.
        /// </summary>
        public static string Description(this BO.MobileTransactionType type)
        {
            switch (type)
            {
                case BO.MobileTransactionType.Move:     return Gnosis.Globalizer.Translator.GetString("MOVE", "Move");
                case BO.MobileTransactionType.BookIn:   return Gnosis.Globalizer.Translator.GetString("BOOK_IN", "Book In");
                case BO.MobileTransactionType.BookOut:  return Gnosis.Globalizer.Translator.GetString("BOOK_OUT", "Book Out");
                case BO.MobileTransactionType.Retire:   return Gnosis.Globalizer.Translator.GetString("RETIRE", "Retire");
                case BO.MobileTransactionType.Dispose:  return Gnosis.Globalizer.Translator.GetString("DISPOSE", "Dispose");
                case BO.MobileTransactionType.Audit:    return Gnosis.Globalizer.Translator.GetString("AUDIT", "Audit");
                default:                                return null;
            };
        }

        /// <summary>
        /// Keys do not follow the enum names. For example, SampleNotFound uses SAMPLE_NOT_ON_DB and
        /// SublocationOccupied uses SUBLOC_OCCUPIED, so a new exception value needs its key chosen
        /// here.
        /// </summary>
        public static string Description(this BO.MobileTransactionException exception)
        {
            switch (exception)
            {
                // NotTested and NoAccess both give null, so callers must handle a null label; only
                // None produces visible "(None)" text.
                case BO.MobileTransactionException.NotTested:                return null;
                case BO.MobileTransactionException.None:         return Gnosis.Globalizer.Translator.GetString("NONE_BRACKETS", "(None)");
                case BO.MobileTransactionException.SampleNotFound:       return Gnosis.Globalizer.Translator.GetString("SAMPLE_NOT_ON_DB", "Sample does not exist on database");
                case BO.MobileTransactionException.SampleLocked:        return Gnosis.Globalizer.Translator.GetString("SAMPLE_LOCKED", "Sample locked for editing");
                case BO.MobileTransactionException.SampleDisposed:      return Gnosis.Globalizer.Translator.GetString("SAMPLE_DISPOSED", "Sample disposed");
                case BO.MobileTransactionException.SublocationOccupied:      return Gnosis.Globalizer.Translator.GetString("SUBLOC_OCCUPIED", "Sub-location is occupied");
                case BO.MobileTransactionException.LocationNotFound:    return Gnosis.Globalizer.Translator.GetString("LOCATION_NOT_FOUND", "Location does not exist on database");
                // The two audit mismatch cases use keys without an AUDIT prefix, unlike
                // AuditSamplesMissing below.
                case BO.MobileTransactionException.AuditLocationMismatch:    return Gnosis.Globalizer.Translator.GetString("LOCATION_MISMATCH", "Location mismatch");
                case BO.MobileTransactionException.AuditSampleMissing:       return Gnosis.Globalizer.Translator.GetString("SAMPLE_MISSING", "Sample missing");
                case BO.MobileTransactionException.NoAccess:            return null;
                // This plural case has its own key, separate from the single-sample SAMPLE_MISSING
                // above.
                case BO.MobileTransactionException.AuditSamplesMissing: return Gnosis.Globalizer.Translator.GetString("AUDIT_SAMPLES_MISSING", "Audit samples missing");
                // Values added to the enum later also land here and yield null until a case is
                // written for them.
                default:                return null;
            }
        }
    }
}

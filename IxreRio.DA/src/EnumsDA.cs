/*
 * Declares three event delegate signatures, two taking no arguments and one taking a string, plus
 * numbered database provider kinds, with Undefined as zero.
 */
namespace IxreRio.DA
{
    public delegate void SampleAddedEventHandler();
    public delegate void SampleUpdatedEventHandler();
    public delegate void SplitEventHandler(string info);

    public enum DBProviderType
    {
        Undefined = 0,
        MSSQL = 1,
        MySQL = 2,
        MSSQLCompact35 = 3,
        MSSQLCompact40 = 4,
        Access = 5,
        Oracle = 6,
        OLEDB = 7,
        ODBC = 8
    } 
}

/*
 * Generic list of SQLSearch entries, adding no members of its own.
 */
using System.Collections.Generic;

namespace IxreRio.BO
{
    public class SQLSearchList : List<SQLSearch>
    { }
}

/*
 * Declares a parameterless delegate type that returns nothing.
 */
using Dynamite;


using Gnosis.Logging;

using IxreRio.BO;
using IxreRio.DA;
using IxreRio.BL;

namespace IxreRio.BL
{
    public delegate void SampleImportedEventHandler();
}

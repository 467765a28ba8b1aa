using System;

namespace ServiceConnection
{
    /// <summary>
    /// Thrown when a transaction does not commit; the node solver's placement rolls its whole
    /// group back on it.
    /// </summary>
    public class TransactionNotCommittedException : Exception
    {
    }
}

using System;

namespace Melvemex.Statistics.Interfaces
{
    /// <summary>
    /// Analytics account the events are reported to, and the client they are reported for.
    /// </summary>
    public interface IAccountDetails
    {
        string Account { get; }

        Guid ClientId { get; }
    }
}

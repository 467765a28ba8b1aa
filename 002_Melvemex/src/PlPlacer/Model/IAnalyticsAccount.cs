using System;

namespace PlPlacer.Model
{
    /// <summary>Analytics account: the account key and the client id of this session (AnalyticsAccount).</summary>
    public interface IAnalyticsAccount
    {
        string Account { get; set; }

        Guid ClientId { get; set; }
    }
}

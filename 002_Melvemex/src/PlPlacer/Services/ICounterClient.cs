using System;

namespace PlPlacer.Services
{
    /// <summary>Reads a count from the counter web service (CounterClient).</summary>
    internal interface ICounterClient
    {
        int GetCount(string name, string scope, DateTime since);
    }
}

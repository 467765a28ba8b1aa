using System;

namespace SharedParameters
{
    /// <summary>The shared parameters the failure report names next to a failing element.</summary>
    public static class Definitions
    {
        public static readonly Entry ProjectNumber = new Entry(new Guid("5b1f0c3e-8d2a-4e7b-9f61-2c4d6e8a0301"));
        public static readonly Entry FirstOrder = new Entry(new Guid("5b1f0c3e-8d2a-4e7b-9f61-2c4d6e8a0302"));

        public sealed class Entry
        {
            private readonly Guid id;

            public Entry(Guid id)
            {
                this.id = id;
            }

            public Guid GetDefinitionId() => id;
        }
    }
}

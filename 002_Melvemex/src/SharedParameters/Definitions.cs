using System;

namespace SharedParameters
{
    /// <summary>The shared parameters the failure report names next to a failing element.</summary>
    public static class Definitions
    {
        // The GUIDs are not in the tree: each is a placeholder carrying its number in the first field and zeros
        // elsewhere (visibly not a real one).
        public static readonly Entry ProjectNumber = new Entry(new Guid(0x301, 0, 0, new byte[8]));
        public static readonly Entry FirstOrder = new Entry(new Guid(0x302, 0, 0, new byte[8]));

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

using System;

namespace Melvemex.Language
{
    /// <summary>Tells the open windows to refresh their texts, e.g. after a progress step has shown a new message.</summary>
    public static class Manager
    {
        public static event EventHandler Updated;

        public static void Update() => Updated?.Invoke(null, EventArgs.Empty);
    }
}

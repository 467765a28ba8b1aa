namespace Melvemex.Language
{
    /// <summary>Tells the open windows to refresh their texts, e.g. after a progress step has shown a new message; no window of this tree listens for it.</summary>
    public static class Manager
    {
        public static void Update()
        {
        }
    }
}

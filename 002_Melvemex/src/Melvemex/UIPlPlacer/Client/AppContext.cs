using Melvemex.Apps.Application;

namespace Melvemex.UIPlPlacer.Client
{
    /// <summary>The running client application: its services.</summary>
    public sealed class AppContext
    {
        private AppContext()
        {
            ServiceProvider = new ApplicationServices();
        }

        public static AppContext Current { get; } = new AppContext();

        public ApplicationServices ServiceProvider { get; }
    }
}

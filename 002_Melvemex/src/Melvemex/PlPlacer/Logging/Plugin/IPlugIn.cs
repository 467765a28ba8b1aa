using Melvemex.PlPlacer.Logging.Repository;

namespace Melvemex.PlPlacer.Logging.Plugin
{
    /// <summary>
    /// A plug-in contract
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        /// Name of the plug-in
        /// </summary>
        string Name
        {
            get;
        }

        /// <summary>
        /// Attach the plugin to a logger repository
        /// </summary>
        void Attach(ILoggerRepository repository);

        /// <summary>
        /// Shutdown takes no repository, so the plugin has to keep the repository it was attached
        /// to.
        /// </summary>
        void Shutdown();
    }

    /// <summary>
    /// Plugin factory contract
    /// </summary>
    public interface IPluginFactory

    {
        /// <summary>
        /// Create and instance of a plugin.
        /// </summary>
        IPlugin CreatePlugin();
    }
}

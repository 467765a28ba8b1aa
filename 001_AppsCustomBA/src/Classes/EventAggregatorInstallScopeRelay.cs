using Prism.Events;

namespace AppsCustomBA.Classes
{    
    /// <summary>
    /// Relay to communicate Install Scope Changes stored in App. /Install Destnation Folder
    /// </summary>
    public class EventAggregatorInstallScopeRelay : PubSubEvent<bool>
    {

    }
}

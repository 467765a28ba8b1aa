namespace RevitServices
{
    using System;
    using Autodesk.Revit.UI.Events;

    /// <summary>
    /// Attaches and detaches handlers on Revit's Idling event (implemented by IdlingHandlerRegistry, registered by
    /// the command setup CommandServiceInitializer); the two members its callers use.
    /// </summary>
    public interface IIdlingHandlerRegistry
    {
        /// <summary>Adds the handler to the Idling event.</summary>
        void AddIdlingHandler(EventHandler<IdlingEventArgs> handler);

        /// <summary>Removes the handler from the Idling event.</summary>
        void RemoveIdlingHandler(EventHandler<IdlingEventArgs> handler);
    }
}

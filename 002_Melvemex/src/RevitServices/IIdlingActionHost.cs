namespace RevitServices
{
  using System;
  using Autodesk.Revit.UI.Events;
  
  /// <summary>Allows registering routines that are executed while the Revit application is idling.</summary>
  public interface IIdlingActionHost
  {
    /// <summary>Allows an add-in to register a computation routine that will be executed when the Revit application is idling.</summary>
    /// <param name="nextAction">An event handler to your computation routine.</param>
    void AddIdlingAction(EventHandler<IdlingEventArgs> nextAction);

    /// <summary>Allows add-in to unregister the idling routine that is registered by AddIdlingAction method.</summary>
    /// <param name="nextAction">An event handler to your idling routine.</param>
    void RemoveIdlingAction(EventHandler<IdlingEventArgs> nextAction);
  }
}

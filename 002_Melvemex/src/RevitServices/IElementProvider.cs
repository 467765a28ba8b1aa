namespace RevitServices
{
  using Autodesk.Revit.DB;
  using System.Collections;
  using System.Collections.Generic;
  
  /// <summary>ElementProvider Interface</summary>
  public interface IElementProvider
  {
    /// <summary>
    /// This Method is used to get a Dictionary of Outlets with: 
    /// StableKey (which does not occur more than once in the returned elements),
    /// and the value is the Id of an existing outlet with that StableKey, else a new outlet
    /// </summary>
    /// <param name="channelList">Contains the existing outlets</param>
    /// <param name="transitionSize">Needed by old samples. Whats the size of the transition?</param>
    /// <param name="spaceAboveCeiling">The space above the ceiling</param>
    /// <returns>A dictionary which contains the referenceObjects and the Id of an existing or new Outlet</returns>
    IDictionary<int,ElementId> GetOutlets(List<ElementId> channelList, double transitionSize, double spaceAboveCeiling);
  }
}

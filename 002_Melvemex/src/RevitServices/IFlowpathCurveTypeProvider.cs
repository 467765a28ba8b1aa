namespace RevitServices
{
  using Autodesk.Revit.DB;
  using System.Collections;
  using System.Collections.Generic;
  using Melvemex.PlPlacer.TransferLayer;
  using Melvemex.Autorouting.TL;
  
  /// <summary>
  /// This Interface is used to create a MEPCurveType
  /// </summary>
  public interface IFlowpathCurveTypeProvider
  {
    /// <summary>
    /// This method tries to determine if a new type needs to be created, or the one being passed can be reused.  
    /// </summary>
    /// <param name="flowpath">ATTENTION: Only circular objects are takeover.</param>
    /// <param name="preferences">The autorouting preferences.</param>
    /// <param name="systemType">The system type.</param>
    /// <param name="otherFlowpaths">Other Flowpaths, whose MEPCurveTypes should not be adjusted to another.</param>
    /// <returns>The new Value of MEPCurveTypes (the values wont be adjusted to another)</returns>
    List<MEPCurveType> GetMepCurveTypes(DTOCircularFlowpath flowpath, TLOAutoroutingPreferences preferences, string systemType, IList<DTOCircularFlowpath> otherFlowpaths);
  }
}

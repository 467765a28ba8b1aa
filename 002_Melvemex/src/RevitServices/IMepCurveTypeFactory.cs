namespace RevitServices
{
  using Autodesk.Revit.DB;
  using System.Collections;
  using System.Collections.Generic;
  using Melvemex.PlPlacer.TransferLayer;
  
  /// <summary>
  /// Interface to Create new MEPCurveTypes
  /// </summary>
  public interface IMepCurveTypeFactory
  {
    /// <summary>
    /// This method tries to determine if a new type needs to be created, or the one being passed can be reused.  
    /// </summary>
    /// <param name="selectedBrand">Contains For example SL750 or SL1500 or SL1000 to determine the brand which should be used.</param>
    /// <param name="selectedMaterial">Contains the Material which should be used, For example the Material SlimLine_RPP.</param>
    /// <param name="alilfKey">Contains Information if it is a Lined flexible Duct or a Unlined flexible Duct.</param>
    /// <param name="pressureClass">Contains Information about the underpressure/overpressure.</param>
    /// <param name="portList">Contains The connectors and want we do with them.</param>
    /// <returns>The new Value of MEPCurveTypes (the values wont be adjusted to another)</returns>
    List<MEPCurveType> CreateMepCurveTypes(string selectedBrand, string selectedMaterial, string alilfKey, string pressureClass, IList<DTOCircularFlowpath> portList);
  }
}

namespace ConnectorTools
{
  using Autodesk.Revit.DB;
  
  /// <summary>
  /// This class tries to validate the model after changes
  /// </summary>
  public interface IConnectionValidator
  {
    /// <summary>
    /// This Method is used to check if the elements of both connectors are disconnectable
    /// </summary>
    /// <param name="connectorToBeChecked">Contains the Owner which should be checked</param>
    /// <param name="connectedTo">The connectors owner the connector is connectedTo</param>
    /// <returns>True if both elements of the connectors are disconnectable.</returns>
    bool AreDisconnectable(Connector connectorToBeChecked, Connector connectedTo);
  }
}

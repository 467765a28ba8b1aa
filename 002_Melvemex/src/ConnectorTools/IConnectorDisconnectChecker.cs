namespace ConnectorTools
{
  using Autodesk.Revit.DB;
  
  /// <summary>Checks whether a connector can be disconnected.</summary>
  public interface IConnectorDisconnectChecker
  {
    /// <summary>
    /// Tests whether a connector can be disconnected.
    /// </summary>
    /// <param name="connector">The connector to be tested.</param>
    /// <returns>True if the connector can be disconnected, false if not.</returns>
    bool IsDisconnectable(Connector connector);
  }
}

namespace ConnectorTools
{
  using Autodesk.Revit.DB;
  using System.Collections;
  using System.Collections.Generic;
  
  /// <summary>
  /// This class contains all needed functions to check if there are unconnected connectors
  /// </summary>
  public interface IUnconnectedConnectorChecker
  {
    /// <summary>
    /// This Method is called to determine if Revit is able to delete an element if no connecter are connected.
    /// Because of this, the IsDisconnectable methode is used.
    /// </summary>
    /// <param name="elem">The element to be tested</param>
    /// <returns>True if the element can be deleted, false if not</returns>
    bool CanBeDeleted(Element elem);

    /// <summary>
    /// This Method is used in Model Checker
    /// It checks if there are not connected Connectors in the Model
    /// </summary>
    /// <returns>An Enumeration with the not connected Connectors</returns>
    IEnumerable<ElementId> GetUnconnectedConnectors();
  }
}

namespace RevitServices
{
  using Autodesk.Revit.DB;
  
  /// <summary>
  /// This Interface is used to add and get additional informations to an element
  /// </summary>
  public interface IAdditionalInformationStore
  {
    /// <summary>
    /// This Method is used to get additional information from an element.
    /// </summary>
    /// <param name="element">The element to get the information from.</param>
    /// <returns>If parameter element cant captured, empty string, else captured value</returns>
    string GetAdditionalInformation(Element element);

    /// <summary>
    /// This Method is used to set additional information to an element.
    /// </summary>
    /// <param name="element">The element where additional informations are stored.</param>
    /// <param name="text">The additional information which will be stored to the element.</param>
    void SetAdditionalInformation(Element element, string text);
  }
}

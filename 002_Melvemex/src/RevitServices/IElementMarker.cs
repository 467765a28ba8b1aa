namespace RevitServices
{
  using Autodesk.Revit.DB;
  using System;
  
  /// <summary>Definition to mark an element with Melvemex data</summary>
  public interface IElementMarker
  {
    /// <summary>Defines a method to mark the given element</summary>
    /// <typeparam name="TPiping">Type to store</typeparam>
    /// <param name="element">The element to mark</param>
    void Mark<TPiping>(Element element);
  }
}

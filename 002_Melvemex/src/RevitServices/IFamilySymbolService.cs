namespace RevitServices
{
  using Autodesk.Revit.DB;
  using Autodesk.Revit.UI;
  
  /// <summary>
  /// This Interface contains all methods needed to interact with Revit elemnets
  /// </summary>
  public interface IFamilySymbolService
  {
    /// <summary>
    /// This Method is used to evaluate if a symbol is valid or not.
    /// </summary>
    /// <param name="category">The category which is used to evaluate.</param>
    /// <param name="familyName">The famility name we are searching for</param>
    /// <param name="typeName">The type name which belongs to the given family</param>
    /// <param name="checkIfCanPlaced">This parameter is used to check if we want only to evaluation if the family symbol exist or not.
    /// If this parameter set to true, we have to ensured we get only valid family symbols.
    /// Actually this parameter is set only to true in Samples.
    /// If parameter set to false if the System is not able to place it we will load a new one.
    /// In the Revit myModel, sometimes family symbols which was loaded from Melvemex family was deleted and has to be loaded new again.</param>
    /// <returns>True if family symbol found and if it can placed it could be placed;False if family symbol not found, and cant placed if checkIfPlaced is true;null if a unexpected exception was thrown</returns>
    bool? IsFamilySymbolValid(string category, string familyName, string typeName, bool checkIfCanPlaced);

    /// <summary>
    /// This Method loads a family into the Document and return it.
    /// </summary>
    /// <param name="category">The category the family belongs to.</param>
    /// <param name="familyName">The family name</param>
    /// <param name="typeName">The type name which belongs to the family.</param>
    /// <param name="enableCategoryHeuristics">If true, category heuristics are used.</param>
    /// <returns>The loaded family symbol or null, if no valid was found/loaded.</returns>
    FamilySymbol LoadFamilySymbol(BuiltInCategory category, string familyName, string typeName, bool enableCategoryHeuristics = false);
  }
}

namespace NodeSolverServices
{
  using Autodesk.Revit.DB;
  using System.Collections.Generic;
  
  /// <summary>
  /// This Interface is used for finding missing domain types
  /// </summary>
  public interface IMissingDomainTypeFinder
  {
    /// <summary>
    /// This methode is used for getting missing domain types
    /// </summary>
    /// <param name="document">is used for getting all domain types</param>
    /// <param name="domainTypesId">is a List of already found domain types which should not added again</param>
    /// <param name="missingDomainTypes">Receives the missing domain types that were found.</param>
    /// <returns>True if there are missing domaintypes we are watching (actually only DuctType and PipeType), else false</returns>
    bool HasMissingDomainTypes(Document document, System.Collections.Generic.List<int> domainTypesId, out System.Collections.Generic.List<string> missingDomainTypes);
  }
}

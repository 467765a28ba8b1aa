namespace HostInfo
{
  /// <summary>Provides the path to the assembly</summary>
  public interface IAssemblyPathProvider
  {
    /// <summary>Returns The local path.</summary>
    /// <returns>The local path.</returns>
    string GetLocalPath();

    /// <summary>Gets the fullname and path for the given assembly. </summary>
    /// <returns>The full name</returns>
    string GetFullName();
  }
}

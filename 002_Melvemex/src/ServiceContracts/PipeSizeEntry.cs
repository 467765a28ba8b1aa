namespace ServiceContracts
{
  /// <summary>
  /// One entry of the pipe size array that IPipeSizeValidator checks and IPipeSizeApplier
  /// applies; no member of it is read by the code in the tree yet.
  /// </summary>
  public class PipeSizeEntry
  {
  }
}

namespace ServiceContracts
{
  using System.Collections;
  using System.Collections.Generic;
  using System.Threading.Tasks;
  
  /// <summary>Applies the sizes of a pipe size array.</summary>
  public interface IPipeSizeApplier
  {
    /// <summary>Attempts to apply the <paramref name="piping" /> sizes.</summary>
    /// <param name="piping">The piping.</param>
    Task ApplySizesAsync(IEnumerable<PipeSizeEntry> piping);
  }
}

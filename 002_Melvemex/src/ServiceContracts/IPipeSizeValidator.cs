namespace ServiceContracts
{
  using System.Collections;
  using System.Collections.Generic;
  
  /// <summary>Validates a pipe size array.</summary>
  public interface IPipeSizeValidator
  {
    /// <summary>Validates the fittings table pipe values.</summary>
    /// <param name="piping">The piping.</param>
    void Validate(IEnumerable<PipeSizeEntry> piping);
  }
}

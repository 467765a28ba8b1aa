namespace ObjectDumping
{
  using System;
  using System.IO;

  /// <summary>Provides the ability to dump objects to a textwriter.</summary>
  public interface IObjectDumper
  {
    /// <summary>Writes the properties of an object to the supplied TextWriter.</summary>
    /// <param name="time">The time.</param>
    /// <param name="output">The output.</param>
    void Dump(DateTime time, TextWriter output);
  }
}

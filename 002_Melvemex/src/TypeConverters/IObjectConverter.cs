namespace TypeConverters
{
  using System;
  
  /// <summary>Provides the ability to convert an object to another type</summary>
  public interface IObjectConverter
  {
    /// <summary>Returns true if the converter can convert an object to the given type</summary>
    /// <param name="objectType">Desired conversion type</param>
    /// <returns>True if the converter can convert to the supplied type; false, otherwise</returns>
    bool CanConvert(Type objectType);

    /// <summary>
    /// Converts the given object into the supplied type
    /// </summary>
    /// <param name="value">Object to convert</param>
    /// <param name="objectType">Desired conversion type</param>
    /// <returns>An object converted from the given value to the supplied type</returns>
    object Convert(object value, Type objectType);
  }
}

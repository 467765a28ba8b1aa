namespace TypeConverters
{
  using System;
  
  /// <summary>Interface for converting JSON strings to their respective type</summary>
  public interface IJsonStringConverter
  {
    /// <summary>Returns true if the converter is able to parse the JSON string for the given type</summary>
    /// <param name="objectType">Desired conversion type</param>
    /// <returns>True if the converter is able to parse the JSON string for the given type; false, otherwise.</returns>
    bool CanParse(Type objectType);

    /// <summary>Attempts to convert the given object, encoded as a JSON string</summary>
    /// <param name="value">The JSON encoded object to convert</param>
    /// <returns>An object of the desired type or null if the type is not supported</returns>
    object Parse(object value);
  }
}

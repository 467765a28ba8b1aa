namespace ExtendedProperties
{
  using System.Runtime.InteropServices;
  
  /// <summary>Melvemex specific extended properties dictionary wrapper.</summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("7CEA530E-3C61-4354-BBCE-7C3432FDD7B8")]
  public interface IExtendedPropertiesDictionary
  {
    /// <summary>Sets the dictionary value entry identified by the given key, ordinarily serializing the value.</summary>
    /// <param name="key">The key.</param>
    /// <param name="value">The value.</param>
    void SetDictionaryValue(string key, object value);

    /// <summary>Gets the dictionary entry identified by the given key, specified in the call to a specific type.</summary>
    /// <param name="key">The key.</param>
    /// <param name="value">The value.</param>
    void GetDictionaryValue(string key, out object value);

    /// <summary>
    /// For an IUnknown COM interface the vtable follows declaration order, so new members belong at
    /// the end.
    /// </summary>
    bool TryGetDictionaryValue(string key, out object value);

    /// <summary>
    /// COM cannot express generic methods, so COM clients can only use the non-generic members.
    /// </summary>
    void SetDictionaryValueGeneric<T>(string key, T value);

    void GetDictionaryValueGeneric<T>(string key, out T value);

    IExtendedPropertiesDictionary Clone();
  }
}

/*
 * Chooses whether a bound type name keeps its assembly or omits it.
 */
namespace Melvemex.CustomSerializationBinding
{
    public enum BindToNameFormat
    {
        AssemblyQualified = 0,
        WithoutAssembly = 1
    }
}

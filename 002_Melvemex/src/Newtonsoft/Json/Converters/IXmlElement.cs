/*
 * Internal XML element abstraction extending IXmlNode with attribute, namespace-prefix and
 * emptiness members.
 */
namespace Newtonsoft.Json.Converters
{
    internal interface IXmlElement : IXmlNode
    {
        void SetAttributeNode(IXmlNode attribute);

        string GetPrefixOfNamespace(string namespaceUri);

        bool IsEmpty { get; }
    }
}

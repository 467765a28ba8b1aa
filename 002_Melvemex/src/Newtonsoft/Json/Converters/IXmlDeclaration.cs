namespace Newtonsoft.Json.Converters
{
	internal interface IXmlDeclaration : IXmlNode
	{
		/// <summary>
		/// The version is read-only, while the encoding and standalone values can be changed.
		/// </summary>
		string Version { get; }
		string Encoding { get; set; }
		string Standalone { get; set; }
	}
}

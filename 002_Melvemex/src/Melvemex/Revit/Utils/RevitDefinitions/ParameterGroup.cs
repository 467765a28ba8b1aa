namespace Melvemex.Revit.Utils.RevitDefinitions
{
	/// <summary>
	/// Group a parameter is shown under. The value travels as a number in the transfer objects
	/// (TLOParameterDefinition), so any number read from the server is kept as given.
	/// </summary>
	public enum ParameterGroup
	{
		Invalid = -1
	}
}

namespace Melvemex.Revit.Utils.RevitDefinitions
{
	/// <summary>
	/// Data type of a parameter as sent in the transfer objects (TLOParameterDefinition). Names
	/// and numbers follow the host's own parameter types, so a value converts by a cast.
	/// </summary>
	public enum ParameterType
	{
		Invalid = 0,
		Text,
		Integer,
		Number,
		Length,
		Area,
		Volume,
		Angle,
		YesNo,
		Material
	}
}

namespace Newtonsoft.Json
{
	public enum ConstructorHandling
	{
		/// <summary>
		/// AllowNonPublicDefaultConstructor tries non-public parameterless constructors before
		/// parameterized ones.
		/// </summary>
		Default,
		AllowNonPublicDefaultConstructor
	}
}

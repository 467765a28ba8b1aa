namespace Modules
{
	/// <summary>The module a module code stands for (ModuleCodes.Parser.FromCode).</summary>
	public enum GlobalModule
	{
		Undefined,
		DM,
		EL
	}
}

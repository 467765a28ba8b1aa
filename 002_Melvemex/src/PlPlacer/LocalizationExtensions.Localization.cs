namespace PlPlacer
{
	public static partial class LocalizationExtensions
	{
		/// <summary>
		/// The localizations the language codes are given for. It stands inside the class because
		/// the namespace PlPlacer.Localization would hide a type of that name beside it.
		/// </summary>
		public enum Localization
		{
			NL,
			RO,
			BE,
			FR,
			DE,
			UK
		}
	}
}

using System;

namespace MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL
{
	/// <summary>
	/// Thrown when a language text, its key or the file that holds it cannot be found
	/// (LanguageAssemblyResolver and the language resource files).
	/// </summary>
	public class LanguageResourceNotFoundException : Exception
	{
		public LanguageResourceNotFoundException(string message)
			: base(message)
		{
		}
	}
}

namespace MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL
{
	/// <summary>
	/// Finds the file that holds the language texts for a text id or a text key
	/// (LanguageAssemblyResolver, SingleFileResolver).
	/// </summary>
	internal interface ILanguageFileResolver
	{
		string GetResourceFileName(int id);

		string GetResourceFileName(string key);
	}
}

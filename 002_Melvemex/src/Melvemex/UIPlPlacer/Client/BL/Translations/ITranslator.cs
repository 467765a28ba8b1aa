namespace Melvemex.UIPlPlacer.Client.BL.Translations
{
    /// <summary>The translator (texts by key and language, with placeholders filled) as the client's menus resolve it.</summary>
    public interface ITranslator : global::PlPlacer.Localization.ITranslator
    {
    }
}

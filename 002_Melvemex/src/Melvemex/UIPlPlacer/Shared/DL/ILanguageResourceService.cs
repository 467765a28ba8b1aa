using Melvemex.PlPlacer.Shared.Enums;

namespace Melvemex.UIPlPlacer.Shared.DL
{
    /// <summary>Display texts of the selectable properties in a language.</summary>
    public interface ILanguageResourceService
    {
        string GetEnumDisplayName(SelectableProperty property, string languageCode);
    }
}

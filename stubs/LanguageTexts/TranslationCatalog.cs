// Stand-in for the store dialogs' translation catalogue behind Melvemex.AppsStore.Localization.TranslationCatalog
// (the translation tables by group and id are not in the tree). Nothing is decoded: a text asked for by its id is
// the placeholder built from the id alone (see stubs/HiddenStrings/Placeholder.cs), whatever the group.
namespace Melvemex.AppsStore.Localization
{
    internal static class TranslationCatalog
    {
        /// <summary>Name of the group the dialogs' texts are kept under (its placeholder, as the texts').</summary>
        public static string GetViewTranslationsGroup() => HiddenStrings.Placeholder.Key("TranslationCatalog.ViewTranslationsGroup");

        public static string GetTranslation(string group, int id) => HiddenStrings.Placeholder.Text(id);
    }
}

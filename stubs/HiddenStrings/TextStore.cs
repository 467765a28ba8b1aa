// Stand-in for the hidden-string table TextStore (Localization.TextStore.Get(n) in PlPlacer.Models.AppInfo; in that file the bare name binds to System.Windows.Localization, so the call names it global::), in the
// style of stubs/HiddenStrings: nothing is decoded, Get(n) gives the placeholder built from n alone.
namespace Localization
{
    internal sealed class TextStore : HiddenStrings.StringTableShape { }
}

// Stand-ins for the project's hidden-string / resource helpers (StringTable, ProtectedStrings, EncodedStrings,
// EncryptedStrings, StringResources, StringStore, Texts, Strings, StringLocalizer, ResourceStrings, LanguageTexts,
// StringDecoder, LanguageResources, TextTable, Translations, StringLibrary). Their originals (obfuscated tables and
// decoders) are not in the tree. Nothing is decoded and no plain text is put in place of a hidden string: each
// lookup returns a placeholder built from the id (or key) alone, see Placeholder.cs.
// Each helper has one "shape" (the members its callers use) and a thin class in every namespace its callers
// import it from (or, for callers that import nothing, their own namespace), so each call site binds to exactly one.
using HiddenStrings;

namespace HiddenStrings
{
    /// <summary>StringTable: Get(int), Decoder.GetString(int), Resolver.Get(int).</summary>
    internal abstract class StringTableShape
    {
        public static string Get(int id) { return Placeholder.Text(id); }
        public static Lookup Decoder { get { return Lookup.Shared; } }
        public static Lookup Resolver { get { return Lookup.Shared; } }
    }

    /// <summary>ProtectedStrings: Get(int), Table.Get(int).</summary>
    internal abstract class ProtectedStringsShape
    {
        public static string Get(int id) { return Placeholder.Text(id); }
        public static Lookup Table { get { return Lookup.Shared; } }
    }

    /// <summary>EncryptedStrings: Get(int).</summary>
    internal abstract class EncryptedStringsShape
    {
        public static string Get(int id) { return Placeholder.Text(id); }
    }

    /// <summary>StringResources: Get(int), Instance.Get(int), Instance.GetString(int).</summary>
    internal abstract class StringResourcesShape
    {
        public static string Get(int id) { return Placeholder.Text(id); }
        public static Lookup Instance { get { return Lookup.Shared; } }
    }

    /// <summary>StringStore: Get(int), GetString(int).</summary>
    internal abstract class StringStoreShape
    {
        public static string Get(int id) { return Placeholder.Text(id); }
        public static string GetString(int id) { return Placeholder.Text(id); }
    }

    /// <summary>Strings: Get(int), Decode(int), Table.Get(int), Text.DimensionType.</summary>
    internal abstract class StringsShape
    {
        public static string Get(int id) { return Placeholder.Text(id); }
        public static string Decode(int id) { return Placeholder.Text(id); }
        public static Lookup Table { get { return Lookup.Shared; } }

        /// <summary>Named hidden strings; the placeholder is built from the key.</summary>
        public static class Text
        {
            public static readonly string DimensionType = Placeholder.Key("Text.DimensionType");
        }
    }

    /// <summary>StringDecoder: Get(int), Instance.Decode(int).</summary>
    internal abstract class StringDecoderShape
    {
        public static string Get(int id) { return Placeholder.Text(id); }
        public static Lookup Instance { get { return Lookup.Shared; } }
    }

    /// <summary>ResourceStrings (class): Get(int), Provider.GetString(int).</summary>
    internal abstract class ResourceStringsShape
    {
        public static string Get(int id) { return Placeholder.Text(id); }
        public static Lookup Provider { get { return Lookup.Shared; } }
    }

    /// <summary>Translations (keyed by text key, not by id): Get(string), Get(string, arg), TextTable.GetText(int).</summary>
    internal abstract class TranslationsShape
    {
        public static string Get(string key) { return Placeholder.Key(key); }
        public static string Get(string key, object arg) { return Placeholder.Key(key); }
        public static Lookup TextTable { get { return Lookup.Shared; } }
    }
}

// ---- StringTable -------------------------------------------------------------------------------------------
namespace Localization { internal sealed class StringTable : StringTableShape { } }
namespace ResourceStrings { internal sealed class StringTable : StringTableShape { } }
namespace Protection { internal sealed class StringTable : StringTableShape { } }
namespace Texts { internal sealed class StringTable : StringTableShape { } }
namespace PlPlacer.Common { internal sealed class StringTable : StringTableShape { } }
namespace PlPlacer.Resources { internal sealed class StringTable : StringTableShape { } }
namespace PlPlacer.Pipes { internal sealed class StringTable : StringTableShape { } }
namespace Melvemex.PlPlacer.Client.Strings { internal sealed class StringTable : StringTableShape { } }
namespace Melvemex.SCBlocks.SCBLRevitContracts { internal sealed class StringTable : StringTableShape { } }
namespace Brarivo.Resources { internal sealed class StringTable : StringTableShape { } }
namespace Autorouter.Resources { internal sealed class StringTable : StringTableShape { } }
namespace BrarivoPlPlacer.Strings { internal sealed class StringTable : StringTableShape { } }
namespace AnalyticsTracking { internal sealed class StringTable : StringTableShape { } }
namespace Parameters { internal sealed class StringTable : StringTableShape { } }

// ---- EncodedStrings: a namespace (imported by some callers, qualified by others) and a class (PlPlacer) ------
namespace EncodedStrings
{
    internal sealed class StringTable : StringTableShape { }

    /// <summary>EncodedStrings.Table.Get(int).</summary>
    internal static class Table { public static string Get(int id) { return Placeholder.Text(id); } }

    /// <summary>EncodedStrings.Provider.GetString(int).</summary>
    internal static class Provider { public static string GetString(int id) { return Placeholder.Text(id); } }

    /// <summary>EncodedStrings.MessageStore.Get(int).</summary>
    internal static class MessageStore { public static string Get(int id) { return Placeholder.Text(id); } }

    internal sealed class StringStore : StringStoreShape { }
    internal sealed class StringDecoder : StringDecoderShape { }

    /// <summary>LanguageTexts: GetText(int), GetText(int, string).</summary>
    internal static class LanguageTexts
    {
        public static string GetText(int id) { return Placeholder.Text(id); }
        public static string GetText(int id, string arg) { return Placeholder.Text(id); }
    }
}

namespace PlPlacer
{
    /// <summary>EncodedStrings (class): Get(int), Instance.Get(int), Decoder.Decode(int), Table.Get(int).</summary>
    internal static class EncodedStrings
    {
        public static string Get(int id) { return Placeholder.Text(id); }
        public static Lookup Instance { get { return Lookup.Shared; } }
        public static Lookup Decoder { get { return Lookup.Shared; } }
        public static Lookup Table { get { return Lookup.Shared; } }
    }

    internal sealed class Strings : StringsShape { }
    internal sealed class StringDecoder : StringDecoderShape { }
    internal sealed class StringResources : StringResourcesShape { }
}

// ---- ProtectedStrings ----------------------------------------------------------------------------------------
namespace StringProtection { internal sealed class ProtectedStrings : ProtectedStringsShape { } }
namespace PlPlacer.Protection { internal sealed class ProtectedStrings : ProtectedStringsShape { } }
namespace ProductDetection { internal sealed class ProtectedStrings : ProtectedStringsShape { } }

// ---- EncryptedStrings ----------------------------------------------------------------------------------------
namespace MelvemexALClassLibrary.Logger { internal sealed class EncryptedStrings : EncryptedStringsShape { } }
namespace Melvemex.MiriNor.Shared.Revit.BL.Platform { internal sealed class EncryptedStrings : EncryptedStringsShape { } }

// ---- StringResources -----------------------------------------------------------------------------------------
namespace BrarivoPlPlacer { internal sealed class StringResources : StringResourcesShape { } }
namespace BrarivoPlPlacer.Resources { internal sealed class StringResources : StringResourcesShape { } }
namespace SharedParameters { internal sealed class StringResources : StringResourcesShape { } }
namespace Melvemex.ExchangeModel.Structure { internal sealed class StringResources : StringResourcesShape { } }

// ---- StringStore ---------------------------------------------------------------------------------------------
namespace LanguageStrings { internal sealed class StringStore : StringStoreShape { } }

// ---- Strings -------------------------------------------------------------------------------------------------
namespace Melvemex.Core.Runtime { internal sealed class Strings : StringsShape { } }
namespace Placer.API.Extensions { internal sealed class Strings : StringsShape { } }

// ---- StringLocalizer -----------------------------------------------------------------------------------------
namespace BrarivoPlPlacer.SharedFunctions
{
    /// <summary>StringLocalizer: GetLocalizedString(int).</summary>
    internal static class StringLocalizer { public static string GetLocalizedString(int id) { return Placeholder.Text(id); } }
}

// ---- ResourceStrings (class) ---------------------------------------------------------------------------------
namespace PlPlacer.FamilyLoading { internal sealed class ResourceStrings : ResourceStringsShape { } }
namespace BrarivoPlPlacer.Networking { internal sealed class ResourceStrings : ResourceStringsShape { } }

// ---- LanguageResources ---------------------------------------------------------------------------------------
namespace BrarivoPlPlacer.Localization
{
    /// <summary>LanguageResources: GetText(int).</summary>
    internal static class LanguageResources { public static string GetText(int id) { return Placeholder.Text(id); } }
}

// ---- TextTable -----------------------------------------------------------------------------------------------
namespace SPExceptionBasics
{
    /// <summary>TextTable: Default.Get(int).</summary>
    internal static class TextTable { public static Lookup Default { get { return Lookup.Shared; } } }
}

// ---- Translations --------------------------------------------------------------------------------------------
namespace Melvemex.Client.SubscriptionSystem.Helpers { internal sealed class Translations : TranslationsShape { } }
namespace Melvemex.Tools.Localization { internal sealed class Translations : TranslationsShape { } }

// ---- StringLibrary (named hidden strings; placeholders built from the key) ------------------------------------
namespace Melvemex.Core.Revit.Api.Functions
{
    internal static class StringLibrary
    {
        public static readonly string DefaultWaterPipeMaterial = Placeholder.Key("StringLibrary.DefaultWaterPipeMaterial");
        public static readonly string ESTABIMATERIALS_NAME = Placeholder.Key("StringLibrary.ESTABIMATERIALS_NAME");
        public static readonly string ESTABIPIPES_MATERIAL = Placeholder.Key("StringLibrary.ESTABIPIPES_MATERIAL");
        public static readonly string ESTABIPIPES_PREFERENCERULENAME = Placeholder.Key("StringLibrary.ESTABIPIPES_PREFERENCERULENAME");
        public static readonly string PIPETYPE_MATERIAL_SEPARATOR = Placeholder.Key("StringLibrary.PIPETYPE_MATERIAL_SEPARATOR");
    }
}

// ---- StringConstants -----------------------------------------------------------------------------------------
namespace Melvemex.MiriNor.Shared.Revit.BL.General
{
    /// <summary>StringConstants: Table.Values[int].</summary>
    internal static class StringConstants
    {
        internal static class Table { public static IndexedLookup Values { get { return IndexedLookup.Shared; } } }
    }
}

// ---- Resources_en (named resource strings of the MiriNor platform layer; their resource file is not in the tree,
//      so each is a placeholder built from its name) ---------------------------------------------------------------
namespace Melvemex.MiriNor.Shared.Revit.BL.Platform.Resources
{
    internal static class Resources_en
    {
        public static readonly string AnalyticsWorkspace = Placeholder.Key("Resources_en.AnalyticsWorkspace");
        public static readonly string COMMENT = Placeholder.Key("Resources_en.COMMENT");
        public static readonly string CloseFontColorTag = Placeholder.Key("Resources_en.CloseFontColorTag");
        public static readonly string ColonedSpace = Placeholder.Key("Resources_en.ColonedSpace");
        public static readonly string ERROR = Placeholder.Key("Resources_en.ERROR");
        public static readonly string FormatFontColor = Placeholder.Key("Resources_en.FormatFontColor");
        public static readonly string Log_End = Placeholder.Key("Resources_en.Log_End");
        public static readonly string Log_Header_Part1 = Placeholder.Key("Resources_en.Log_Header_Part1");
        public static readonly string Log_Header_Part2 = Placeholder.Key("Resources_en.Log_Header_Part2");
        public static readonly string Log_Header_Part3 = Placeholder.Key("Resources_en.Log_Header_Part3");
        public static readonly string Log_Standard_Close = Placeholder.Key("Resources_en.Log_Standard_Close");
        public static readonly string Log_Standard_End = Placeholder.Key("Resources_en.Log_Standard_End");
        public static readonly string Log_Standard_Start = Placeholder.Key("Resources_en.Log_Standard_Start");
        public static readonly string QuestionMark = Placeholder.Key("Resources_en.QuestionMark");
        public static readonly string Seperator = Placeholder.Key("Resources_en.Seperator");
        public static readonly string SessionEnd = Placeholder.Key("Resources_en.SessionEnd");
        public static readonly string SessionStart = Placeholder.Key("Resources_en.SessionStart");
        public static readonly string WARNING = Placeholder.Key("Resources_en.WARNING");
        public static readonly string WindowsNewLine = Placeholder.Key("Resources_en.WindowsNewLine");
    }
}

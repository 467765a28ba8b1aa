using System;
using System.Reflection;

namespace Localization.LanguageSources
{
    /// <summary>Where the texts of a calling module come from (LanguageManager records it per thread before each lookup).</summary>
    internal abstract class TextSource
    {
    }

    /// <summary>Texts from the language file named after the module.</summary>
    internal sealed class FileTextSource : TextSource
    {
        public FileTextSource(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>Texts from the module's own assembly.</summary>
    internal sealed class AssemblyTextSource : TextSource
    {
        public AssemblyTextSource(Assembly assembly)
        {
            Assembly = assembly;
        }

        public Assembly Assembly { get; }
    }

    /// <summary>Marks an assembly whose texts are kept in a language file of its own name.</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class LanguageFileAttribute : Attribute
    {
    }
}

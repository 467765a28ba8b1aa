using System;
using Autodesk.Revit.DB;

namespace ParameterManagement
{
    /// <summary>
    /// The checks SharedParameterRegistry, ParameterReference and SharedParameterFileScope make on
    /// their arguments and state; a failed one throws. NotNull and True are those of
    /// Validation.Guard.
    /// </summary>
    internal static class Threshold
    {
        public static void NotNull(object value, string name)
        {
            Validation.Guard.NotNull(value, name);
        }

        public static void True(bool value)
        {
            Validation.Guard.True(value);
        }

        /// <summary>The text must hold something other than white space.</summary>
        public static void NotBlank(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentException("The value must not be blank.", nameof(value));
            }
        }

        /// <summary>The value must still be unset (null).</summary>
        public static void Null(object value)
        {
            if (value != null)
            {
                throw new InvalidOperationException("The value is already set.");
            }
        }
    }

    /// <summary>
    /// A definition of the add-in's shared-parameter file as SharedParameterRegistry.FindDefinition
    /// returns it; Definition is null when the file has no parameter with the GUID asked for.
    /// </summary>
    public class SharedDefinition : Melvemex.MiriNor.Shared.Revit.BL.PlatformSystem.IExternalDefinitionProxy
    {
        public SharedDefinition(ExternalDefinition definition)
        {
            Definition = definition;
        }

        public ExternalDefinition Definition { get; }

        public ExternalDefinition GetDefinition()
        {
            return Definition;
        }
    }

    /// <summary>The shared parameters the add-in knows, each by its GUID and name.</summary>
    public static class SharedParameterCatalog
    {
        /// <summary>One shared parameter of the catalogue (ParameterReference refers to it).</summary>
        public sealed class Entry
        {
            private readonly Guid guid;

            private readonly string name;

            public Entry(Guid guid, string name)
            {
                this.guid = guid;
                this.name = name;
            }

            public Guid GetGuid()
            {
                return guid;
            }

            public string GetName()
            {
                return name;
            }
        }
    }
}

using System;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitModelTools
{
    public static class DefinitionFileRcExtensions
    {
        /// <summary>
        ///     Finds external definition in specified shared parameters file by GUID
        /// </summary>
        /// <param name="file">Extencion host</param>
        /// <param name="guid">External definition GUID</param>
        /// <returns></returns>
        public static ExternalDefinition FindDefinitionByGuid(this DefinitionFile file, Guid guid)
        {
            // Every definition in every group is cast to ExternalDefinition. SingleOrDefault
            // returns null when no GUID matches and throws when two definitions share the GUID.
            var result = file.Groups
                .Cast<DefinitionGroup>()
                .SelectMany(item => item.Definitions.Cast<ExternalDefinition>())
                .SingleOrDefault(item => item.GUID.Equals(guid));

            return result;
        }

        /// <summary>
        ///     Finds external definition in specified shared parameters file by definition name
        /// </summary>
        /// <param name="file">Extencion host</param>
        /// <param name="name">External definition name</param>
        /// <returns></returns>
        public static ExternalDefinition FindDefinitionByName(this DefinitionFile file, string name)
        {
            // Names are compared ordinally and case-sensitively. More than one definition with
            // this name across groups throws, and no match returns null.
            var result = file.Groups
                .Cast<DefinitionGroup>()
                .SelectMany(item => item.Definitions.Cast<ExternalDefinition>())
                .SingleOrDefault(item => string.Equals(item.Name, name));

            return result;
        }
    }
}

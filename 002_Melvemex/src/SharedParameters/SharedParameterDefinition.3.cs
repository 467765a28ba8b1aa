/*
 * Holds a Revit ExternalDefinition, set once in the constructor and read through the Definition
 * property.
 */
using Autodesk.Revit.DB;

namespace SharedParameters
{
    public class SharedParameterDefinition
    {
        public ExternalDefinition Definition { get; private set; }

        public SharedParameterDefinition(ExternalDefinition externalDefinition)
        {
            this.Definition = externalDefinition;
        }
    }
}

/*
 * Matches End connectors in the piping domain that carry a defined pipe system type, so connectors
 * whose system type is UndefinedSystemType are skipped.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using System.Runtime.CompilerServices;

namespace ConnectorFilters
{
    public class PipeSystemEndConnectorFilter : IConnectorFilter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Matches(Connector a)
        {
            return a.ConnectorType == ConnectorType.End && a.Domain == Domain.DomainPiping && a.PipeSystemType != PipeSystemType.UndefinedSystemType;
        }
    }
}

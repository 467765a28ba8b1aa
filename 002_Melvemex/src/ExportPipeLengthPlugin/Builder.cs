using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Placer.API.Extensions;

namespace ExportPipeLengthPlugin
{
    /// <summary>
    /// Groups pipes and fittings into runs: elements joined end to end whose diameters are the
    /// same fall into one group.
    /// </summary>
    public class Builder
    {
        private static readonly HashSet<ConnectorType> EndConnectors = new HashSet<ConnectorType> { ConnectorType.End };
        private const double DiameterTolerance = 1e-9;

        public List<List<Element>> GroupElementsByConnectors(List<Element> elements)
        {
            var ids = new HashSet<ElementId>(elements.Select(e => e.Id));
            var grouped = new HashSet<ElementId>();
            var groups = new List<List<Element>>();
            foreach (var start in elements)
            {
                if (!grouped.Add(start.Id))
                {
                    continue;
                }
                var group = new List<Element> { start };
                var pending = new Queue<Element>(group);
                while (pending.Count > 0)
                {
                    var element = pending.Dequeue();
                    var diameter = GetDiameter(element);
                    foreach (var neighbour in element.GetConnectedElements(EndConnectors) ?? new List<Element>())
                    {
                        if (ids.Contains(neighbour.Id) && Math.Abs(GetDiameter(neighbour) - diameter) < DiameterTolerance && grouped.Add(neighbour.Id))
                        {
                            group.Add(neighbour);
                            pending.Enqueue(neighbour);
                        }
                    }
                }
                groups.Add(group);
            }
            return groups;
        }

        /// <summary>A fitting's diameter is that of its first end connector, a pipe's its own.</summary>
        private static double GetDiameter(Element element)
        {
            if (element is FamilyInstance)
            {
                return (element.GetConnectors(EndConnectors)?.FirstOrDefault()?.Radius ?? 0) * 2;
            }
            return element.get_Parameter(BuiltInParameter.RBS_PIPE_DIAMETER_PARAM)?.AsDouble() ?? 0;
        }
    }
}

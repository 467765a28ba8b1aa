/*
 * Gathers every pipe fitting and pipe in the document, groups them through the builder by shared
 * connectors and diameter, and writes group-wide and per-element values into Revit parameters.
 * Prepare is the entry point: GetVisibility supplies the ids, the builder forms the groups, and
 * Prepare drops groups by size and blacklist. GroupElement then applies a folder or classification
 * filter to each group, sums its lengths into a shared id, and calls BuildJson for every member.
 * BuildJson computes per-element values first and then sets all parameters inside one
 * TransactionHelper.Wrap call per element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Melvemex.MiriNor.Shared.Common;
using Melvemex.MiriNor.Shared.Revit.BL.General;
using Placer.API.Extensions;

namespace ExportPipeLengthPlugin.Command
{
    public class ExportPipeLengthCommand: Melvemex.MiriNor.Shared.Revit.Command.ACommand
    {
        /// <summary>
        /// Only End connectors are passed to GetConnectors, so a fitting's diameter comes from the
        /// first end connector found.
        /// </summary>
        private static readonly HashSet<ConnectorType> ConnectorTypeList = new HashSet<ConnectorType> { ConnectorType.End };

        private readonly Melvemex.MiriNor.Shared.Revit.DA.RevitDataAdapter _revitDaRevitDataAdapter;
        private readonly Builder _builder;
        private readonly Autodesk.Revit.DB.Document Doc;

        /// <summary>
        /// Rejects null arguments up front, so the other methods use the three fields without
        /// checks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExportPipeLengthCommand(Autodesk.Revit.DB.Document doc, Builder builder, Melvemex.MiriNor.Shared.Revit.DA.RevitDataAdapter revitDaRevitDataAdapter)
        {
            if (doc == null)
            {
                throw new ArgumentNullException(nameof(doc));
            }
            if (builder == null)
            {
                throw new ArgumentNullException(nameof(builder));
            }
            if (revitDaRevitDataAdapter == null)
            {
                throw new ArgumentNullException(nameof(revitDaRevitDataAdapter));
            }
            Doc = doc;
            _builder = builder;
            _revitDaRevitDataAdapter = revitDaRevitDataAdapter;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Prepare(bool filterByFolder, IList<string> onlyUseFolderGuidList)
        {
            var visibility = GetVisibility();

            if (visibility == null)
            {
                throw new ArgumentNullException(nameof(visibility));
            }

            // Ids resolve in GetVisibility's order, fittings first and then pipes, which is the
            // order the builder receives.
            var revitElements = new List<Element>();
            foreach (var elementId in visibility)
            {
                var e = Doc.GetElement(elementId);
                revitElements.Add(e);
            }

            // Elemente mit denselben Anschlüsse und gleichem Diameter gruppieren
            var elementsWithAllGroupedElementsList = _builder.GroupElementsByConnectors(revitElements);

            var elementsFiltered = new List<List<Element>>();

            // Groups of two or more are always kept. A single-element group is kept only when
            // IsInBlacklist returns true for its id, and empty groups are dropped. The two
            // conditions exclude each other, so no group is added twice. For groups of sizes 3, 1
            // and 0, the 3 is kept and the 1 is kept only if blacklisted.
            foreach (var elementsGroupedList in elementsWithAllGroupedElementsList)
            {
                if (elementsGroupedList.Count == 1 && _revitDaRevitDataAdapter.IsInBlacklist(elementsGroupedList[0].Id))
                {
                    elementsFiltered.Add(elementsGroupedList);
                }

                if (elementsGroupedList.Count > 1)
                {
                    elementsFiltered.Add(elementsGroupedList);
                }
            }

            GroupElement(elementsFiltered, filterByFolder, onlyUseFolderGuidList);
        }

        /// <summary>
        /// A family instance's diameter is its connector radius doubled, in the connector's units:
        /// a radius of 0.05 gives 0.1. Other elements read the built-in pipe diameter parameter.
        /// The method returns 0 when there is no connector or parameter, or when the value is not a
        /// double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double GetElementDiameter(Element element)
        {
            double? diameter = null;

            if (element is FamilyInstance)
            {
                // Radius wird mal 2 genommen, da der Durchmesser benötigt wird
                diameter = element.GetConnectors(ConnectorTypeList).FirstOrDefault()?.Radius * 2;
            }
            else
            {
                diameter = element.get_Parameter(BuiltInParameter.RBS_PIPE_DIAMETER_PARAM)?.GetValueGeneric() as double?;
            }


            return diameter ?? 0;
        }

        /// <summary>
        /// Despite the name, both collectors are built on the whole document without a view id, so
        /// elements outside the active view are included too. Only FamilyInstance fittings and
        /// MEPCurve pipes are kept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<ElementId> GetVisibility()
        {
            var filteredElements = new List<ElementId>();

            var familyPartFilter = new ElementCategoryFilter(BuiltInCategory.OST_PipeFitting);
            var familyPartsInView = new FilteredElementCollector(Doc).WherePasses(familyPartFilter);

            var pipeFilter = new ElementCategoryFilter(BuiltInCategory.OST_PipeCurves);
            var pipeInView = new FilteredElementCollector(Doc).WherePasses(pipeFilter);

            foreach (var familyPart in familyPartsInView)
            {
                if (!(familyPart is FamilyInstance))
                {
                    continue;
                }
                filteredElements.Add(familyPart.Id);
            }

            foreach (var pipe in pipeInView)
            {
                if (!(pipe is MEPCurve))
                {
                    continue;
                }
                filteredElements.Add(pipe.Id);
            }

            return filteredElements;
        }

        /// <summary>
        /// Fittings read the shared total-length parameter and curves read the built-in curve
        /// length. A missing value counts as 0, which keeps the group sum in GroupElement from
        /// failing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double GetElementLength(Element element)
        {
            double? length;
            if (element is FamilyInstance)
            {
                length = element.get_Parameter(Shared.Revit.Common.ParameterTemplate.TotalLength)?.GetValueGeneric() as double?;
            }
            else
            {
                length = element.get_Parameter(BuiltInParameter.CURVE_ELEM_LENGTH)?.GetValueGeneric() as double?;
            }

            return length ?? 0;
        }

        /// <summary>
        /// Fittings take the family name from their symbol and pipes from their pipe type. Any
        /// other element gives an empty string, which then has to pass the filter in GroupElement.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetElementFamilyOrTypeNameString(Element element)
        {
            switch (element)
            {
                case FamilyInstance familyInstance:
                    return familyInstance.Symbol.get_Parameter(BuiltInParameter.PART_FAMILY_NAME_PARAM).AsString();
                case Pipe pipe:
                    return pipe.PipeType.get_Parameter(BuiltInParameter.PART_FAMILY_NAME_PARAM).AsString();
                default:
                    return string.Empty;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GroupElement(List<List<Element>> elementsFiltered, bool filterByFolder, IList<string> onlyUseFolderGuidList)
        {
            foreach (var groupedElements in elementsFiltered)
            {
                if (groupedElements.Count == 0)
                {
                    continue;
                }

                // The representative is the first family instance in the group, or the first
                // element when there is none. Its product information, name and article parameters
                // stand for the whole group.
                var elementToInfo = groupedElements.FirstOrDefault(x => (x as FamilyInstance) != null) ?? groupedElements.First();
                var elementInformation = _revitDaRevitDataAdapter.EXPGetProduktInformationDTO(elementToInfo);
                var familyOrTypeName = GetElementFamilyOrTypeNameString(elementToInfo);

                // In folder mode the name must appear in onlyUseFolderGuidList, ignoring case.
                // Otherwise it must equal SystemClassificationInfo, ignoring case, unless the
                // product is generic, in which case it passes anyway.
                if (filterByFolder)
                {
                    if (!onlyUseFolderGuidList.Contains(familyOrTypeName, StringComparer.InvariantCultureIgnoreCase))
                    {
                        continue;
                    }
                }
                else if (!familyOrTypeName.Equals(elementInformation.SystemClassificationInfo, StringComparison.InvariantCultureIgnoreCase) && !elementInformation.IsGeneric)
                {
                    continue;
                }

                // Diese Eigenschaften betreffen die gesamte Gruppierung und sind daher für alle Elemente gleich.
                var gtin = elementToInfo.get_Parameter(Shared.Revit.Common.ParameterTemplate.Gtin).AsString();
                var artNo = elementToInfo.get_Parameter(Shared.Revit.Common.ParameterTemplate.ArticleNr).AsString();
                var artTypeDescription = elementToInfo.get_Parameter(Shared.Revit.Common.ParameterTemplate.ArticleDescription).AsString();

                // Symbol is null when the representative is a pipe, so productLine stays null and
                // BuildJson writes null.
                var ps = (elementToInfo as FamilyInstance)?.Symbol;
                var productLine = ps?.get_Parameter(Shared.Revit.Common.ParameterTemplate.ProductType).AsString();
                // The total is the group's summed length in Revit's internal units. It is
                // converted to millimetres and rounded to the nearest integer, with Math.Round's
                // default rounding sending exact halves to the even number. If the conversion
                // yields 1371.6, the id starts with "L1372+".
                var totalLength = groupedElements.Sum(x => GetElementLength(x));

                var roundedPipeNumber = (int)Math.Round(UnitConverter.ToMillimeters(totalLength));
                // A fresh Guid per group keeps ids distinct when two groups round to the same
                // length. Every element in one group receives the same id.
                var pipeId = $"L{roundedPipeNumber}+{Guid.NewGuid()}";

                groupedElements.ForEach(element => BuildJson(element, pipeId, gtin, artNo, artTypeDescription, productLine, totalLength));
            }
        }

        /// <summary>
        /// Diameter, the element's own length and the system type name are read before the
        /// transaction. Because all writes happen inside Wrap, each setter is given
        /// NewTransaction.No. Each setter call is null-conditional, so a parameter missing from the
        /// element is skipped silently.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildJson(Element element, string pipeId, string gtin, string artNo, string artTypeDescription, string
            productLine, double totalLength)
        {
            var elementType = Doc.GetElement(element.GetTypeId());

            var diameter = GetElementDiameter(element);
            var pipeLength = GetElementLength(element);

            // The system type element is looked up through the element id stored in the piping
            // system parameter. Its name becomes null when the lookup yields nothing.
            var elementSystemType = Doc.GetElement(element.get_Parameter(BuiltInParameter.RBS_PIPING_SYSTEM_TYPE_PARAM)?.AsElementId());
            var systemTypeValue = elementSystemType?.Name;

            TransactionHelper.Wrap(Doc, "PipeBrarivoId", () =>
            {
                // This flag is set on the element type, not the instance, so it affects every
                // element of that type.
                var pipeParams = elementType.get_Parameter(Shared.Revit.Common.ParameterTemplate.PipeId);
                pipeParams?.SetValueGeneric(true, NewTransaction.No);

                var pipeBrarivoIdParam = element.get_Parameter(Shared.Revit.Common.ParameterTemplate.Jsonstring);
                pipeBrarivoIdParam?.SetValueGeneric(pipeId, NewTransaction.No);

                var pipeArtTypeParam = element.get_Parameter(Shared.Revit.Common.ParameterTemplate.ArticleType);
                pipeArtTypeParam?.SetValueGeneric(artTypeDescription, NewTransaction.No);

                var pipeDiameterParam = element.get_Parameter(Shared.Revit.Common.ParameterTemplate.PipeDiameter);
                pipeDiameterParam?.SetValueGeneric(diameter, NewTransaction.No);

                var pipeSystemTypeParam = element.get_Parameter(Shared.Revit.Common.ParameterTemplate.PipeSystem);
                pipeSystemTypeParam?.SetValueGeneric(systemTypeValue, NewTransaction.No);

                // Each element stores both the group total and, below, its own length. The group
                // total is the same sum that encodes the id.
                var totalLengthParam = element.get_Parameter(Shared.Revit.Common.ParameterTemplate.AdditionalProductLenght);
                totalLengthParam?.SetValueGeneric(totalLength, NewTransaction.No);

                var lengthParam = element.get_Parameter(Shared.Revit.Common.ParameterTemplate.ProductLenght);
                lengthParam?.SetValueGeneric(pipeLength, NewTransaction.No);

                // GTIN, article number and product type came from the representative, which is a
                // family instance whenever the group contains one. These values are therefore
                // copied only onto the other elements, such as pipes.
                if (!(element is FamilyInstance))
                {
                    var gtinParam = element.get_Parameter(Shared.Revit.Common.ParameterTemplate.Gtin);
                    gtinParam?.SetValueGeneric(gtin, NewTransaction.No);

                    var artNoParam = element.get_Parameter(Shared.Revit.Common.ParameterTemplate.ArticleNr);
                    artNoParam?.SetValueGeneric(artNo, NewTransaction.No);

                    var productLineParam = element.get_Parameter(Shared.Revit.Common.ParameterTemplate.ProductType);
                    productLineParam?.SetValueGeneric(productLine, NewTransaction.No);
                }
            });
        }
    }
}

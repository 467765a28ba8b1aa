/*
 * Builds and removes Revit pipe types from a collection of flow-path DTOs. CreatePipeType checks
 * its inputs, reads the material from the first DTO and runs CreatePipeTypeInternal inside
 * DaltavoTransactionWrapper. That path finds a template pipe type, then gets or creates a schedule
 * type, a material and a pipe segment whose sizes come from every DTO. It then duplicates the
 * template and points its segment routing at that segment. The schedule type carries the new pipe
 * type's name, which is how DeletePipeType later finds it, its segments and the pipe type.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Melvemex.Core.BL.Platform;
using Melvemex.Shared.General.Exceptions;
using Melvemex.Shared.General.TransferLayer;
using Melvemex.MiriNor.Shared.Revit.BL.Platform;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melvemex.Core.Revit.Api.Functions
{
	public class Functions
	{
		public PipeType CreatePipeType(Document inDocument, string inStrTemplatePipeTypeName, string inStrNewPipeTypeName, DTOCollection inDTOFlowPaths, Func<GenericDTO, double> inFunctionGetDiameter)
		{
			#region Parameter Guarantees

			P.DictionaryPropertyGuarantee(inDocument, nameof(inDocument));

			P.StringGuarantee(inStrTemplatePipeTypeName);
			P.StringGuarantee(inStrNewPipeTypeName);
			P.DictionaryPropertyGuarantee(inDTOFlowPaths, nameof(inDTOFlowPaths));

			// Element 0 is read right after this and again for roughness in
			// GetOrCreatePipeSegment, so the collection needs at least one entry.
			P.SmallerGuarantee(0, inDTOFlowPaths.Count);

			#endregion Parameter Guarantees

			PipeType pipeTypeResult = null;

			GenericDTO genericFlowPathTempalte = (GenericDTO)(object)inDTOFlowPaths[0];
			P.DictionaryPropertyGuarantee(genericFlowPathTempalte, nameof(genericFlowPathTempalte));

			// Only the first flow path supplies the material, so every size of the new segment
			// shares it.
			string strMaterial = (string)genericFlowPathTempalte.get_Values(nameof(strMaterial));

			// pipeTypeResult is a captured variable assigned inside the lambda, so the value
			// returned below is whatever the wrapped call set, or null if it never ran.
			DaltavoTransactionWrapper.Wrap<PipeType>(inDocument, nameof(pipeTypeResult), () =>
				pipeTypeResult = this.CreatePipeTypeInternal(inDocument, inStrTemplatePipeTypeName, inStrNewPipeTypeName, strMaterial, inDTOFlowPaths, inFunctionGetDiameter));

			return pipeTypeResult;
		}

		public void DeletePipeType(Document inDocument, string inStrPipeScheduleTypeName)
		{
			#region Parameter Guarantees

			P.DictionaryPropertyGuarantee(inDocument, nameof(inDocument));
			P.StringGuarantee(inStrPipeScheduleTypeName);

			#endregion Parameter Guarantees

			// The schedule type is looked up under the pipe type's name, matching how
			// CreatePipeType names the schedule type it creates.
			PipeScheduleType pipeScheduleType = (PipeScheduleType)inDocument.UniversalGetElementType(typeof(PipeScheduleType), inStrPipeScheduleTypeName);

			if (pipeScheduleType != null)
			{
				List<ElementId> pipeSegments = new FilteredElementCollector(inDocument)
					.OfClass(typeof(PipeSegment))
					.Cast<PipeSegment>()
					.Where(p => p.ScheduleTypeId == pipeScheduleType.Id)
					.Select(p => p.Id)
					.ToList();
				// Segments that use the schedule type are deleted before the schedule type itself,
				// both in one wrapped transaction.
				DaltavoTransactionWrapper.Wrap(inDocument, nameof(pipeSegments), () =>
				{
					if (pipeSegments.Count > 0)
					{
						inDocument.Delete(pipeSegments);
					}
					inDocument.Delete(pipeScheduleType.Id);
				});
			}

			// The pipe type is removed even when no schedule type of that name was found.
			inDocument.UniversalDeleteElementType(typeof(PipeType), inStrPipeScheduleTypeName);
		}

		/// <summary>
		/// Prefers a material-specific template named template + PIPETYPE_MATERIAL_SEPARATOR +
		/// material, and falls back to the plain template name when the material is empty or that
		/// variant does not exist.
		/// </summary>
		private PipeType GetTemplatePipeType(Document inDocument, string inStrTemplatePipeTypeName, string inStrMaterialName)
		{
			PipeType result = null;

			if (!string.IsNullOrEmpty(inStrMaterialName))
			{
				string strTemplateWithMaterialName = inStrTemplatePipeTypeName + StringLibrary.PIPETYPE_MATERIAL_SEPARATOR + inStrMaterialName;
				result = (PipeType)inDocument.UniversalGetElementType(typeof(PipeType), strTemplateWithMaterialName);
			}

			if (result == null)
			{
				result = (PipeType)inDocument.UniversalGetElementType(typeof(PipeType), inStrTemplatePipeTypeName);
			}

			return result;
		}

		private PipeType CreatePipeTypeInternal(Document inDocument, string inStrTemplatePipeTypeName, string inStrNewPipeTypeName, string inStrMaterialName, DTOCollection inDTOFlowPaths, Func<GenericDTO, double> inFunctionGetDiameter)
		{
			PipeType pipeTypeTemplate = GetTemplatePipeType(inDocument, inStrTemplatePipeTypeName, inStrMaterialName);
			if (pipeTypeTemplate == null)
			{
				// Without any template there is nothing to duplicate, so creation stops here with
				// the new and template names.
				throw new EDaltavoException(1381368398, inStrNewPipeTypeName, inStrTemplatePipeTypeName);
			}

			// The segment's schedule type is named after the new pipe type, not the template.
			PipeSegment pipeSegment = GetOrCreatePipeSegment(inDocument, inStrNewPipeTypeName, inStrMaterialName, inDTOFlowPaths, inFunctionGetDiameter);

			P.DictionaryPropertyGuarantee(pipeSegment, nameof(pipeSegment));

			PipeType pipeTypeResult = null;

			// Any failure while duplicating is rethrown as EDaltavoException carrying the template
			// and new names; the original exception is not kept.
			try
			{
				pipeTypeResult = DuplicatePipeType(inDocument, inStrNewPipeTypeName, pipeTypeTemplate, pipeSegment);
			}
			catch (Exception)
			{
				throw new EDaltavoException(1381368401, ((Element)pipeTypeTemplate).Name, inStrNewPipeTypeName);
			}

			return pipeTypeResult;
		}

		/// <summary>
		/// When no schedule type has this name, the first schedule type in the document is
		/// duplicated under it; the guarantee below rejects a document that has none.
		/// </summary>
		private PipeScheduleType GetOrCreatePipeScheduleType(Document inDocument, string inStrPipeScheduleTypeName)
		{
			PipeScheduleType result = (PipeScheduleType)inDocument.UniversalGetElementType(typeof(PipeScheduleType), inStrPipeScheduleTypeName);
			if (result == null)
			{
				FilteredElementCollector filteredElementCollector = new FilteredElementCollector(inDocument);
				filteredElementCollector.OfClass(typeof(PipeScheduleType));

				PipeScheduleType pipeScheduleTypeAny =
					filteredElementCollector
					.Cast<PipeScheduleType>()
					.Select(p => p)
					.FirstOrDefault();

				P.DictionaryPropertyGuarantee(pipeScheduleTypeAny, nameof(pipeScheduleTypeAny));
				result = (PipeScheduleType)pipeScheduleTypeAny.Duplicate(inStrPipeScheduleTypeName);
			}
			return result;
		}

		/// <summary>
		/// Tries, in order: the prefixed material, a copy of the default water material under the
		/// prefixed name, a copy of ESTABIPIPES_MATERIAL, a newly created material, then throws.
		/// With an empty template name materialDuplicateName is the default name, so step two
		/// returns the default material itself without copying.
		/// </summary>
		private Material GetOrCreateMaterial(Document inDocument, string inStrMaterialTemplateName)
		{
			Material resultMaterial = null;
			string materialDuplicateName;

			if (!string.IsNullOrEmpty(inStrMaterialTemplateName))
			{
				materialDuplicateName = StringLibrary.ESTABIMATERIALS_NAME + inStrMaterialTemplateName;
				resultMaterial = (Material)inDocument.UniversalGetElementType(typeof(Material), materialDuplicateName);
			}
			else
			{
				materialDuplicateName = StringLibrary.DefaultWaterPipeMaterial;
			}

			if (resultMaterial == null)
			{
				resultMaterial = (Material)inDocument.UniversalGetElementType(typeof(Material), StringLibrary.DefaultWaterPipeMaterial);
				if (resultMaterial != null && !string.IsNullOrEmpty(inStrMaterialTemplateName))
				{
					resultMaterial = resultMaterial.Duplicate(StringLibrary.ESTABIMATERIALS_NAME + inStrMaterialTemplateName);
				}
			}

			if (resultMaterial == null)
			{
				resultMaterial = (Material)inDocument.UniversalGetElementType(typeof(Material), StringLibrary.ESTABIPIPES_MATERIAL);
				if (resultMaterial != null)
				{
					resultMaterial = resultMaterial.Duplicate(materialDuplicateName);
				}
			}

			if (resultMaterial == null)
			{
				try
				{
					// A failing Material.Create, for example on a name already in use, is
					// swallowed so the null check below raises the domain exception instead.
					ElementId materialId = Material.Create(inDocument, materialDuplicateName);
					resultMaterial = (Material)inDocument.GetElement(materialId);
				}
				catch
				{
					;
				}
			}

			if (resultMaterial == null)
			{
				throw new EDaltavoException(1381368397, StringLibrary.ESTABIMATERIALS_NAME + inStrMaterialTemplateName, StringLibrary.DefaultWaterPipeMaterial);
			}

			return resultMaterial;
		}

		private PipeSegment GetOrCreatePipeSegment(Document inDocument, string inStrPipeScheduleTypeName, string inStrMaterialTemplateName, DTOCollection inDTOFlowPaths, Func<GenericDTO, double> inFunctionGetDiameter)
		{
			PipeScheduleType pipeScheduleType = this.GetOrCreatePipeScheduleType(inDocument, inStrPipeScheduleTypeName);
			P.DictionaryPropertyGuarantee(pipeScheduleType, nameof(pipeScheduleType));

			Material materialTemplate = this.GetOrCreateMaterial(inDocument, inStrMaterialTemplateName);

			P.DictionaryPropertyGuarantee(materialTemplate, nameof(materialTemplate));

			List<MEPSize> lstMEPSize = CreateMEPSizes(inDocument, inDTOFlowPaths, inFunctionGetDiameter);

			P.DictionaryPropertyGuarantee(lstMEPSize, nameof(lstMEPSize));

			FilteredElementCollector filteredElementCollector = new FilteredElementCollector(inDocument);
			filteredElementCollector.OfClass(typeof(PipeSegment));

			// An existing segment with the same schedule type and material is reused as is, so the
			// sizes and roughness from the DTOs are not applied to it.
			PipeSegment resultPipeSegment = filteredElementCollector
				.Cast<PipeSegment>()
				.Where(p => p.ScheduleTypeId == pipeScheduleType.Id && p.MaterialId == materialTemplate.Id)
				.FirstOrDefault();

			if (resultPipeSegment == null)
			{
				resultPipeSegment = PipeSegment.Create(inDocument, materialTemplate.Id, pipeScheduleType.Id, lstMEPSize);
				try
				{
					// Roughness comes from the first flow path in millimetres; any read or
					// conversion failure leaves the value PipeSegment.Create gave the segment.
					GenericDTO start = (GenericDTO)(object)inDTOFlowPaths[0];
					P.DictionaryPropertyGuarantee(start, nameof(start));

					double roughnessInMM = Convert.ToDouble(start.get_Values(nameof(roughnessInMM)));
					resultPipeSegment.Roughness = roughnessInMM.MMToFeet();
				}
				catch (Exception)
				{
				}
			}

			return resultPipeSegment;
		}

		/// <summary>
		/// Produces one MEPSize per flow path, in collection order.
		/// </summary>
		private List<MEPSize> CreateMEPSizes(Document inDocument, DTOCollection inDTOFlowPaths, Func<GenericDTO, double> inFunctionGetDiameter)
		{
			List<MEPSize> result = new List<MEPSize>();

			for (int count = inDTOFlowPaths.Count, iterator = 0; iterator < count; iterator++)
			{
				GenericDTO currentPipe = (GenericDTO)(object)inDTOFlowPaths[iterator];
				double thickness = Convert.ToDouble(currentPipe.get_Values(nameof(thickness)));
				// Follows the first reference in the pipe's inner collection, then that DTO's own
				// inner soft reference; a missing entry or a differently shaped value throws here.
				GenericDTO inner = (GenericDTO)((SoftDTOReference)((GenericDTO)((SoftDTOReference)((DTOReferenceCollection)currentPipe.get_Values(nameof(inner)))[0]).DTOInstance).get_Values(nameof(inner))).DTOInstance;
				double innerDiameterInMM = Convert.ToDouble(inner.get_Values(nameof(innerDiameterInMM)));
				// Example: innerDiameterInMM 100 and thickness 5 give 100 - 2*5 = 90 mm before
				// MMToFeet.
				double innerDiameterInMMSubThickness = (innerDiameterInMM - (2 * thickness)).MMToFeet();
				innerDiameterInMM = innerDiameterInMM.MMToFeet();
				double outerDiameter = inFunctionGetDiameter(inner).MMToFeet();

				// By the Revit MEPSize constructor order, the delegate value is the nominal
				// diameter, the thickness-reduced value the inner diameter and innerDiameterInMM
				// the outer diameter; both flags mark the size for size lists and sizing.
				MEPSize currentSize = new MEPSize(outerDiameter, innerDiameterInMMSubThickness, innerDiameterInMM, true, true);

				result.Add(currentSize);
			}
			return result;
		}

		private PipeType DuplicatePipeType(Document inDocument, string inStrNewFlowName, PipeType inPipeTypeTemplate, PipeSegment inPipeSegment)
		{
			PipeType resultPipeType = (PipeType)inPipeTypeTemplate.Duplicate(inStrNewFlowName);
			P.DictionaryPropertyGuarantee(resultPipeType, nameof(resultPipeType));

			RoutingPreferenceManager routingPreferenceManager = ((MEPCurveType)resultPipeType).RoutingPreferenceManager;

			// The rule count is read once and index 0 is removed that many times, since each
			// removal shifts the remaining rules down.
			for (int rulesCount = routingPreferenceManager.GetNumberOfRules(RoutingPreferenceRuleGroupType.Segments); rulesCount > 0; rulesCount--)
			{
				routingPreferenceManager.RemoveRule(RoutingPreferenceRuleGroupType.Segments, 0);
			}

			// After the clear, this single rule leaves the new pipe type routing only through the
			// given segment.
			RoutingPreferenceRule routingPreferenceRule = new RoutingPreferenceRule(inPipeSegment.Id, inStrNewFlowName + StringLibrary.ESTABIPIPES_PREFERENCERULENAME);
			routingPreferenceManager.AddRule(RoutingPreferenceRuleGroupType.Segments, routingPreferenceRule);

			return resultPipeType;
		}

		/// <summary>
		/// Returns a new list holding only the Material elements, in their original order.
		/// </summary>
		public List<Element> FilterMaterials(List<Element> inElements)
		{
			return inElements.Where(item => item is Material).ToList();
		}
	}
}

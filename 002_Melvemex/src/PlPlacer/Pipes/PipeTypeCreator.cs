/*
 * Creates and removes Revit pipe types built from a list of circular flow paths; the class holds
 * no fields. The public CreatePipeType checks its arguments and takes material and color from the
 * first flow path. Inside one transaction it finds a template pipe type, gets or creates a pipe
 * schedule type and segment named after the new type, then duplicates the template and routes it
 * through that segment. DeletePipeType uses the same name to remove the matching segments,
 * schedule type and pipe type.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Melvemex.Core.BL.Platform;
using RevitTransactions;
using Melvemex.PlPlacer.TransferLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace PlPlacer.Pipes
{
	public class PipeTypeCreator
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeletePipeType(Document document, string strPipeScheduleTypeName)
		{
			if (document == null)
			{
				throw new ArgumentNullException(StringTable.Get(11056));
			}
			if (string.IsNullOrWhiteSpace(strPipeScheduleTypeName))
			{
				throw new ArgumentNullException(StringTable.Get(12154));
			}
			// The schedule type carries the pipe type's own name, because creation names it after
			// the new pipe type.
			PipeScheduleType pipeScheduleType = (PipeScheduleType)P.UniversalGetElementType(document, typeof(PipeScheduleType), strPipeScheduleTypeName);
			if (pipeScheduleType != null)
			{
				// Segment ids are gathered before the transaction opens; the segments must go
				// before the schedule type they reference.
				List<ElementId> pipeSegments = (from p in new FilteredElementCollector(document).OfClass(typeof(PipeSegment)).Cast<PipeSegment>()
					where p.ScheduleTypeId == pipeScheduleType.Id
					select p.Id).ToList();
				TransactionWrapper.Wrap(document, StringTable.Get(12188), delegate
				{
					if (pipeSegments.Count > 0)
					{
						document.Delete(pipeSegments);
					}
					document.Delete(pipeScheduleType.Id);
				});
			}
			// This runs even when no schedule type was found, so a pipe type whose schedule type
			// is already gone can still be removed. It runs outside the transaction above.
			P.UniversalDeleteElementType(document, typeof(PipeType), strPipeScheduleTypeName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PipeType CreatePipeType(Document document, string strTemplatePipeTypeName, string strNewPipeTypeName, IList<DTOCircularFlowpath> flowPaths, Func<DTOCircularFlowpath, double> functionGetDiameter)
		{
			if (document == null)
			{
				throw new ArgumentNullException(StringTable.Get(11056));
			}
			if (string.IsNullOrWhiteSpace(strTemplatePipeTypeName))
			{
				throw new ArgumentNullException(StringTable.Get(12220));
			}
			if (string.IsNullOrWhiteSpace(strNewPipeTypeName))
			{
				throw new ArgumentNullException(StringTable.Get(12270));
			}
			// A null list fails here with a NullReferenceException rather than the
			// ArgumentNullException.
			if (flowPaths.Count == 0)
			{
				throw new ArgumentNullException(StringTable.Get(12310));
			}
			PipeType result = null;
			DTOFlowpath firstFlowPath = flowPaths[0];
			if (firstFlowPath == null)
			{
				throw new ArgumentNullException(StringTable.Get(11546));
			}
			// Material and color come only from the first flow path and apply to the whole new
			// type. Every other path contributes only its size.
			string strMaterial = firstFlowPath.Material;
			string strColor = firstFlowPath.Color;
			// The lambda writes result from inside the transaction. It stays null when no schedule
			// type or segment could be produced.
			TransactionWrapper.Wrap(document, StringTable.Get(12332), () => result = CreatePipeType(document, strTemplatePipeTypeName, strNewPipeTypeName, strMaterial, strColor, flowPaths, functionGetDiameter));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<Element> GetMaterials(List<Element> elements)
		{
			// Keeps only Material instances, in input order. An empty input gives an empty list.
			return (from p in elements
				where p is Material
				select p).ToList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private PipeType CreatePipeType(Document document, string strTemplatePipeTypeName, string strNewPipeTypeName, string strMaterial, string strColor, IList<DTOCircularFlowpath> flowPaths, Func<DTOCircularFlowpath, double> functionGetDiameter)
		{
			PipeType templatePipeType = FindTemplatePipeType(document, strTemplatePipeTypeName, strMaterial);
			if (templatePipeType == null)
			{
				throw new PlacementErrors.PlacementErrorException(1347420187, HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.GetText(1347420187, strNewPipeTypeName, strTemplatePipeTypeName));
			}
			PipeSegment pipeSegment = GetOrCreatePipeSegment(document, strNewPipeTypeName, strMaterial, flowPaths, functionGetDiameter, strColor);
			if (pipeSegment == null)
			{
				return null;
			}
			// All three steps modify the document, so this overload must run inside a transaction,
			// as the public overload provides.
			return CreatePipeType(strNewPipeTypeName, templatePipeType, pipeSegment);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private PipeType CreatePipeType(string strNewPipeTypeName, PipeType templatePipeType, PipeSegment pipeSegment)
		{
			PipeType pipeType = (PipeType)templatePipeType.Duplicate(strNewPipeTypeName);
			if (pipeType == null)
			{
				throw new PlacementErrors.PlacementErrorException(1347420189, HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.GetText(1347420189, templatePipeType.Name, strNewPipeTypeName));
			}
			RoutingPreferenceManager routingPreferenceManager = pipeType.RoutingPreferenceManager;
			// Index 0 is removed count times, so each removal shifts the next rule into first
			// place until none remain. The duplicate then routes through the new segment alone.
			for (int ruleCount = routingPreferenceManager.GetNumberOfRules(RoutingPreferenceRuleGroupType.Segments); ruleCount > 0; ruleCount--)
			{
				routingPreferenceManager.RemoveRule(RoutingPreferenceRuleGroupType.Segments, 0);
			}
			RoutingPreferenceRule rule = new RoutingPreferenceRule(pipeSegment.Id, strNewPipeTypeName + StringTable.Get(12370));
			routingPreferenceManager.AddRule(RoutingPreferenceRuleGroupType.Segments, rule);
			return pipeType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<MEPSize> CreateSizes(IList<DTOCircularFlowpath> flowPaths, Func<DTOCircularFlowpath, double> functionGetDiameter)
		{
			List<MEPSize> list = new List<MEPSize>();
			int count = flowPaths.Count;
			for (int i = 0; i < count; i++)
			{
				DTOCircularFlowpath flowPath = flowPaths[i];
				double wallThickness = flowPath.WallThickness;
				DTOCircularFlowpath sizedFlowPath = flowPath;
				double outerDiameter = sizedFlowPath.Diameter1;
				// Inner diameter is outer minus both walls, taken in millimetres before MMToFeet.
				// For example, Diameter1 110 and WallThickness 5 give 100 for the inner value and
				// 110 for the outer.
				double innerDiameter = Melvemex.MiriNor.Shared.Revit.BL.Platform.Math.MMToFeet(outerDiameter - 2.0 * wallThickness);
				outerDiameter = Melvemex.MiriNor.Shared.Revit.BL.Platform.Math.MMToFeet(outerDiameter);
				// The nominal size comes from the caller's function rather than from Diameter1, so
				// it can differ from the outer diameter. Both bool arguments mark the size for use
				// in size lists and in sizing.
				double usedDiameter = Melvemex.MiriNor.Shared.Revit.BL.Platform.Math.MMToFeet(functionGetDiameter(sizedFlowPath));
				list.Add(new MEPSize(usedDiameter, innerDiameter, outerDiameter, true, true));
			}
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private PipeScheduleType GetOrCreatePipeScheduleType(Document document, string strPipeScheduleTypeName)
		{
			PipeScheduleType pipeScheduleType = (PipeScheduleType)P.UniversalGetElementType(document, typeof(PipeScheduleType), strPipeScheduleTypeName);
			if (pipeScheduleType == null)
			{
				// When no type of that name exists, the first schedule type in the document is
				// duplicated under the name. A document with none yields null.
				PipeScheduleType firstPipeScheduleType = (from p in new FilteredElementCollector(document).OfClass(typeof(PipeScheduleType)).Cast<PipeScheduleType>()
					select p).FirstOrDefault();
				if (firstPipeScheduleType == null)
				{
					return null;
				}
				pipeScheduleType = (PipeScheduleType)firstPipeScheduleType.Duplicate(strPipeScheduleTypeName);
			}
			return pipeScheduleType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private PipeSegment GetOrCreatePipeSegment(Document document, string strPipeScheduleTypeName, string strMaterial, IList<DTOCircularFlowpath> flowPaths, Func<DTOCircularFlowpath, double> functionGetDiameter, string strColor)
		{
			PipeScheduleType pipeScheduleType = GetOrCreatePipeScheduleType(document, strPipeScheduleTypeName);
			if (pipeScheduleType == null)
			{
				return null;
			}
			RevitServices.MaterialManager materialManager = new RevitServices.MaterialManager();
			Material material = materialManager.GetOrCreateMaterial(document, strMaterial, strColor);
			List<MEPSize> list = CreateSizes(flowPaths, functionGetDiameter);
			if (list == null)
			{
				return null;
			}
			// An existing segment with the same schedule type and material is reused as it stands;
			// the sizes built above apply only to a newly created segment.
			PipeSegment pipeSegment = (from p in new FilteredElementCollector(document).OfClass(typeof(PipeSegment)).Cast<PipeSegment>()
				where p.ScheduleTypeId == pipeScheduleType.Id && p.MaterialId == material.Id
				select p).FirstOrDefault();
			if (pipeSegment == null)
			{
				pipeSegment = PipeSegment.Create(document, material.Id, pipeScheduleType.Id, list);
				try
				{
					// Roughness comes from the first flow path only. If setting it throws, the
					// error is logged and the segment is still returned.
					double wallRoughness = flowPaths[0].WallRoughness;
					pipeSegment.Roughness = Melvemex.MiriNor.Shared.Revit.BL.Platform.Math.MMToFeet(wallRoughness);
				}
				catch (Exception ePlacerLog)
				{
					Melvemex.LogManager.Error(StringTable.Get(4526), ePlacerLog);
				}
			}
			return pipeSegment;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private PipeType FindTemplatePipeType(Document document, string strTemplatePipeTypeName, string strMaterial)
		{
			PipeType pipeType = null;
			// Lookup order: the template name combined with the material, then the plain template
			// name, then any pipe type in the document. Null results only when no pipe type
			// exists.
			if (!string.IsNullOrEmpty(strMaterial))
			{
				string strPipeTypeName = strTemplatePipeTypeName + StringTable.Get(11712) + strMaterial;
				pipeType = (PipeType)P.UniversalGetElementType(document, typeof(PipeType), strPipeTypeName);
			}
			if (pipeType == null)
			{
				pipeType = (PipeType)P.UniversalGetElementType(document, typeof(PipeType), strTemplatePipeTypeName);
			}
			if (pipeType == null)
			{
				pipeType = new FilteredElementCollector(document).OfClass(typeof(PipeType)).FirstElement() as PipeType;
			}
			return pipeType;
		}
	}
}

using System.Collections.Generic;
using System;


using System.Linq;
using System.Runtime.CompilerServices;
using Melvemex.PlPlacer.TransferLayer;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
namespace RevitServices
{
	/// <summary>
	/// Replaces reducer fittings with short pipe runs at two diameters. It uses a temporary pipe
	/// type whose only transition rule allows this fitting family between those sizes.
	/// </summary>
	public class TransitionReplacer : ITransitionReplacer
	{
		private readonly Document document;

		private readonly IPipeTypeFactory revitEngine;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TransitionReplacer(Document document, IPipeTypeFactory revitEngine)
		{

			// Both dependencies are required; passing null for either fails at construction rather
			// than on first use.
			if (document == null)
			{
				throw new ArgumentNullException("传输器");
			}
			if (revitEngine == null)
			{
				throw new ArgumentNullException("revitEngine");
			}
			this.document = document;
			this.revitEngine = revitEngine;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDictionary<int, ElementId> ReplaceTransitions(List<ElementId> transitionIds, double diameter1, double diameter2)
		{
			if (transitionIds == null)
			{
				throw new ArgumentNullException("transitorIds");
			}
			List<Element> transitions = new List<Element>(transitionIds.Count);
			IDictionary<int, ElementId> dictionary = new Dictionary<int, ElementId>(transitionIds.Count);
			foreach (ElementId elementId in transitionIds)
			{
				Element element = this.document.GetElement(elementId);
				string familyName = element is FamilyInstance ? ElementLookups.GetFamilyName(element as FamilyInstance) : null;
				if (familyName != null && (familyName.Equals("源蘑菇") || familyName.Equals("立管")))
				{
					transitions.Add(element);
					dictionary.Add(new KeyValuePair<int, ElementId>(elementId.IntegerValue, element.Id));
				}
			}

			// With nothing to replace, no pipe type is created and the empty map is returned.
			if (transitions.Any() == false)
			{
				return dictionary;
			}
			// Every fitting is rebuilt with the first one's symbol, so all listed transitions are
			// assumed to share it.
			FamilySymbol transitionFamily = (transitions.First() as FamilyInstance).Symbol;
			MEPCurveType pipeType = this.CreateTransitionPipeType(transitionFamily, diameter1, diameter2);

			foreach (Element element2 in transitions)
			{
				int integerValue = element2.Id.IntegerValue;
				Element element3 = this.ReplaceTransition(element2, pipeType.Id, diameter1, diameter2);
				dictionary[integerValue] = element3.Id;
			}

			// Cleanup runs only after every fitting is rebuilt, because each rebuild relies on the
			// temporary type's routing rule. The type is deleted before its size schedule.
			TransactionHelpers.NamedTransaction.Wrap(this.document, "DeleteCacheMEPCurveTypeInTransition", delegate
			{
				this.document.Delete(pipeType.Id);
				PipeScheduleType pipeScheduleType = (PipeScheduleType)ElementLookups.GetElementType(this.document, typeof(PipeScheduleType), PipeTypeNames.GetPipeTypeName("THSG101-2-2019-给排水系统-PE管Ⅰ系列规格表514", "PE-RT", false));
				if (pipeScheduleType != null)
				{
					this.document.Delete(pipeScheduleType.Id);
				}
			});
			return dictionary;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private MEPCurveType CreateTransitionPipeType(FamilySymbol transitionFamily, double diameter1, double diameter2)
		{

			DTOCircularFlowpath dtocircularFlowpath = new DTOCircularFlowpath
			{
				Module = "CD160",
				Diameter1 = diameter1,
				Diameter1Description = diameter1.ToString(TextSettings.SharedSettings.GetNumberFormat()),
				WallThickness = 1.0,
				WallRoughness = 0.0015
			};
			DTOCircularFlowpath dtocircularFlowpath2 = new DTOCircularFlowpath
			{
				Module = "CD160",
				Diameter1 = diameter2,
				Diameter1Description = diameter2.ToString(TextSettings.SharedSettings.GetNumberFormat()),
				WallThickness = 1.0,
				WallRoughness = 0.0015
			};
			// Ordering the pair lets callers pass the diameters either way round. For example,
			// (50, 32) and (32, 50) both give the range 32..50.
			double minD = Math.Min(diameter1, diameter2);
			double maxD = Math.Max(diameter1, diameter2);
			IList<DTOCircularFlowpath> dtocircularFlowpaths = new List<DTOCircularFlowpath>
			{
				dtocircularFlowpath,
				dtocircularFlowpath2
			};
			IList<MEPCurveType> pipeTypes = this.revitEngine.CreateMepCurveTypes(dtocircularFlowpath.Module, "THSG101-2-2019-给排水系统-PE管Ⅰ系列规格表514", "PE-RT", "<unreadable>", dtocircularFlowpaths);
			MEPCurveType pipeType = pipeTypes[0];

			TransactionHelpers.NamedTransaction.Wrap(this.document, "CreateCacheMEPCurveTypeForTransition", delegate
			{
				RoutingPreferenceManager routingPreferenceManager = pipeType.RoutingPreferenceManager;
				RoutingPreferenceRule routingPreferenceRule = new RoutingPreferenceRule(transitionFamily.Id, "");
				PrimarySizeCriterion primarySizeCriterion = new PrimarySizeCriterion(Melvemex.MiriNor.Shared.Revit.BL.Platform.Math.MMToFeet(minD), Melvemex.MiriNor.Shared.Revit.BL.Platform.Math.MMToFeet(maxD));
				routingPreferenceRule.AddCriterion(primarySizeCriterion);
				// Rules are removed from the last index down, so each removal leaves the remaining
				// indices valid. Afterwards the new rule is the only transition rule.
				for (int i = routingPreferenceManager.GetNumberOfRules(RoutingPreferenceRuleGroupType.Transitions); i > 0; i--)
				{
					routingPreferenceManager.RemoveRule(RoutingPreferenceRuleGroupType.Transitions, i - 1);
				}
				routingPreferenceManager.AddRule(RoutingPreferenceRuleGroupType.Transitions, routingPreferenceRule);
			});
			return pipeType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static List<Connector> GetConnectors(Element element)
		{
			List<Connector> list = new List<Connector>();
			if (element == null)
			{
				return list;
			}
			// Any failure while reading connectors yields an empty or partial list instead of an
			// exception.
			try
			{
				ConnectorManager connectorManager = RevitModelTools.ElementHelpers.GetConnectorManager(element);
				if (connectorManager == null || connectorManager.Connectors == null)
				{
					return list;
				}
				foreach (object obj in connectorManager.Connectors)
				{
					Connector connector = (Connector)obj;
					if (connector != null)
					{
						list.Add(connector);
					}
				}
			}
			catch (Exception)
			{
			}
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Pipe GetConnectedPipe(Connector connector)
		{
			// Returns the first pipe found among the connector's references. Null means no pipe is
			// attached, for example when only another fitting is connected.
			foreach (object obj in connector.AllRefs)
			{
				if (((Connector)obj).Owner is Pipe)
				{
					return ((Connector)obj).Owner as Pipe;
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static double GetConnectedPipeDiameter(Connector connector)
		{

			Pipe pipe = GetConnectedPipe(connector);
			// -1 marks "no usable diameter"; callers test for a positive value.
			double result = -1.0;
			if (pipe != null)
			{
                Parameter parameter = ElementLookups.GetDiameterParameter(pipe);
				if (parameter != null && parameter.HasValue)
				{
					result = parameter.AsDouble();
					result = Melvemex.MiriNor.Shared.Revit.BL.Platform.Math.FeetToMM(result);
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Level GetLowestLevel()
		{
			FilteredElementCollector collector = new FilteredElementCollector(this.document);
			collector.OfClass(typeof(Level));
			return collector.Cast<Level>().OrderBy((Level l) => l.Elevation).FirstOrDefault<Level>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Pipe CreateOrResizePipe(ElementId levelId, ElementId pipeTypeId, Connector connector, double diameter)
		{
			Pipe pipe;
			if (!connector.IsConnected)
			{
				// A free end gets a new pipe running 2 internal units (feet) outward along the
				// connector's Z axis.
				XYZ end = connector.Origin + 2.0 * connector.CoordinateSystem.BasisZ;
				// A negative level id means the fitting has no level, so the lowest level by
				// elevation is used instead.
				if (levelId.IntegerValue < 0)
				{
					levelId = this.GetLowestLevel().Id;
				}
				pipe = Pipe.Create(this.document, pipeTypeId, levelId, connector, end);
			}
			else
			{
				pipe = GetConnectedPipe(connector);
			}
			// Every pipe, whether new or already attached, is set to the requested diameter.
			if (pipe != null)
			{
                ElementLookups.GetDiameterParameter(pipe).Set(Melvemex.MiriNor.Shared.Revit.BL.Platform.Math.MMToFeet(diameter));
			}
			return pipe;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Element ReplaceTransition(Element transition, ElementId pipeTypeId, double diameter1, double diameter2)
		{


			ElementId levelId = transition.LevelId;
			TransactionHelpers.RevitTransaction transaction = TransactionHelpers.RevitTransaction.Create(this.document);
			transaction.Start("删除未连接的管道");
			FailureHandlingOptions failureHandlingOptions = transaction.GetFailureHandlingOptions();
			PlacerContracts.PlacerFailuresPreprocessor failuresPreprocessor = new PlacerContracts.PlacerFailuresPreprocessor();
			failureHandlingOptions.SetFailuresPreprocessor(failuresPreprocessor);
			failureHandlingOptions.SetClearAfterRollback(true);
			transaction.SetFailureHandlingOptions(failureHandlingOptions);
			// Sorting by radius makes the last connector the large end and the first the small
			// end.
			List<Connector> list = (from x in GetConnectors(transition)
			orderby x.Radius
			select x).ToList<Connector>();
			Connector connector = list.Last<Connector>();
			Connector connector2 = list.First<Connector>();
			double num = 0.0;
			bool flag = false;
			// If the pipe on the large end already matches one of the two sizes, the small end
			// gets the other one. For example, with diameter1=50 and diameter2=32, a 50 pipe on
			// the large end leaves 32 for the small end. The 0.001 tolerance absorbs rounding from
			// the unit conversion.
			double largeDiameter = GetConnectedPipeDiameter(connector);
			if (largeDiameter > 0.0)
			{
				if (Math.Abs(largeDiameter - diameter1) <= 0.001)
				{
					num = diameter2;
					flag = true;
				}
				else if (Math.Abs(largeDiameter - diameter2) <= 0.001)
				{
					num = diameter1;
					flag = true;
				}
			}
			// Otherwise the small end's pipe decides which size goes on the large end.
			if (!flag)
			{
				num = GetConnectedPipeDiameter(connector2);
				if (num > 0.0)
				{
					if (Math.Abs(num - diameter1) <= 0.001)
					{
						largeDiameter = diameter2;
						flag = true;
					}
					else if (Math.Abs(num - diameter2) <= 0.001)
					{
						largeDiameter = diameter1;
						flag = true;
					}
				}
			}
			// When neither end matches, diameter1 goes on the large end and diameter2 on the small
			// end, even if diameter1 is the smaller value.
			if (!flag)
			{
				largeDiameter = diameter1;
				num = diameter2;
			}
			Pipe pipe = this.CreateOrResizePipe(levelId, pipeTypeId, connector, largeDiameter);
			Pipe pipe2 = this.CreateOrResizePipe(levelId, pipeTypeId, connector2, num);
			// If no pipe comes back for the large end, the small end's pipe is used to locate the
			// fitting.
			if (pipe == null)
			{
				pipe = pipe2;
			}
			// Commit first, so the fitting regenerated between the resized pipes exists before it
			// is looked up.
			transaction.Commit();
			// If no connected fitting is found, the original transition is reported as its own
			// replacement.
			Element result = transition;
			if (pipe != null)
			{
				Connector connector3 = (from x in GetConnectors(pipe)
				where x.IsConnected
				select x).FirstOrDefault<Connector>();
				if (connector3 != null)
				{
					result = RevitModelTools.ConnectorExtensions.GetOtherReference(connector3, ConnectorType.AllModes, false).Owner;
				}
			}
			return result;
		}
	}
}

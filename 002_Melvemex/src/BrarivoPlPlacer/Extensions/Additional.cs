/*
 * These are extension helpers for a Revit add-in. They compare category sets by id, add or replace
 * family parameters from an external definition inside an entered context scope, convert geometry
 * points and vectors to XYZ, probe a curve for a diameter and look up a pipe's catalogue size from
 * its routing segment. A failures preprocessor deletes listed warnings and logs each one with the
 * family of the instance involved. IsSizeVariable builds on GetSize, and the preprocessor's
 * logging falls back to a reflected failure name when no description is available.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Melvemex.Shared.General.GeometrySystem;
using Melvemex.MiriNor.Shared.Revit.BL.General;
using Melvemex.MiriNor.Shared.Revit.BL.Platform;
using Melvemex.MiriNor.Shared.Revit.BL.PlatformSystem;

namespace BrarivoPlPlacer.Extensions
{
    internal static class CategorySetExtensions
    {
        public static bool EqualsCategorySet(this CategorySet a, CategorySet b)
        {
            // A null set and an empty set count as the same, so two sets that are each null or
            // empty compare equal.
            if (a == null || a.IsEmpty) return b == null || b.IsEmpty;

            // This is reached only when a has categories, so an empty or null b yields false here.
            if (b == null || b.IsEmpty) return a == null || a.IsEmpty;

            if (a.Size != b.Size) return false;

            var bIds = b.Cast<Category>().Select(item => item.Id.IntegerValue);

            // Sets are compared by integer category id. With equal sizes, it is enough that no id
            // of a is missing from b. For example, a={1,2} and b={2,3} give Except={1}, so the
            // result is false.
            return !a.Cast<Category>().Select(item => item.Id.IntegerValue).Except(bIds).Any();
        }
    }

    public static class FamilyManagerExtensions
    {
        public static FamilyParameter GetOrAddParameter(this FamilyManager a, Document d,
            IExternalDefinitionProxy daltavoExternalDefinition, BuiltInParameterGroup builtInParameterGroup,
            bool bIsInstance, NewTransaction newTransaction)
        {
            FamilyParameter result = null;

            // The context scope is entered before the Revit call and is left when the using block
            // disposes it.
            using (var scope = new ContextScope(ContextManager.GetInstance().GetContext()))
            {
                scope.Enter();
                // AddParameter runs inside the transaction handled by TransactionRunner. The
                // result is captured through the closure and stays null if the delegate is not
                // run.
                TransactionRunner.Run(d, newTransaction, () =>
                {
                    result = a.AddParameter(daltavoExternalDefinition.GetDefinition(), builtInParameterGroup, bIsInstance);
                });
            }

            return result;
        }

        public static FamilyParameter ReplaceFamilyParameter(this FamilyManager a, Document d,
            FamilyParameter parameter, IExternalDefinitionProxy daltavoExternalDefinition,
            BuiltInParameterGroup builtInParameterGroup, bool bIsInstance)
        {
            FamilyParameter result = null;

            using (var scope = new ContextScope(ContextManager.GetInstance().GetContext()))
            {
                scope.Enter();
                // The new parameter is taken from the external definition's Definition and is
                // returned after the scope is disposed.
                result = a.ReplaceParameter(parameter, daltavoExternalDefinition.GetDefinition(),
                    builtInParameterGroup, bIsInstance);
            }

            return result;
        }
    }

    public static class GePoint3dExtensions
    {
        public static XYZ ToXYZ(this IGePoint3d a)
        {
            return new XYZ(a.X, a.Y, a.Z);
        }
    }

    public static class GeVector3dExtensions
    {
        public static XYZ ToXYZ(this IGeVector3d a)
        {
            return new XYZ(a.X, a.Y, a.Z);
        }
    }

    public static class MepCurveExtensions
    {
        public static bool HasDiameterParameter(this MEPCurve a)
        {
            try
            {
                // Any exception from reading Diameter is taken to mean the curve has no diameter;
                // the value itself is discarded.
                var d = a.Diameter;

                return true;
            }
            catch
            {
                return false;
            }
        }
    }

    public static class PipeExtensions
    {
        public static MEPSize GetSize(this Pipe a)
        {
            // Only the first Segments rule (index 0) of the pipe type's routing preferences is
            // used, and its part id is cast to a Segment.
            var rule = a.PipeType.RoutingPreferenceManager.GetRule(RoutingPreferenceRuleGroupType.Segments, 0);

            var segment = (Segment)a.Document.GetElement(rule.MEPPartId);

            // The size whose nominal diameter matches the pipe's Diameter within 0.0001 (Revit
            // internal units) is returned, or null when none matches.
            return segment
                .GetSizes()
                .FirstOrDefault(s => DoubleUtils.Eq(s.NominalDiameter, a.Diameter, 0.0001));
        }

        public static bool IsSizeVariable(this Pipe a)
        {
            var size = a.GetSize();

            // A size counts as variable when its nominal and outer diameters differ by more than
            // the tolerance.
            return !DoubleUtils.Eq(size.NominalDiameter, size.OuterDiameter, 0.0001);
        }
    }

    public class AddinFailuresPreprocessor : IFailuresPreprocessor
    {
        private readonly IEnumerable<FailureDefinitionId> mFailuresToIgnore;

        public AddinFailuresPreprocessor(IEnumerable<FailureDefinitionId> failuresToIgnore)
        {
            // The ignore list is copied once here so that each failure check reads a fixed list
            // rather than re-enumerating the caller's sequence.
            mFailuresToIgnore = failuresToIgnore.ToList();
        }

        public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            // Only warnings whose definition id is on the ignore list are selected; errors and
            // unlisted warnings are left in place.
            var revitFailureMessageAccessors =
                failuresAccessor.GetFailureMessages().Where(failureMessageAccessor => failureMessageAccessor.GetSeverity() == FailureSeverity.Warning && mFailuresToIgnore.Any(failureDefinitionId => failureDefinitionId == failureMessageAccessor.GetFailureDefinitionId()));

            foreach (var ra in revitFailureMessageAccessors)
            {
                LogRevitFailureMessageAccessor(failuresAccessor, ra);
                failuresAccessor.DeleteWarning(ra);
            }

            // Returning Continue lets the transaction proceed after the listed warnings are
            // removed.
            return FailureProcessingResult.Continue;
        }

        private static void LogRevitFailureMessageAccessor(FailuresAccessor failuresAccessor,
            FailureMessageAccessor failureMessageAccessor)
        {
            string messageText;

            try
            {
                messageText = failureMessageAccessor.GetDescriptionText();
            }
            catch
            {
                // If the description text cannot be read, the message falls back to the failure's
                // name found through reflection.
                messageText = FramePropertyName(failureMessageAccessor.GetFailureDefinitionId());
            }

            // The prefix is the accessor's overall severity, not that of this single message.
            messageText = $"{failuresAccessor.GetSeverity()}:{messageText}";

            //источник
            var elements = failureMessageAccessor.GetFailingElementIds()
                .Select(item => failuresAccessor.GetDocument().GetElement(item)).OfType<FamilyInstance>().ToList();

            // Only failing elements that are family instances count. The first one's family name
            // is used, and the name is empty when there are none.
            var familyName = elements.Any()
                ? elements.First().Symbol.Family.Name
                : string.Empty;

            Logger.write_warning($"{messageText} при вставке семейства: {familyName}");
        }

        private static string FramePropertyName(FailureDefinitionId failureDefinitionId)
        {
            var result = string.Empty;

            // Every nested type of BuiltInFailures is scanned for static properties whose value
            // equals the id. A match builds a name such as BuiltInFailures.Group.Property joined
            // with Type.Delimiter, and the result stays empty if nothing matches.
            var types = new List<Type>(typeof(BuiltInFailures).GetNestedTypes());
            foreach (var type in types)
            {
                foreach (var propertyInfo in new List<System.Reflection.PropertyInfo>(type.GetProperties())
                             .Select(propertyInfo => new
                             {
                                 propertyInfo,
                                 objValue = propertyInfo.GetValue(null, null)
                             })
                             .Where(a => a.objValue is FailureDefinitionId)
                             .Where(a => failureDefinitionId == a.objValue as FailureDefinitionId)
                             .Select(a => a.propertyInfo))
                {
                    // Each later match overwrites the earlier one, so the last matching property
                    // found is the one returned.
                    result =
                        $"{typeof(BuiltInFailures).Name}{Type.Delimiter}{type.Name}{Type.Delimiter}{propertyInfo.Name}";
                }
            }

            return result;
        }
    }
}

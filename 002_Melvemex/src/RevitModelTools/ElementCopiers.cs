using Melvemex.Shared.General.UserinterfaceLayer.General;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace RevitModelTools
{
    public class RoomFailuresPreprocessor : IFailuresPreprocessor
    {
        List<string> messages;

        public RoomFailuresPreprocessor(List<string> a) {
            messages = a;
        }

        /// <summary>
        /// Warnings are deleted and logged; for errors, the failing elements are deleted so the
        /// transaction can commit. With no errors the result stays Continue, and Revit goes on with
        /// its normal failure handling after the warnings are removed.
        /// </summary>
        public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor) {
            FailureProcessingResult result = FailureProcessingResult.Continue;
            try {
                List<FailureMessageAccessor> failureMessages = failuresAccessor.GetFailureMessages().ToList();
                List<FailureMessageAccessor> list = new List<FailureMessageAccessor>();
                List<FailureMessageAccessor> list2 = new List<FailureMessageAccessor>();
                foreach (FailureMessageAccessor item in failureMessages) {
                    FailureSeverity failureSeverity = FailureSeverity.None;
                    // If GetSeverity throws, the item goes into neither list, so it is never
                    // deleted. The only trace is a hint line, and that is written only if ToString
                    // also succeeds.
                    try {
                        failureSeverity = item.GetSeverity();
                        switch (failureSeverity) {
                            case FailureSeverity.Warning:
                                list.Add(item);
                                break;
                            case FailureSeverity.Error:
                                list2.Add(item);
                                break;
                        }
                        // This skips the catch path for every item whose severity could be read,
                        // including None and other severities that neither list collects.
                        continue;
                    } catch {
                        try {
                            string o = item.ToString();
                            messages.Add("Hints! (SeverityResult: unknow) " + o);
                        } catch {
                        }
                    }
                }
                // All warnings are logged before any is deleted. Reading the description after
                // DeleteWarning could touch an accessor that is no longer valid.
                list.ForEach(delegate (FailureMessageAccessor item) {
                    messages.Add("Fehlerhaft, überspringe: " + item.GetDescriptionText());
                });
                list.ForEach(delegate (FailureMessageAccessor item) {
                    failuresAccessor.DeleteWarning(item);
                });
                if (list2.Count > 0) {
                    // Descriptions are read in a separate pass before DeleteElements runs.
                    // Deleting failing elements for one message can change what the other messages
                    // refer to.
                    list2.ForEach(delegate (FailureMessageAccessor item) {
                        messages.Add("Fehlerhaft, lösche Raum: " + item.GetDescriptionText());
                    });
                    list2.ForEach(delegate (FailureMessageAccessor item) {
                        // The same element id can appear in several error messages, so
                        // DeleteElements may receive ids that an earlier message already removed.
                        failuresAccessor.DeleteElements(item.GetFailingElementIds().ToList());
                    });
                    // ProceedWithCommit is returned only when at least one error was found. Its
                    // failing elements were deleted above, so Revit re-checks the transaction and
                    // commits instead of rolling it back.
                    result = FailureProcessingResult.ProceedWithCommit;
                }
            } catch (Exception ex) {
                HandleExceptions.HandleException(ex);
            }
            return result;
        }
    }
    public class ModelCurveCopier : MVVMSidV3.Data.Elements.ElementCopierBase<ModelCurve>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IEnumerable<ModelCurve> GetSourceElements() {
            // The source query runs only once per instance and is stored in the field. Later calls
            // reuse that sequence, even if the source document has changed in the meantime.
            if (CachedSourceElements == null) {
                CachedSourceElements = (from item in ElementQueries.GetElementsOfClass(GetSourceDocument(), typeof(CurveElement)).OfType<object>()
                                                        where item is ModelCurve
                                                        select (item as ModelCurve));
            }
            return CachedSourceElements;
        }

        public ModelCurveCopier(FamilyCopyContext a) : base(a) {
        }

        public override List<ModelCurve> CopyAll() {
            var crvs = new List<ModelCurve>() { };
            foreach (var item in this.GetSourceElements()) {
                // Only curves in the Lines category are copied. Model curves with no category, or
                // with any other category, are skipped silently.
                if (item.Category != null && item.Category.Id.IntegerValue == (int)BuiltInCategory.OST_Lines) {
                    var newItem = this.Copy(item as ModelCurve);
                    if (newItem != null) {
                        crvs.Add(newItem);
                    }
                }
            }

            return crvs;
        }

        public override ModelCurve Copy(ModelCurve a) {
            ModelCurve result = null;
            try {
                // The sketch plane is resolved before the transaction starts. If resolving it
                // throws, that happens outside the try with no transaction open.
                SketchPlane newSketchPlane = this.GetContext().GetSketchPlaneCopier().GetMappedOrCopy(a.SketchPlane);
                this.GetTransaction().Start();
                result = Create.NewModelCurve(a.GeometryCurve, newSketchPlane);
                this.GetTransaction().Commit();
            } catch (Exception ex) {
                // RollBack is called whenever anything inside the try throws. This includes the
                // case where Start itself failed, so the transaction may not have started at all.
                this.GetTransaction().RollBack();
                this.GetErrors().Add(ex.Message);
            }
            // The id mapping and the follow-up step run only for a result that passes this check.
            // Every other outcome returns null, so the caller sees a null and nothing gets added.
            if (ElementHelpers.IsValid(result)) {
                this.GetIdMap().Register(a.Id, result.Id);
                this.CopyParameterValues(a, result);
            } else {
                result = null;
            }
            return result;
        }
    }
    public class ReferencePlaneCopier : MVVMSidV3.Data.Elements.ElementCopierBase<ReferencePlane>
    {
        public ReferencePlaneCopier(FamilyCopyContext a) : base(a) {
        }

        public override List<ReferencePlane> CopyAll() {
            var crvs = new List<ReferencePlane>() { };
            foreach (var item in GetSourceElements()) {
                var newItem = this.Copy(item);
                if (newItem != null) {
                    crvs.Add(newItem);
                }
            }

            return crvs;
        }

        public override ReferencePlane Copy(ReferencePlane a) {
            ReferencePlane result = null;
            try {
                // The owner view is looked up by id in the document returned by
                // GetSourceDocument. An invalid OwnerViewId makes viewSource
                // null.
                View viewDest = GetSourceDocument().GetElement(a.OwnerViewId) as View;
                View viewSource = a.OwnerViewId != ElementId.InvalidElementId ? viewDest : null;
                View viewToUse = null;
                if (viewSource != null) {
                    // The destination view is the first one with the same runtime type and
                    // ViewType. If there is no match, viewToUse stays null and the plane is
                    // created without a view.
                    viewToUse = (from View item in ElementQueries.GetElementsOfClass(GetTargetDocument(), viewSource.GetType())
                                 where item.ViewType == viewSource.ViewType
                                 select item).FirstOrDefault();
                }
                try {
                    this.GetTransaction().Start();
                    result = Create.NewReferencePlane(a.BubbleEnd, a.FreeEnd, a.Normal, viewToUse);
                    // The name is passed through MakeUniqueName before it is
                    // assigned, inside the same transaction. If assigning the name throws, the
                    // whole plane creation is rolled back.
                    result.Name = this.MakeUniqueName(a.Name);
                    this.GetTransaction().Commit();
                } catch (Exception ex) {

                    this.GetTransaction().RollBack();
                    this.GetErrors().Add(ex.Message);
                }
                if (ElementHelpers.IsValid(result)) {
                    this.GetIdMap().Register(a.Id, result.Id);
                    this.CopyParameterValues(a, result);
                } else {
                    result = null;
                }
            } catch (Exception ex) {
                this.GetErrors().Add(ex.Message);
            }

            return result;
        }
    }
    public class SketchPlaneCopier : MVVMSidV3.Data.Elements.ElementCopierBase<SketchPlane>
    {
        public SketchPlaneCopier(FamilyCopyContext a) : base(a) {
        }

        public override List<SketchPlane> CopyAll() {
            throw new NotImplementedException($"{GetType().Name}.{nameof(CopyAll)} has not been implemented yet.");
        }

        public override SketchPlane Copy(SketchPlane a) {
            SketchPlane result = null;
            try {
                this.GetTransaction().Start();
                // Only the plane geometry is copied into the target document. The source sketch
                // plane's name and host are not carried over.
                result = SketchPlane.Create(GetTargetDocument(), a.GetPlane());
                this.GetTransaction().Commit();
            } catch (Exception ex) {
                this.GetTransaction().RollBack();
                this.GetErrors().Add(ex.Message);
            }
            // In this class and the other sketch plane and symbolic curve methods,
            // CopyParameterValues runs before the id mapping is recorded. The
            // model curve and reference plane copiers do these two steps in the reverse order.
            if (ElementHelpers.IsValid(result)) {
                this.CopyParameterValues(a, result);
                this.GetIdMap().Register(a.Id, result.Id);
            } else {
                result = null;
            }

            return result;
        }

        public SketchPlane GetOrCreateOffset(SketchPlane a, XYZ p) {
            // An existing result from FindMappedElement for the source plane is
            // returned without checking it. The offset p is then ignored, so two different offsets
            // for the same source plane get back the same plane.
            SketchPlane result = this.FindMappedElement(a);
            if (result == null) {
                result = this.CreateOffset(a, p);
            }
            return result;
        }

        private SketchPlane CreateOffset(SketchPlane a, XYZ p) {
            SketchPlane result = null;
            // Only the origin is moved; the normal is kept. For example, an origin at (0,0,10)
            // with p = (0,0,5) gives a plane at (0,0,15) with the same normal.
            var a2 = Plane.CreateByNormalAndOrigin(a.GetPlane().Normal, a.GetPlane().Origin + p);
            try {
                this.GetTransaction().Start();
                result = SketchPlane.Create(GetTargetDocument(), a2);
                this.GetTransaction().Commit();
            } catch (Exception ex) {
                this.GetTransaction().RollBack();
                this.GetErrors().Add(ex.Message);
            }
            if (ElementHelpers.IsValid(result)) {
                this.CopyParameterValues(a, result);
                // The mapping is stored under the source plane's id. Later lookups for that source
                // therefore find this offset plane.
                this.GetIdMap().Register(a.Id, result.Id);
            } else {
                result = null;
            }

            return result;
        }

        public SketchPlane GetOrCreateWithNormal(SketchPlane a, XYZ n) {
            // This works like GetOrCreateOffset: a plane that is already mapped wins, and n is
            // used only when a new plane is created.
            SketchPlane result = this.FindMappedElement(a);
            if (result == null) {
                result = this.CreateWithNormal(a, n);
            }
            return result;
        }

        private SketchPlane CreateWithNormal(SketchPlane a, XYZ n) {
            SketchPlane result = null;
            // The origin of the source plane is kept and only the normal is replaced.
            // Plane.CreateByNormalAndOrigin throws for a zero-length n, and that exception escapes
            // here because the call sits outside the try.
            var a2 = Plane.CreateByNormalAndOrigin(n, a.GetPlane().Origin);
            try {
                this.GetTransaction().Start();
                result = SketchPlane.Create(GetTargetDocument(), a2);
                this.GetTransaction().Commit();
            } catch (Exception ex) {
                this.GetTransaction().RollBack();
                this.GetErrors().Add(ex.Message);
            }
            if (ElementHelpers.IsValid(result)) {
                this.CopyParameterValues(a, result);
                this.GetIdMap().Register(a.Id, result.Id);
            } else {
                result = null;
            }

            return result;
        }
    }
    public class SymbolicCurveCopier : MVVMSidV3.Data.Elements.ElementCopierBase<SymbolicCurve>
    {
        public SymbolicCurveCopier(FamilyCopyContext a) : base(a) {
        }

        public override List<SymbolicCurve> CopyAll() {
            throw new NotImplementedException($"{GetType().Name}.{nameof(CopyAll)} has not been implemented yet.");
        }

        public override SymbolicCurve Copy(SymbolicCurve a) {
            // The sketch plane is resolved outside the try. Exceptions from resolving it are not
            // caught or logged in this method.
            SketchPlane newSketchPlane = this.GetContext().GetSketchPlaneCopier().GetMappedOrCopy(a.SketchPlane);
            SymbolicCurve result = null;
            try {
                this.GetTransaction().Start();
                result = Create.NewSymbolicCurve(a.GeometryCurve, newSketchPlane);
                this.GetTransaction().Commit();
            } catch (Exception ex) {
                this.GetTransaction().RollBack();
                this.GetErrors().Add(ex.Message);
            }
            if (ElementHelpers.IsValid(result)) {
                this.CopyParameterValues(a, result);
                this.GetIdMap().Register(a.Id, result.Id);
            } else {
                result = null;
            }
            return result;
        }
    }
    public class ViewCopier : MVVMSidV3.Data.Elements.ElementCopierBase<View>
    {
        public ViewCopier(FamilyCopyContext a) : base(a) {
        }

        public override List<View> CopyAll() {
            throw new NotImplementedException($"{GetType().Name}.{nameof(CopyAll)} has not been implemented yet.");
        }

        public override View Copy(View a) {
            return null;
        }
    }
}

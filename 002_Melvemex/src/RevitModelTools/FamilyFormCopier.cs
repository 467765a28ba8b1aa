using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;


using RevitModelTools;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;


namespace RevitModelTools
{
    #region FamilyForms

    #region FormCopier

    /// <summary>
    /// Copies forms and model lines from a family file opened from disk (Doc) into an already open
    /// target family (DocTemplate). Dispose closes only the file this class opened, never the
    /// target.
    /// </summary>
    public class FamilyFormCopier : IDisposable
    {
        private Autodesk.Revit.ApplicationServices.Application _app = null;
        private FileInfo _FamilyTemplatePath = null;
        private bool _IsDeletePreviousForms = false;

        /// <summary>
        /// Source family. It is opened on first access and closed, without saving, in Dispose.
        /// </summary>
        private Document _Doc = null;
        /// <summary>
        /// Target family. It is owned by the caller and every new element is created here.
        /// </summary>
        private Document _DocTemplate = null;

        /// <summary>
        /// Collects every element created by the copy, forms and model lines alike, so the caller
        /// can act on them afterwards.
        /// </summary>
        public ElementSet _ElementSetForCopySchedules = new ElementSet();

        private IEnumerable<GenericForm> _GenericForms = null;
        private IEnumerable<ModelCurve> _ModelCurves = null;
        private IEnumerable<Level> _Levels = null;

        private IEnumerable<GenericForm> _GenericFormsTemplate = null;
        private IEnumerable<ModelCurve> _ModelCurvesTemplate = null;
        /// <summary>
        /// Null means not yet computed. The value is filled in on first read of
        /// isOwnerFamilyWallCurtain.
        /// </summary>
        private Boolean? _OwnerFamilyIsCurtainPanel = null;

        private List<String> _Errors = null;

        /// <summary>
        /// Counts calls to isElementInGroup_For. It is never reset, so only the first extrusion of
        /// one copier instance can see a zero here.
        /// </summary>
        private int _iLevelOfSweep = 0;

        /// <summary>
        /// Factory for the target document, so every Create.* call adds elements to DocTemplate and
        /// not to the source.
        /// </summary>
        private Autodesk.Revit.Creation.FamilyItemFactory Create {
            get
            {
                return this.DocTemplate.FamilyCreate;
            }
        }

        public List<String> Errors
        {
            get
            {
                // Created lazily, so reading Errors never returns null, even before any failure
                // has been recorded.
                if (_Errors == null) _Errors = new List<String>();
                return _Errors;
            }
        }

        public FamilyFormCopier(
                Autodesk.Revit.ApplicationServices.Application a__app,
                FileInfo a__FamilyTemplatePath,
                Document a_DocTarget,
                bool a__IsDeletePreviousForms
                )
        {
            _app = a__app;
            _FamilyTemplatePath = a__FamilyTemplatePath;
            _DocTemplate = a_DocTarget;
            _IsDeletePreviousForms = a__IsDeletePreviousForms;
        }

        private Document Doc
        {
            get
            {
                // The file is opened only when the source is first needed. Opening it in the
                // constructor would make an instance hold the file even when no work is done.
                if (_Doc == null)
                    _Doc = _app.OpenDocumentFile(_FamilyTemplatePath.FullName);
                return _Doc;
            }
        }

        private Document DocTemplate
        {
            get
            {
                return _DocTemplate;
            }
        }

        private IEnumerable<GenericForm> GenericForms
        {
            get
            {
                // Results are cached after the first query. A form added to or deleted from the
                // source afterwards is not seen again.
                if (_GenericForms == null)
                    _GenericForms = ElementQueries.GetElementsOfClass<GenericForm>(this.Doc);
                return _GenericForms;
            }
        }

        private IEnumerable<ModelCurve> ModelCurves
        {
            get
            {
                // Reads all curve elements and keeps only model curves, so detail curves and other
                // curve elements are left out.
                if (_ModelCurves == null)
                    _ModelCurves = ElementQueries.GetElementsOfClass<CurveElement>(this.Doc).OfType<ModelCurve>();
                return _ModelCurves;
            }
        }

        private IEnumerable<Level> Levels
        {
            get
            {
                if (_Levels == null)
                {
                    _Levels = ElementQueries.GetElementsOfClass<Level>(this.Doc);
                }
                return _Levels;
            }
        }

        private IEnumerable<GenericForm> GenericFormsTemplate
        {
            get
            {
                // Cached too. Forms created by this class after the first read are therefore not
                // included, which keeps DeletePreviousForms from removing new copies.
                if (_GenericFormsTemplate == null)
                    _GenericFormsTemplate = ElementQueries.GetElementsOfClass<GenericForm>(this.DocTemplate);
                return _GenericFormsTemplate;
            }
        }

        private IEnumerable<ModelCurve> ModelCurvesTemplate
        {
            get
            {
                if (_ModelCurvesTemplate == null)
                    _ModelCurvesTemplate = ElementQueries.GetElementsOfClass<CurveElement>(this.DocTemplate).OfType<ModelCurve>();
                return _ModelCurvesTemplate;
            }
        }

        private bool isOwnerFamilyWallCurtain
        {
            get
            {
                // Computed once. If the helper returns null the field stays null and the family
                // counts as not face-hosted.
                if (_OwnerFamilyIsCurtainPanel == null)
                {
                    FamilyHostingBehavior? a_FamilyHostingBehavior =
                            FamilyQueries.GetHostingBehavior(this.Doc.OwnerFamily);
                    if (a_FamilyHostingBehavior != null)
                        _OwnerFamilyIsCurtainPanel = a_FamilyHostingBehavior == FamilyHostingBehavior.Face;
                }
                return _OwnerFamilyIsCurtainPanel.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Does all edits in a single transaction, so deleting old forms, creating new ones and
        /// copying lines commit or roll back together.
        /// </summary>
        public void Work()
        {
            using (Transaction transaction = new Transaction(this.DocTemplate))
            {
                transaction.Start("Work Plugin");

                try
                {
                    // Old forms are deleted before any new ones are created. Otherwise the cached
                    // GenericFormsTemplate would already be enumerated, and the order decides
                    // which forms count as "previous".
                    if (_IsDeletePreviousForms)
                    {
                        this.DeletePreviousForms();
                    }

                    this.CreateGenericForms();
                    this.CopyModelCurves();
                }
                catch
                {
                    transaction.RollBack();
                    throw;
                }
                finally
                {
                    FailureHandlingOptions operationSilent = transaction.GetFailureHandlingOptions();

                    // This preprocessor receives the Errors list, so warnings raised at commit can
                    // be recorded there and not shown in dialogs.
                    RoomFailuresPreprocessor executorFailureHandlerOptionsForFloor = new RoomFailuresPreprocessor(this.Errors);
                    operationSilent.SetFailuresPreprocessor(executorFailureHandlerOptionsForFloor);
                    // After a rollback, failures are cleared and not reported again to the caller.
                    operationSilent.SetClearAfterRollback(true);

                    if (transaction.GetStatus() == TransactionStatus.Started)
                        transaction.Commit(operationSilent);
                }
            }
        }
         
        private void DeletePreviousForms()
        {
            // Deletes only generic forms. Model lines already in the target are left in place.
            foreach (GenericForm genericForm in this.GenericFormsTemplate)
            {
                this.DocTemplate.Delete(genericForm.Id);
            }
        }

        private List<ModelCurve> CopyModelCurves()
        {
            List<ModelCurve> a_ModelCurvesNew = new List<ModelCurve>();

            foreach (ModelCurve a_ModelCurve in this.ModelCurves)
            {
                // Only curves in the Lines category are copied. Curves with no category, or with a
                // subcategory id of their own, are skipped.
                if ((a_ModelCurve).Category != null && (a_ModelCurve).Category.Id.IntegerValue == (int)BuiltInCategory.OST_Lines)
                {
                    ModelCurve a_ModelCurveNew = CreateModelCurve_For(a_ModelCurve);

                    // A null here means creation failed and the message is already in Errors, so
                    // the loop just moves on to the next curve.
                    if (a_ModelCurveNew != null)
                    {
                        _ElementSetForCopySchedules.Insert(a_ModelCurveNew);

                        CopyProperties_For(a_ModelCurve, a_ModelCurveNew);
                        a_ModelCurvesNew.Add(a_ModelCurveNew);
                    }
                }
            }

            return a_ModelCurvesNew;
        }

        private ModelCurve CreateModelCurve_For(ModelCurve a_ModelCurve)
        {
            ModelCurve a_ModelCurveNew = null;
            try
            {
                // A new sketch plane is made in the target from the source plane's geometry,
                // because the source SketchPlane belongs to another document.
                SketchPlane a_SketchPlaneNew = SketchPlane.Create(this.DocTemplate, a_ModelCurve.SketchPlane.GetPlane());

                a_ModelCurveNew = (ModelCurve)this.Create.NewModelCurve(a_ModelCurve.GeometryCurve, a_SketchPlaneNew);
            }
            catch (Exception ex)
            {
                this.Errors.Add(ex.Message);
            }
            return a_ModelCurveNew;
        }

        private List<GenericForm> CreateGenericForms()
        {
            List<GenericForm> a_GenericForms = new List<GenericForm>();

            foreach (GenericForm a_GenericForm in this.GenericForms)
            {
                GenericForm a_GenericFormNew = CreateGenericForm_For(a_GenericForm);
                if (a_GenericFormNew != null)
                {
                    _ElementSetForCopySchedules.Insert(a_GenericFormNew);

                    CopyProperties_For(a_GenericForm, a_GenericFormNew);
                    a_GenericForms.Add(a_GenericFormNew);

                    // Combining is tried only after a void has been added and the list holds at
                    // least one solid. Each later void combines the whole list again, so earlier
                    // solids take part more than once.
                    if (!a_GenericForm.IsSolid && a_GenericForms.Count > 1)
                    {
                        if (a_GenericForms.Any(item => item.IsSolid))
                        {
                            if (a_GenericForms.Any(item => !item.IsSolid))
                            {
                                CombinableElementArray combArr = new CombinableElementArray();
                                a_GenericForms.ForEach(item => combArr.Append(item));

                                this.DocTemplate.CombineElements(combArr);
                            }
                        }
                    }
                }
            }

            return a_GenericForms;
        }
        
        /// <summary>
        /// The casts are tried in a fixed order and the first match wins. Form, Sweep and
        /// SweptBlend only record an error and yield null.
        /// </summary>
        private GenericForm CreateGenericForm_For(GenericForm a_GenericForm)
        {
            Blend a_Blend = a_GenericForm as Blend;
            Extrusion a_Extrusion = a_GenericForm as Extrusion;
            Form a_Form = a_GenericForm as Form;
            Revolution a_Revolution = a_GenericForm as Revolution;
            Sweep a_Sweep = a_GenericForm as Sweep;
            SweptBlend a_SweptBlend = a_GenericForm as SweptBlend;

            GenericForm a_GenericFormNew = null;
            if (a_Blend != null)
            {
                a_GenericFormNew = CreateBlend_For(a_Blend);
            }
            else if (a_Extrusion != null)
            {
                a_GenericFormNew = CreateExtrusion_For(a_Extrusion);
            }
            else if (a_Form != null)
            {
                a_GenericFormNew = CreateForm_For(a_Form);
            }
            else if (a_Revolution != null)
            {
                a_GenericFormNew = CreateRevolution_For(a_Revolution);
            }
            else if (a_Sweep != null)
            {
                a_GenericFormNew = CreateSweep_For(a_Sweep);
            }
            else if (a_SweptBlend != null)
            {
                a_GenericFormNew = CreateSweptBlend_For(a_SweptBlend);
            }

            return a_GenericFormNew;
        }

        /// <summary>
        /// Despite its name, this returns true only for the first call, and only when the source
        /// owner family is face-hosted. It also increments the counter on every call.
        /// </summary>
        private bool isElementInGroup_For(Extrusion extrusion)
        {
            bool ret = isOwnerFamilyWallCurtain && (_iLevelOfSweep == 0);
            _iLevelOfSweep++;
            return ret;
        }

        /// <summary>
        /// Both profiles are rebuilt relative to the bottom offset. Example: bottom 2, top 5 gives
        /// a bottom profile at height 0 and a top profile at height 3.
        /// </summary>
        private Blend CreateBlend_For(Blend a_Blend)
        {
            bool bIsSolid = a_Blend.IsSolid;

            // Only the first loop of each profile is used, so inner loops of a blend are dropped.
            CurveArray topProfile = GetBoundForProfile_For(a_Blend.TopProfile, a_Blend.TopOffset - a_Blend.BottomOffset);
            CurveArray bottomProfile = GetBoundForProfile_For(a_Blend.BottomProfile, a_Blend.BottomOffset - a_Blend.BottomOffset );

            Blend a_BlendNew = null;
            try
            {
                // An existing model sketch plane with an exactly equal normal and origin is
                // reused. If none matches, a new one is created.
                SketchPlane a_SketchPlaneNew = GetSuitableOrMyNewSketchPlane_For(true, a_Blend.BottomSketch.SketchPlane.GetPlane().Normal, a_Blend.BottomSketch.SketchPlane.GetPlane().Origin);
                a_BlendNew = this.Create.NewBlend(bIsSolid, topProfile, bottomProfile, a_SketchPlaneNew);
            }
            catch (Exception ex)
            {
                this.Errors.Add(this.DocTemplate.Title + " = " + ex.Message);
            }


            return a_BlendNew;
        }
        
        private Extrusion CreateExtrusion_For(Extrusion extrusion)
        {
            Extrusion a_ExtrusionNew = null;

            // In a face-hosted source family, the first extrusion is skipped entirely and returns
            // null without adding any error.
            if (!isElementInGroup_For(extrusion))
            {
                bool bIsSolid = extrusion.IsSolid;

                CurveArrArray profiles = extrusion.Sketch.Profile;

                SketchPlane a_SketchPlane = extrusion.Sketch.SketchPlane;
                // Example: start 1, end 4 gives a depth of 3.
                double dOffset = extrusion.EndOffset - extrusion.StartOffset;
                // The foot plane is the source sketch plane itself, so the profile curves lie in
                // it and the extrusion keeps its direction.
                Plane a_FootPlane = Plane.CreateByNormalAndOrigin(
                        a_SketchPlane.GetPlane().Normal,
                        a_SketchPlane.GetPlane().Origin);

                try
                {
                    SketchPlane sketchPlane = SketchPlane.Create(this.DocTemplate, a_FootPlane);
                    a_ExtrusionNew = this.Create.NewExtrusion(bIsSolid, profiles, sketchPlane, dOffset);

                    // The source offsets are set again after creation so the new extrusion keeps
                    // its start and end positions, not just its depth.
                    a_ExtrusionNew.StartOffset = extrusion.StartOffset;
                    a_ExtrusionNew.EndOffset = extrusion.EndOffset;
                }
                catch (Exception ex)
                {
                    this.Errors.Add(this.DocTemplate.Title + " = " + ex.Message);
                }
            }

            return a_ExtrusionNew;
        }
        
        private Form CreateForm_For(Form a_Form)
        {
            // Forms are not copied. Only a message naming the target and the source file is
            // recorded.
            this.Errors.Add(this.DocTemplate.Title + ": create form process for ".PadRight(50) + _FamilyTemplatePath.Name);
            return null;
        }
        
        private Revolution CreateRevolution_For(Revolution a_Revolution)
        {
            bool bIsSolid = a_Revolution.IsSolid;

            CurveArrArray profiles = a_Revolution.Sketch.Profile;

            SketchPlane a_SketchPlane = a_Revolution.Sketch.SketchPlane;

            // If the axis curve is not a Line, a_Axis is null and the failure is caught below as
            // an error message.
            Line a_Axis = (a_Revolution.Axis).GeometryCurve as Line;

            Revolution a_RevolutionNew = null;
            try
            {
                SketchPlane a_SketchPlaneNew = SketchPlane.Create(this.DocTemplate, a_SketchPlane.GetPlane());

                a_RevolutionNew = this.Create.NewRevolution(
                        bIsSolid,
                        profiles,
                        a_SketchPlaneNew,
                        a_Axis,
                        a_Revolution.StartAngle,
                        a_Revolution.EndAngle);
            }
            catch (Exception ex)
            {
                this.Errors.Add(this.DocTemplate.Title + " = " + ex.Message);
            }

            return a_RevolutionNew;
        }
        
        private Sweep CreateSweep_For(Sweep a_Sweep)
        {
            // Sweeps are not copied. A padded message naming the source file is logged and null is
            // returned.
            this.Errors.Add(this.DocTemplate.Title + ": ".PadRight(50) + _FamilyTemplatePath.Name);
            return null;
        }

        /// <summary>
        /// Builds a fixed demonstration sweep on the XY plane and ignores the a_Sweep argument.
        /// </summary>
        private Sweep Internal_CreateSweep_For(Sweep a_Sweep)
        {
            SketchPlane sketchPlane = null;
            {
                Plane geomPlane =
                    Plane.CreateByOriginAndBasis(
                        XYZ.Zero,
                        XYZ.BasisX,
                        XYZ.BasisY);
                sketchPlane = Autodesk.Revit.DB.SketchPlane.Create(this.DocTemplate, geomPlane);
            }

            Sweep sweep = null;

            // New sweeps can only be created in family documents. A project document throws.
            if (this.DocTemplate.IsFamilyDocument)
            {
                CurveArrArray curveArrArray = new CurveArrArray();
                CurveArray curveArray = new CurveArray();

                // Create Simple Arc and Curves
                XYZ pt0 = new XYZ(0.0, 0.0, 0.0);
                XYZ pt1 = new XYZ(2.0, 0.0, 0.0);
                XYZ pt2 = new XYZ(1.0, 1.0, 0.0);

                curveArray.Append(
                        Autodesk.Revit.DB.Arc.Create(
                            pt1, 1, 0,
                            180,
                            XYZ.BasisX, XYZ.BasisY));

                curveArray.Append(
                        Autodesk.Revit.DB.Arc.Create(
                            pt0, pt2, pt1));

                curveArrArray.Append(curveArray);

                SweepProfile sweepProfileOpen =
                    _app.Create.NewCurveLoopsProfile(curveArrArray);

                // Create a sketch to define a path.
                XYZ pt0A = new XYZ(5.0, 0.0, 0.0);
                XYZ pt2A = new XYZ(0.0, 5.0, 0.0);
                XYZ pt3A = new XYZ(-5.0, 0.0, 0.0);
                XYZ pt4A = new XYZ(0, -5.0, 0.0);

                Curve curve1 =
                    Autodesk.Revit.DB.Line.CreateBound(
                        pt0A, pt2A);

                Curve curve2 =
                    Autodesk.Revit.DB.Line.CreateBound(
                        pt2A, pt3A);

                Curve curve3 =
                    Autodesk.Revit.DB.Line.CreateBound(
                        pt3A, pt4A);

                CurveArray curveArrayPath = new CurveArray();
                curveArrayPath.Append(curve1);
                curveArrayPath.Append(curve2);
                curveArrayPath.Append(curve3);

                CheckItemForLength(curveArrayPath);
                // Create the new sweep curve.
                CheckItemForLength(sweepProfileOpen);
                sweep =
                    this.DocTemplate.FamilyCreate.NewSweep(
                        true,
                        curveArrayPath,
                        sketchPlane,
                        sweepProfileOpen,
                        0,
                        ProfilePlaneLocation.Start);

                CheckItemForLength(sweep.PathSketch.Profile);
                CheckItemForLength(sweep.ProfileSketch.Profile);

                int iSplitIndex = -1;
                ProfilePlaneLocation iStartOrMid = ProfilePlaneLocation.Start;
                XYZ origin;
                XYZ vecTangent;
                FindSplitIndex(
                        sweep.ProfileSketch.SketchPlane.GetPlane(),
                        sweep.PathSketch.Profile[0],
                        out iSplitIndex,
                        out iStartOrMid,
                        out origin,
                        out vecTangent);

                // This check runs only after sweep has already been dereferenced above.
                if (sweep == null)
                {
                    throw new Exception("sweep is null");
                }
            }
            else
            {
                throw new Exception("a_Form is a project family form");
            }

            return sweep;
        }

        private Sweep Internal_CreateSweep2_For(Sweep a_Sweep)
        {
            SketchPlane sketchPlane = null;
            {
                Plane geomPlane =
                    Plane.CreateByOriginAndBasis(
                        XYZ.Zero,
                        XYZ.BasisX,
                        XYZ.BasisY);
                sketchPlane = Autodesk.Revit.DB.SketchPlane.Create(this.DocTemplate, geomPlane);
            }

            Sweep sweep = null;

            if (this.DocTemplate.IsFamilyDocument)
            {
                CurveArrArray curveArrArray = new CurveArrArray();
                CurveArray curveArray = new CurveArray();

                // Create Simple rect curves
                XYZ pt0 = new XYZ(0.0, 0.0, 0.0);
                XYZ pt1 = new XYZ(1.0, 0.0, 0.0);
                XYZ pt2 = new XYZ(1.0, 1.0, 0.0);
                XYZ pt3 = new XYZ(0, 1.0, 0.0);

                curveArray.Append(
                        Autodesk.Revit.DB.Line.CreateBound(pt0, pt1));
                curveArray.Append(
                        Autodesk.Revit.DB.Line.CreateBound(pt1, pt2));
                curveArray.Append(
                        Autodesk.Revit.DB.Line.CreateBound(pt2, pt3));
                curveArray.Append(
                        Autodesk.Revit.DB.Line.CreateBound(pt3, pt0));

                curveArrArray.Append(curveArray);

                SweepProfile sweepProfileOpen =
                    _app.Create.NewCurveLoopsProfile(curveArrArray);

                // Create a sketch to define a path.
                XYZ pt0A = new XYZ(5.0, 0.0, 0.0);
                XYZ pt1A = new XYZ(5.0, 5.0, 0.0);


                CurveArray curveArrayPath = new CurveArray();
                curveArrayPath.Append(
                        Autodesk.Revit.DB.Line.CreateBound(pt0A, pt1A));


                CheckItemForLength(curveArrayPath);
                // Create the new sweep curve.
                CheckItemForLength(sweepProfileOpen);

                sweep =
                    this.DocTemplate.FamilyCreate.NewSweep(
                        true,
                        curveArrayPath,
                        sketchPlane,
                        sweepProfileOpen,
                        0,
                        ProfilePlaneLocation.Start);

                CheckItemForLength(sweep.PathSketch.Profile);
                CheckItemForLength(sweep.ProfileSketch.Profile);

                int iSplitIndex = -1;
                ProfilePlaneLocation iStartOrMid = ProfilePlaneLocation.Start;
                XYZ origin;
                XYZ vecTangent;
                FindSplitIndex(
                        sweep.ProfileSketch.SketchPlane.GetPlane(),
                        sweep.PathSketch.Profile[0],
                        out iSplitIndex,
                        out iStartOrMid,
                        out origin,
                        out vecTangent);

                if (sweep == null)
                {
                    throw new Exception("sweep is null");
                }
            }
            else
            {
                throw new Exception("a_Form is a project family form");
            }

            return sweep;
        }


        private Sweep Internal_CreateSweep3_For(Sweep a_Sweep)
        {
            SketchPlane sketchPlane = null;
            {
                Plane geomPlane =
                    Plane.CreateByOriginAndBasis(
                        XYZ.Zero,
                        XYZ.BasisX,
                        XYZ.BasisY);
                sketchPlane = Autodesk.Revit.DB.SketchPlane.Create(this.DocTemplate, geomPlane);
            }

            Sweep sweep = null;

            if (this.DocTemplate.IsFamilyDocument)
            {
                CurveArrArray curveArrArray = new CurveArrArray();
                CurveArray curveArray = new CurveArray();

                curveArray.Append(
                        Autodesk.Revit.DB.Arc.Create(
                            new XYZ(2.0, 0.0, 0.0),
                            1,
                            0, Math.PI, XYZ.BasisX, XYZ.BasisY));

                curveArray.Append(
                        Autodesk.Revit.DB.Arc.Create(
                            new XYZ(2.0, 0.0, 0.0), 
                            1, 
                            Math.PI, 2 * Math.PI, 
                            XYZ.BasisX, XYZ.BasisY));

                curveArrArray.Append(curveArray);

                SweepProfile sweepProfileOpen =
                    _app.Create.NewCurveLoopsProfile(curveArrArray);

                // Create a sketch to define a path.
                CurveArray curveArrayPath = new CurveArray();
                XYZ pt0A = new XYZ(5.0, 2.0, 0.0);
                XYZ pt1A = new XYZ(5.0, 5.0, 0.0);
                curveArrayPath.Append(Autodesk.Revit.DB.Line.CreateBound(pt0A, pt1A));

                this.DocTemplate.FamilyCreate.NewModelCurve(
                        Autodesk.Revit.DB.Line.CreateBound(
                        new XYZ(-20, 0, 0),
                        new XYZ(20, 0, 0)),
                        sketchPlane);

                this.DocTemplate.FamilyCreate.NewModelCurve(
                        Autodesk.Revit.DB.Line.CreateBound(
                        new XYZ(0, -20, 0),
                        new XYZ(0, 20, 0)),
                        sketchPlane);

                this.DocTemplate.FamilyCreate.NewModelCurveArray(curveArrayPath, sketchPlane);

                CheckItemForLength(curveArrayPath);
                // Create the new sweep curve.
                CheckItemForLength(sweepProfileOpen);
                sweep =
                    this.DocTemplate.FamilyCreate.NewSweep(
                        true,
                        curveArrayPath,
                        sketchPlane,
                        sweepProfileOpen,
                        0,
                        ProfilePlaneLocation.Start);

                CheckItemForLength(sweep.PathSketch.Profile);
                CheckItemForLength(sweep.ProfileSketch.Profile);

                int iSplitIndex = -1;
                ProfilePlaneLocation iStartOrMid = ProfilePlaneLocation.Start;
                XYZ origin;
                XYZ vecTangent;
                FindSplitIndex(
                        sweep.ProfileSketch.SketchPlane.GetPlane(),
                        sweep.PathSketch.Profile[0],
                        out iSplitIndex,
                        out iStartOrMid,
                        out origin,
                        out vecTangent);

                // Built from the new sweep's profile plane. Its inverse maps the source profile
                // into that plane's local coordinates.
                Transform transform = Transform.Identity;

                transform.BasisX = sweep.ProfileSketch.SketchPlane.GetPlane().XVec;
                transform.BasisY = sweep.ProfileSketch.SketchPlane.GetPlane().YVec;
                transform.BasisZ = sweep.ProfileSketch.SketchPlane.GetPlane().Normal;
                transform.Origin = sweep.ProfileSketch.SketchPlane.GetPlane().Origin;
                CurveArrArray profilesTransformed = GetProfileTransformed(a_Sweep.ProfileSketch.Profile, transform.Inverse);
                CheckItemForLength(profilesTransformed);

                if (sweep == null)
                {
                    throw new Exception("sweep is null");
                }
            }
            else
            {
                throw new Exception("a_Form is a project family form");
            }

            return sweep;
        }

        /// <summary>
        /// Looks for the path curve that meets the profile plane and runs along its normal, testing
        /// at the start, middle and end of each curve. Tolerances are 0.001 rad and 0.001 length
        /// units.
        /// </summary>
        private void FindSplitIndex(Plane plane, CurveArray source, out int iSplitIndex, out ProfilePlaneLocation iStartOrMid, out XYZ origin, out XYZ vecTangent)
        {
            iSplitIndex = -1;
            iStartOrMid = ProfilePlaneLocation.Start;

            origin = XYZ.Zero;
            vecTangent = XYZ.Zero;
            
            List<Curve> a_Curves = source.Cast<Curve>().ToList();

            for (int iCurve = 0; iCurve < a_Curves.Count; iCurve++)
            {
                Curve a_Curve = a_Curves[iCurve];

                XYZ curvePlaneNormal = plane.Normal.Normalize();
                // Direction over a small step at normalized parameters 0 to 0.001 approximates the
                // start tangent. The middle and end checks use the same 0.001 step.
                XYZ curveStartVec = (
                    a_Curve.Evaluate(0.001, true) -
                    a_Curve.Evaluate(0.0, true)).Normalize();
                XYZ curveMidVec = (
                    a_Curve.Evaluate(0.5005, true) -
                    a_Curve.Evaluate(0.4995, true)).Normalize();
                XYZ curveEndVec = (
                    a_Curve.Evaluate(1, true) -
                    a_Curve.Evaluate(0.999, true)).Normalize();

                XYZ xyzPlaneOrigin = plane.Origin;
                XYZ xyzCurveOrigin = (a_Curve).GetEndPoint(0);
                XYZ xyzCurveMid = a_Curve.Evaluate(0.5, true);
                XYZ xyzCurveEnd = (a_Curve).GetEndPoint(1);

                // Later matches overwrite earlier ones, so the last matching curve and the last
                // matching location in test order win. If nothing matches, the index stays -1.
                if (curvePlaneNormal.AngleTo(curveStartVec) < 0.001 &&
                        xyzPlaneOrigin.DistanceTo(xyzCurveOrigin) < 0.001)
                {
                    iStartOrMid = ProfilePlaneLocation.Start;
                    iSplitIndex = iCurve;

                    Transform derivatives = a_Curve.ComputeDerivatives(0, true);
                    origin = derivatives.Origin;
                    vecTangent = derivatives.BasisX;
                }
                if (curvePlaneNormal.AngleTo(curveMidVec) < 0.001 &&
                       xyzPlaneOrigin.DistanceTo(xyzCurveMid) < 0.001)
                {
                    iStartOrMid = ProfilePlaneLocation.Middle;
                    iSplitIndex = iCurve;
                    
                    // The derivatives are always taken at parameter 0, even when the match was at
                    // the middle or end.
                    Transform derivatives = a_Curve.ComputeDerivatives(0, true);
                    origin = derivatives.Origin;
                    vecTangent = derivatives.BasisX;
                }
                if (curvePlaneNormal.AngleTo(curveEndVec) < 0.001 &&
                       xyzPlaneOrigin.DistanceTo(xyzCurveEnd) < 0.001)
                {
                    iStartOrMid = ProfilePlaneLocation.End;
                    iSplitIndex = iCurve;

                    Transform derivatives = a_Curve.ComputeDerivatives(0, true);
                    origin = derivatives.Origin;
                    vecTangent = derivatives.BasisX;
                }
            }

        }

        private CurveArrArray GetProfileTransformed(CurveArrArray source, Transform transform)
        {
            CurveArrArray a_CurveArrArray = new CurveArrArray();
            
            foreach (CurveArray a_CurveArray in source)
            {
                CurveArray a_CurveArrayNew = new CurveArray();
                foreach (Curve a_Curve in a_CurveArray)
                {
                    Curve curve = a_Curve.CreateTransformed(transform);
                    a_CurveArrayNew.Append(curve);
                }

                a_CurveArrArray.Append(a_CurveArrayNew);
            }
            return a_CurveArrArray;
        }

        /// <summary>
        /// Swept blends are not copied. Only an error is logged.
        /// </summary>
        private SweptBlend CreateSweptBlend_For(SweptBlend a_SweptBlend)
        {
            this.Errors.Add(this.DocTemplate.Title + ": ".PadRight(50) + _FamilyTemplatePath.Name);
            return null;
        }

        /// <summary>
        /// Creates model curves for the given curves on a sketch plane raised by the given height
        /// </summary>
        private void CreateModelCurvesAtHeight_For(CurveArray a_CurveArray, Autodesk.Revit.DB.Plane a_Plane, double a_dHeight)
        {
            SketchPlane a_SketchPlane = GetSuitableOrMyNewSketchPlane_For(
                    true,
                    a_Plane.Normal,
                    new XYZ(a_Plane.Origin.X, a_Plane.Origin.Y, a_Plane.Origin.Z + a_dHeight));

            foreach (Curve a_Curve in a_CurveArray)
            {
                this.Create.NewModelCurve(a_Curve, a_SketchPlane);
            }
        }

        /// <summary>
        /// Returns null for a null or empty profile. Otherwise only loop 0 is copied and moved by
        /// the given height.
        /// </summary>
        private CurveArray GetBoundForProfile_For(CurveArrArray a_CurveArrArray, double a_dHeightOfNewPlane)
        {
            CurveArray a_CurveArray = null;
            if (a_CurveArrArray != null && a_CurveArrArray.Size > 0)
            {
                a_CurveArray = new CurveArray();
                foreach (Curve a_Curve in a_CurveArrArray[0])
                {
                    Curve a_CurveNew = GetCurveWithNewHeight_For(a_Curve, a_dHeightOfNewPlane);
                    a_CurveArray.Append(a_CurveNew);
                }
            }

            return a_CurveArray;
        }

        /// <summary>
        /// Curves other than Arc and Line are shifted along world Z like a line.
        /// </summary>
        private Curve GetCurveWithNewHeight_For(Curve a_Curve, double a_NewHeight)
        {
            Curve curveHeight = null;
            if (a_Curve is Arc)
            {
                Arc arc = a_Curve as Arc;
                XYZ p1 = arc.GetEndPoint(0) - arc.Center;
                XYZ p2 = arc.GetEndPoint(1) - arc.Center;

                // Recovers end angles from the X and Y of world coordinates. This holds only for
                // arcs whose plane is horizontal with a world X axis. Example: an end at (0,1)
                // relative to the center gives +π/2. The end angle is moved a full turn past the
                // start when it does not lie beyond it.
                double val1 = Math.Atan2(p1.Y, p1.X);
                double val2 = Math.Atan2(p2.Y, p2.X);
                if (val2 <= val1)
                {
                    val2 += 2 * Math.PI;
                }

                // Arcs move along their own normal, but lines move along world Z. The two agree
                // only for horizontal sketches.
                XYZ center = arc.Center + a_NewHeight * arc.Normal;

                curveHeight = Arc.Create(
                        Plane.CreateByNormalAndOrigin(arc.Normal, center),
                        arc.Radius,
                        val1 < val2 ? val1 : val2,
                        val1 < val2 ? val2 : val1);
            }
            else if (a_Curve is Autodesk.Revit.DB.Line)
            {
                Autodesk.Revit.DB.Line line = a_Curve as Autodesk.Revit.DB.Line;

                XYZ p1 = (line).GetEndPoint(0) + new XYZ(0, 0, a_NewHeight);
                XYZ p2 = (line).GetEndPoint(1) + new XYZ(0, 0, a_NewHeight);

                curveHeight = Autodesk.Revit.DB.Line.CreateBound(p1, p2);
            }
            else
            {
                curveHeight = a_Curve.CreateTransformed(Autodesk.Revit.DB.Transform.CreateTranslation(new XYZ(0, 0, a_NewHeight)));
            }

            return curveHeight;
        }

        private SketchPlane GetSuitableOrMyNewSketchPlane_For(
                    bool a_bIsSuitableForModelElements,
                    XYZ a_xyzNormal,
                    XYZ a_xyzOrigin)
        {
            SketchPlane a_SketchPlane = null;

            a_SketchPlane =
                ElementQueries.GetElementsOfClass<SketchPlane>(this.DocTemplate).FirstOrDefault(item =>
                    item.IsSuitableForModelElements == a_bIsSuitableForModelElements &&
                    item.GetPlane().Normal == a_xyzNormal &&
                    item.GetPlane().Origin == a_xyzOrigin);

            if (a_SketchPlane == null)
            {
                Plane a_Plane =
                    Plane.CreateByNormalAndOrigin(
                    a_xyzNormal,
                    a_xyzOrigin);

                a_SketchPlane = SketchPlane.Create(this.DocTemplate, a_Plane);
            }
            return a_SketchPlane;
        }

        private void CopyProperties_For(Element source, Element destinationElement)
        {
            foreach (Parameter parameter in source.Parameters)
            {
                try
                {
                    // Parameters are matched by name only. Only values with the same storage type
                    // on writable target parameters are copied.
                    if (destinationElement.ParametersMap.Contains(parameter.Definition.Name))
                    {
                        Parameter copyParam = destinationElement.ParametersMap[parameter.Definition.Name];

                        if (copyParam != null && !copyParam.IsReadOnly && parameter.StorageType == copyParam.StorageType)
                        {
                            switch (copyParam.StorageType)
                            {
                                case StorageType.String:
                                    copyParam.Set(parameter.AsString());
                                    break;
                                case StorageType.Integer:
                                    copyParam.Set(parameter.AsInteger());
                                    break;
                                case StorageType.Double:
                                    copyParam.Set(parameter.AsDouble());
                                    break;
                                // Element ids are not copied, because ids from the source document
                                // mean nothing in the target.
                                case StorageType.ElementId:
                                case StorageType.None:
                                    break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one parameter is logged, and the remaining parameters are still
                    // copied.
                    this.Errors.Add(ex.Message + " iTypeParam " + parameter.Definition.Name + " storageType " + parameter.StorageType.ToString() + " TOBE: COPY VALUE");
                }
            }
        }

        private void CheckItemForLength(CurveArray _CurveArray)
        {
            List<Curve> a_Curves = _CurveArray.Cast<Curve>().ToList();

            for (int iCurve = 0; iCurve < a_Curves.Count; iCurve++)
            {
                Curve a_Curve = a_Curves[iCurve];
            } // for iCurve


            return;
        }

        private void CheckItemForLength(CurveArrArray _CurveArrArray)
        {
            List<CurveArray> curveArrays = _CurveArrArray.Cast<CurveArray>().ToList();
            for (int iIndex = 0; iIndex < curveArrays.Count; iIndex++)
            {
                this.CheckItemForLength(curveArrays[iIndex]);
            }
        }

        /// <summary>
        /// Only curve-loop profiles are checked. Other profile kinds are ignored.
        /// </summary>
        private void CheckItemForLength(SweepProfile _SweepProfile)
        {
            if (_SweepProfile is CurveLoopsProfile)
            {
                CurveLoopsProfile profile = _SweepProfile as CurveLoopsProfile;
                CheckItemForLength(profile.Profile);
            }
        }

        public void Dispose()
        {
            // Closes without saving, so no change reaches the source file. The target document is
            // left open for the caller.
            if (_Doc != null)
            {
                _Doc.Close(false);
                _Doc.Dispose();
                _Doc = null;
            }
        }
    }

    #endregion

    #endregion
}

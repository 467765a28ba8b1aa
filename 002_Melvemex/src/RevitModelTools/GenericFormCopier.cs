namespace RevitModelTools
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.ExtensibleStorage;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.UI.Selection;
    using ALDLExchangeSystem;
    using ALDLXMLSystem;
    using ALGeometrySystem;
    using ALLanguageSystem;
    using ALTL;
    using ALTLGenericDTOSystem;
    using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
    using SCTLUserManagementSystem;
    using Rectangle = System.Drawing.Rectangle;
    using FontStyle = System.Drawing.FontStyle;

    /// <summary>
    /// Converter for revit GenericForm
    /// </summary>
    public class GenericFormCopier : MVVMSidV3.Data.Elements.ElementCopierBase<Autodesk.Revit.DB.GenericForm>
    {
        #region Public

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GenericFormCopier(FamilyCopyContext a) : base(a)
        {
        }
        /// <summary>
        /// Export to Revit.GenericForm
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<Autodesk.Revit.DB.GenericForm> CopyAll()
        {
            List<Autodesk.Revit.DB.GenericForm> ret = new List<Autodesk.Revit.DB.GenericForm>();
            // One conversion per source element; elements whose conversion fails or is unsupported
            // are left out, so the result may be shorter than the input.
            foreach (Autodesk.Revit.DB.GenericForm teltevexGenericForm in GetSourceElements())
            {
                Autodesk.Revit.DB.GenericForm revitGenericForm = Copy(teltevexGenericForm);
                if (revitGenericForm != null)
                {
                    ret.Add(revitGenericForm);
                }
            }
            return ret;
        }
        /// <summary>
        /// Export to Revit.GenericForm
        /// </summary>
        /// <param name="teltevexGenericForm"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Autodesk.Revit.DB.GenericForm Copy(Autodesk.Revit.DB.GenericForm teltevexGenericForm)
        {
            // Each element is tried as every subtype, and the first non-null cast in this order
            // decides which exporter runs; an element of none of these kinds produces no result.
            Autodesk.Revit.DB.Blend teltevexBlend = teltevexGenericForm as Autodesk.Revit.DB.Blend;
            Autodesk.Revit.DB.Extrusion teltevexExtrusion = teltevexGenericForm as Autodesk.Revit.DB.Extrusion;
            Autodesk.Revit.DB.Form teltevexForm = teltevexGenericForm as Autodesk.Revit.DB.Form;
            Autodesk.Revit.DB.Revolution teltevexRevolution = teltevexGenericForm as Autodesk.Revit.DB.Revolution;
            Autodesk.Revit.DB.Sweep teltevexSweep = teltevexGenericForm as Autodesk.Revit.DB.Sweep;
            Autodesk.Revit.DB.SweptBlend teltevexSweptBlend = teltevexGenericForm as Autodesk.Revit.DB.SweptBlend;

            Autodesk.Revit.DB.GenericForm revitGenericForm = null;
            if (teltevexBlend != null)
            {
                revitGenericForm = ExportBlend(teltevexBlend);
            }
            else if (teltevexExtrusion != null)
            {
                revitGenericForm = ExportExtrusion(teltevexExtrusion);
            }
            else if (teltevexForm != null)
            {
                revitGenericForm = ExportForm(teltevexForm);
            }
            else if (teltevexRevolution != null)
            {
                revitGenericForm = ExportRevolution(teltevexRevolution);
            }
            else if (teltevexSweep != null)
            {
                revitGenericForm = ExportSweep(teltevexSweep);
            }
            else if (teltevexSweptBlend != null)
            {
                revitGenericForm = ExportSweptBlend(teltevexSweptBlend);
            }

            // Only a result that passes this check gets its parameters copied and its new id
            // recorded against the source id; anything else is reported as null to the caller.
            if (ElementHelpers.IsValid(revitGenericForm))
            {
                CopyParameterValues(teltevexGenericForm, revitGenericForm);
                // The source element id is mapped to the newly created id so later conversions can
                // look up the rebuilt element.
                GetIdMap().Register(((Autodesk.Revit.DB.Element)teltevexGenericForm).Id, revitGenericForm.Id);

            }
            else
            {
                revitGenericForm = null;
            }

            return revitGenericForm;
        }
        #endregion

        #region Private

        /// <summary>
        /// determine if a given extrusion has an extra StartOffset Parameter
        /// </summary>
        /// <param name="teltevexExtrusion"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool HasStartOffsetParameter(Autodesk.Revit.DB.Extrusion teltevexExtrusion) { return GetSourceFamily().HasStartOffsetParameter(teltevexExtrusion); }
        /// <summary>
        /// TeltevexBlend->RevitBlend
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Autodesk.Revit.DB.Blend ExportBlend(Autodesk.Revit.DB.Blend teltevexBlend)
        {
            bool isSolid = teltevexBlend.IsSolid;
            // Both profiles are measured from the bottom offset, so the bottom loop is shifted by
            // zero and the top by the height difference, e.g. bottom 2 and top 5 give offsets 0
            // and 3.
            Autodesk.Revit.DB.CurveArray topCurveArray = CreateOffsetCurveArray(teltevexBlend.TopProfile, teltevexBlend.TopOffset - teltevexBlend.BottomOffset);
            Autodesk.Revit.DB.CurveArray bottomArray = CreateOffsetCurveArray(teltevexBlend.BottomProfile, teltevexBlend.BottomOffset - teltevexBlend.BottomOffset);
            Autodesk.Revit.DB.Blend revitBlend = null;
            try
            {
                // The sketch plane is obtained before the transaction starts, so a failure there
                // reaches the catch and rolls back a transaction that was never started.
                Autodesk.Revit.DB.SketchPlane sketchPlane = GetContext().GetSketchPlaneCopier().GetMappedOrCopy(teltevexBlend.BottomSketch.SketchPlane);
                GetTransaction().Start();
                revitBlend = Create.NewBlend(isSolid, topCurveArray, bottomArray, sketchPlane);
                GetTransaction().Commit();
            }
            catch (Exception ex)
            {
                // Any exception rolls back and is logged with the document title; the blend then
                // stays null and the caller drops it.
                GetTransaction().RollBack();
                GetErrors().Add(GetTargetDocument().Title + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(248490) + ex.Message);
            }
            return revitBlend;
        }
        /// <summary>
        /// TeltevexExtrusion->RevitExtrusion
        /// Z軸に沿って押し出し
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Autodesk.Revit.DB.Extrusion ExportExtrusion(Autodesk.Revit.DB.Extrusion teltevexExtrusion)
        {
            Autodesk.Revit.DB.Extrusion revitExtrusion = null;
            // Extrusions that carry the extra start-offset parameter are skipped entirely and
            // return null without any log entry.
            if (!HasStartOffsetParameter(teltevexExtrusion))
            {
                bool isSolid = teltevexExtrusion.IsSolid;
                Autodesk.Revit.DB.CurveArrArray curveArrArray = teltevexExtrusion.Sketch.Profile;
                Autodesk.Revit.DB.SketchPlane sketchPlane = teltevexExtrusion.Sketch.SketchPlane;
                // Depth is the span between the offsets, e.g. start 1 and end 4 give 3; the
                // offsets are then set again explicitly so the result keeps the source start and
                // end positions, not just the depth.
                double distance = teltevexExtrusion.EndOffset - teltevexExtrusion.StartOffset;
                Autodesk.Revit.DB.XYZ normal = sketchPlane.GetPlane().Normal;

                // The sketch-plane normal is flipped to point upward (Z not negative), so the
                // extrusion is built along positive Z regardless of how the source plane was
                // oriented.
                if (normal.Z < 0)
                {
                    normal = normal.Negate();
                }
                try
                {
                    Autodesk.Revit.DB.SketchPlane skTeltevexSketchPlane = GetContext().GetSketchPlaneCopier().GetOrCreateWithNormal(sketchPlane, normal);
                    GetTransaction().Start();
                    revitExtrusion = Create.NewExtrusion(isSolid, curveArrArray, skTeltevexSketchPlane, distance);
                    revitExtrusion.StartOffset = teltevexExtrusion.StartOffset;
                    revitExtrusion.EndOffset = teltevexExtrusion.EndOffset;
                    GetTransaction().Commit();
                }
                catch (Exception ex)
                {
                    GetTransaction().RollBack();
                    GetErrors().Add(GetTargetDocument().Title +
                        MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(248542) + ex.Message);
                }
            }
            return revitExtrusion;
        }

        /// <summary>
        /// Not supported function, return null
        /// </summary>
        /// <param name="teltevexForm"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Autodesk.Revit.DB.Form ExportForm(Autodesk.Revit.DB.Form teltevexForm)
        {
            // Unsupported kind: a log line is written with the message padded to 50 characters
            // before the title, and null is returned.
            GetErrors().Add(GetTargetDocument().Title + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(248602).PadRight(50) + GetSourceDocument().Title);
            return null;
        }
        /// <summary>
        /// TeltevexRevolution->RevitRevolution
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Autodesk.Revit.DB.Revolution ExportRevolution(Autodesk.Revit.DB.Revolution teltevexRevolution)
        {
            bool isSolid = teltevexRevolution.IsSolid;
            Autodesk.Revit.DB.CurveArrArray curveArrArray = teltevexRevolution.Sketch.Profile;
            Autodesk.Revit.DB.SketchPlane sketchPlane = teltevexRevolution.Sketch.SketchPlane;
            // The axis is taken as a Line; a non-linear axis curve gives null here and the
            // creation call fails into the catch.
            Autodesk.Revit.DB.Line axis = ((Autodesk.Revit.DB.Curve)((Autodesk.Revit.DB.CurveElement)teltevexRevolution.Axis).GeometryCurve) as Autodesk.Revit.DB.Line;
            Autodesk.Revit.DB.Revolution revitRevolution = null;
            try
            {
                Autodesk.Revit.DB.SketchPlane skTeltevexSketchPlane = GetContext().GetSketchPlaneCopier().GetMappedOrCopy(sketchPlane);
                GetTransaction().Start();
                revitRevolution = Create.NewRevolution(isSolid, curveArrArray, skTeltevexSketchPlane, axis, teltevexRevolution.StartAngle, teltevexRevolution.EndAngle);
                GetTransaction().Commit();
            }
            catch (Exception ex)
            {
                GetTransaction().RollBack();
                GetErrors().Add(GetTargetDocument().Title + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(248658) + ex.Message);
            }
            return revitRevolution;
        }

        /// <summary>
        /// Not supported function, return null
        /// </summary>
        /// <param name="teltevexSweep"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Autodesk.Revit.DB.Sweep ExportSweep(Autodesk.Revit.DB.Sweep teltevexSweep)
        {
            // Sweeps are not converted; this logs the element as unsupported and returns null.
            GetErrors().Add(GetTargetDocument().Title + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(248720).PadRight(50) + GetSourceDocument().Title);
            return null;
        }

        /// <summary>
        /// スイープ　オプションなし
        /// </summary>
        /// <param name="teltevexSweep"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Autodesk.Revit.DB.Sweep CreateArcProfileSweep(Autodesk.Revit.DB.Sweep teltevexSweep)
        {

            Autodesk.Revit.DB.Sweep revitSweep = null;
            var plane = Autodesk.Revit.DB.Plane.CreateByOriginAndBasis(Autodesk.Revit.DB.XYZ.Zero, Autodesk.Revit.DB.XYZ.BasisX, Autodesk.Revit.DB.XYZ.BasisY);
            // The sketch plane is created on the XY plane before the family-document check, so it
            // is made even when the method then throws.
            var skploftSketchPlane = Autodesk.Revit.DB.SketchPlane.Create(GetTargetDocument(), plane);

            if (GetTargetDocument().IsFamilyDocument)
            {
                Autodesk.Revit.DB.CurveArrArray curveArrArray = new Autodesk.Revit.DB.CurveArrArray();
                Autodesk.Revit.DB.CurveArray curveArray = new Autodesk.Revit.DB.CurveArray();
                Autodesk.Revit.DB.XYZ p1 = new Autodesk.Revit.DB.XYZ(0, 0, 0);
                Autodesk.Revit.DB.XYZ p2 = new Autodesk.Revit.DB.XYZ(2, 0, 0);
                Autodesk.Revit.DB.XYZ p3 = new Autodesk.Revit.DB.XYZ(1, 1, 0);
                // Profile is two arcs built around (2,0,0) and through (0,0,0),(1,1,0),(2,0,0);
                // this is a fixed test shape, independent of the sweep argument.
                curveArray.Append(Autodesk.Revit.DB.Arc.Create(p2, 1, 0, 180, Autodesk.Revit.DB.XYZ.BasisX, Autodesk.Revit.DB.XYZ.BasisY));
                curveArray.Append(Autodesk.Revit.DB.Arc.Create(p1, p3, p2));
                curveArrArray.Append(curveArray);
                Autodesk.Revit.DB.SweepProfile skProfile = Application.Create.NewCurveLoopsProfile(curveArrArray);

                Autodesk.Revit.DB.XYZ p4 = new Autodesk.Revit.DB.XYZ(5, 0, 0);
                Autodesk.Revit.DB.XYZ p5 = new Autodesk.Revit.DB.XYZ(0, 5, 0);
                Autodesk.Revit.DB.XYZ p6 = new Autodesk.Revit.DB.XYZ(-5, 0, 0);
                Autodesk.Revit.DB.XYZ p7 = new Autodesk.Revit.DB.XYZ(0, -5, 0);

                Autodesk.Revit.DB.Curve curve1 = Autodesk.Revit.DB.Line.CreateBound(p4, p5);
                Autodesk.Revit.DB.Curve curve2 = Autodesk.Revit.DB.Line.CreateBound(p5, p6);
                Autodesk.Revit.DB.Curve curve3 = Autodesk.Revit.DB.Line.CreateBound(p6, p7);

                Autodesk.Revit.DB.CurveArray skCurveArray = new Autodesk.Revit.DB.CurveArray();

                skCurveArray.Append(curve1);
                skCurveArray.Append(curve2);
                skCurveArray.Append(curve3);

                print(skCurveArray);
                print(skProfile);
                revitSweep = GetTargetDocument().FamilyCreate.NewSweep(true, skCurveArray, skploftSketchPlane, skProfile, 0, Autodesk.Revit.DB.ProfilePlaneLocation.Start);

                print(revitSweep.PathSketch.Profile);
                print(revitSweep.ProfileSketch.Profile);

                int i;
                Autodesk.Revit.DB.ProfilePlaneLocation location;
                Autodesk.Revit.DB.XYZ origin;
                Autodesk.Revit.DB.XYZ basisAxis;
                SearchCurveByProfile(
                    revitSweep.ProfileSketch.SketchPlane.GetPlane(),
                    revitSweep.PathSketch.Profile[0],
                    out i,
                    out location,
                    out origin,
                    out basisAxis);

                // This check runs after the sweep has already been dereferenced, so a null result
                // fails earlier with a null reference instead of this message.
                if (revitSweep == null)
                {
                    throw new Exception(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(248778));
                }

            }
            else
            {
                // Sweeps can only be created through FamilyCreate, which requires a family
                // document.
                throw new Exception(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(248840));
            }

            return revitSweep;
        }

        /// <summary>
        /// スイープ　オプションなし
        /// </summary>
        /// <param name="teltevexSweep"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Autodesk.Revit.DB.Sweep CreateRectangleProfileSweep(Autodesk.Revit.DB.Sweep teltevexSweep)
        {

            Autodesk.Revit.DB.Sweep revitSweep = null;
            var plane = Autodesk.Revit.DB.Plane.CreateByOriginAndBasis(Autodesk.Revit.DB.XYZ.Zero, Autodesk.Revit.DB.XYZ.BasisX, Autodesk.Revit.DB.XYZ.BasisY);
            var skploftSketchPlane = Autodesk.Revit.DB.SketchPlane.Create(GetTargetDocument(), plane);

            if (GetTargetDocument().IsFamilyDocument)
            {
                Autodesk.Revit.DB.CurveArrArray curveArrArray = new Autodesk.Revit.DB.CurveArrArray();
                Autodesk.Revit.DB.CurveArray curveArray = new Autodesk.Revit.DB.CurveArray();
                Autodesk.Revit.DB.XYZ p1 = new Autodesk.Revit.DB.XYZ(0, 0, 0);
                Autodesk.Revit.DB.XYZ p2 = new Autodesk.Revit.DB.XYZ(1, 0, 0);
                Autodesk.Revit.DB.XYZ p3 = new Autodesk.Revit.DB.XYZ(1, 1, 0);
                Autodesk.Revit.DB.XYZ p4 = new Autodesk.Revit.DB.XYZ(0, 1, 0);

                // Fixed unit square profile with corners (0,0,0) to (1,1,0), swept along the
                // single line (5,0,0)-(5,5,0).
                curveArray.Append(Autodesk.Revit.DB.Line.CreateBound(p1, p2));
                curveArray.Append(Autodesk.Revit.DB.Line.CreateBound(p2, p3));
                curveArray.Append(Autodesk.Revit.DB.Line.CreateBound(p3, p4));
                curveArray.Append(Autodesk.Revit.DB.Line.CreateBound(p4, p1));
                curveArrArray.Append(curveArray);
                Autodesk.Revit.DB.SweepProfile skProfile = Application.Create.NewCurveLoopsProfile(curveArrArray);


                Autodesk.Revit.DB.CurveArray skCurveArray = new Autodesk.Revit.DB.CurveArray();
                Autodesk.Revit.DB.XYZ p5 = new Autodesk.Revit.DB.XYZ(5, 0, 0);
                Autodesk.Revit.DB.XYZ p6 = new Autodesk.Revit.DB.XYZ(5, 5, 0);
                skCurveArray.Append(Autodesk.Revit.DB.Line.CreateBound(p5, p6));

                print(skCurveArray);
                print(skProfile);
                revitSweep = GetTargetDocument().FamilyCreate.NewSweep(true, skCurveArray, skploftSketchPlane, skProfile, 0, Autodesk.Revit.DB.ProfilePlaneLocation.Start);

                print(revitSweep.PathSketch.Profile);
                print(revitSweep.ProfileSketch.Profile);

                int i;
                Autodesk.Revit.DB.ProfilePlaneLocation location;
                Autodesk.Revit.DB.XYZ origin;
                Autodesk.Revit.DB.XYZ basisAxis;
                SearchCurveByProfile(
                    revitSweep.ProfileSketch.SketchPlane.GetPlane(),
                    revitSweep.PathSketch.Profile[0],
                    out i,
                    out location,
                    out origin,
                    out basisAxis);

                


                if (revitSweep == null)
                {
                    throw new Exception(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(248778));
                }

            }
            else
            {
                throw new Exception(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(248840));
            }

            return revitSweep;
        }
        
        /// <summary>
        /// スイープ　ロフト
        /// </summary>
        /// <param name="teltevexSweep"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Autodesk.Revit.DB.Sweep CreateLoftSweep(Autodesk.Revit.DB.Sweep teltevexSweep)
        {

            Autodesk.Revit.DB.Sweep revitSweep = null;
            var plane = Autodesk.Revit.DB.Plane.CreateByOriginAndBasis(Autodesk.Revit.DB.XYZ.Zero, Autodesk.Revit.DB.XYZ.BasisX, Autodesk.Revit.DB.XYZ.BasisY);
            var skploftSketchPlane = Autodesk.Revit.DB.SketchPlane.Create(GetTargetDocument(), plane);

            if (GetTargetDocument().IsFamilyDocument)
            {
                Autodesk.Revit.DB.CurveArrArray curveArrArray = new Autodesk.Revit.DB.CurveArrArray();
                Autodesk.Revit.DB.CurveArray curveArray = new Autodesk.Revit.DB.CurveArray();

                // Two half arcs of radius 1 about (2,0,0), 0 to pi and pi to 2pi, form one closed
                // circular loop.
                curveArray.Append(Autodesk.Revit.DB.Arc.Create(
                    new Autodesk.Revit.DB.XYZ(2, 0, 0),
                    1, 0, Math.PI,
                    Autodesk.Revit.DB.XYZ.BasisX,
                    Autodesk.Revit.DB.XYZ.BasisY));

                curveArray.Append(Autodesk.Revit.DB.Arc.Create(
                    new Autodesk.Revit.DB.XYZ(2, 0, 0),
                    1, Math.PI, Math.PI * 2,
                    Autodesk.Revit.DB.XYZ.BasisX,
                    Autodesk.Revit.DB.XYZ.BasisY));

                curveArrArray.Append(curveArray);
                Autodesk.Revit.DB.SweepProfile skProfile = Application.Create.NewCurveLoopsProfile(curveArrArray);

                Autodesk.Revit.DB.CurveArray skCurveArray = new Autodesk.Revit.DB.CurveArray();
                
                Autodesk.Revit.DB.XYZ pt1 = new Autodesk.Revit.DB.XYZ(5, 2, 0);
                Autodesk.Revit.DB.XYZ pt2 = new Autodesk.Revit.DB.XYZ(5, 5, 0);

                skCurveArray.Append(Autodesk.Revit.DB.Line.CreateBound(pt1, pt2));
                
                

                print(skCurveArray);

                print(skProfile);

                
                // Reference lines along X and Y, 40 units long through the origin, plus the path
                // itself are drawn as model curves on the same plane.
                GetTargetDocument().FamilyCreate.NewModelCurve(Autodesk.Revit.DB.Line.CreateBound(
                    new Autodesk.Revit.DB.XYZ(-20,0,0), 
                    new Autodesk.Revit.DB.XYZ(20,0,0)), skploftSketchPlane);
                GetTargetDocument().FamilyCreate.NewModelCurve(Autodesk.Revit.DB.Line.CreateBound(
                    new Autodesk.Revit.DB.XYZ(0, -20, 0),
                    new Autodesk.Revit.DB.XYZ(0, 20, 0)), skploftSketchPlane);

                GetTargetDocument().FamilyCreate.NewModelCurveArray(skCurveArray, skploftSketchPlane);

                revitSweep = GetTargetDocument().FamilyCreate.NewSweep(true, skCurveArray, skploftSketchPlane, skProfile, 0, Autodesk.Revit.DB.ProfilePlaneLocation.Start);

                print(revitSweep.PathSketch.Profile);
                print(revitSweep.ProfileSketch.Profile);
                
                int i;
                Autodesk.Revit.DB.ProfilePlaneLocation location;
                Autodesk.Revit.DB.XYZ origin;
                Autodesk.Revit.DB.XYZ basisAxis;

                SearchCurveByProfile(
                    revitSweep.ProfileSketch.SketchPlane.GetPlane(),
                    revitSweep.PathSketch.Profile[0],
                    out i,
                    out location,
                    out origin,
                    out basisAxis);

                // Frame of the created profile plane; its inverse maps the source profile from
                // world coordinates into that plane's local 2D system.
                Autodesk.Revit.DB.Transform T = Autodesk.Revit.DB.Transform.Identity;
                T.BasisX = revitSweep.ProfileSketch.SketchPlane.GetPlane().XVec;
                T.BasisY = revitSweep.ProfileSketch.SketchPlane.GetPlane().YVec;
                T.BasisZ = revitSweep.ProfileSketch.SketchPlane.GetPlane().Normal;
                T.Origin = revitSweep.ProfileSketch.SketchPlane.GetPlane().Origin;

                Autodesk.Revit.DB.CurveArrArray arrArr = CurveLoopHelpers.TransformLoops(teltevexSweep.ProfileSketch.Profile, GetTargetDocument(), T.Inverse);

                print(arrArr);
                if (revitSweep == null)
                {
                    throw new Exception(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(248778));
                }

            }
            else
            {
                throw new Exception(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(248840));
            }

            return revitSweep;
        }
        
        /// <summary>
        /// 2Dベースの座標系 profile
        /// </summary>
        /// <param name="plane"></param>
        /// <param name="CurveArray"></param>
        /// <param name="i"></param>
        /// <param name="location"></param>
        /// <param name="origin"></param>
        /// <param name="basisAxis"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SearchCurveByProfile(Autodesk.Revit.DB.Plane plane, Autodesk.Revit.DB.CurveArray CurveArray, out int i, out Autodesk.Revit.DB.ProfilePlaneLocation location, out Autodesk.Revit.DB.XYZ origin, out Autodesk.Revit.DB.XYZ basisAxis)
        {
            // Defaults when no curve meets the plane: i stays -1, location Start, origin and
            // basisAxis zero vectors; callers must check i before using the other outputs.
            i = -1;
            location = Autodesk.Revit.DB.ProfilePlaneLocation.Start;
            origin = Autodesk.Revit.DB.XYZ.Zero;
            basisAxis = Autodesk.Revit.DB.XYZ.Zero;

            var CurveArraylist = CurveArray.Cast<Autodesk.Revit.DB.Curve>().ToList();

            for (int ii = 0; ii < CurveArraylist.Count; ii++)
            {
                var skProfileCurve = CurveArraylist[ii];

                Autodesk.Revit.DB.XYZ splaneXYZN = plane.Normal.Normalize();
                // Tangents are approximated by normalized chords over a 0.001 slice of the
                // normalized parameter, so a curve only matches when its tangent at that end is
                // parallel to the plane normal within 0.001 radians.
                Autodesk.Revit.DB.XYZ crvStartPointF = (skProfileCurve.Evaluate(1.0 / 1000, true) - skProfileCurve.Evaluate(0, true)).Normalize();
                // Direction sampled across the parameter span 0.4995 to 0.5005, centred on the
                // point tested as Middle against the plane origin.
                Autodesk.Revit.DB.XYZ crvStartPointM = (skProfileCurve.Evaluate(0.5005, true) - skProfileCurve.Evaluate(0.4995, true)).Normalize();
                Autodesk.Revit.DB.XYZ crvStartPointL = (skProfileCurve.Evaluate(1, true) - skProfileCurve.Evaluate(1 - 1.0 / 1000, true)).Normalize();

                Autodesk.Revit.DB.XYZ Porigin = plane.Origin;
                Autodesk.Revit.DB.XYZ PointS = skProfileCurve.GetEndPoint(0);
                Autodesk.Revit.DB.XYZ PointM = skProfileCurve.Evaluate(0.5, true);
                Autodesk.Revit.DB.XYZ PointE = skProfileCurve.GetEndPoint(1);

                // The three tests are independent and not else-linked, so when several match, the
                // last match wins: End over Middle over Start.
                if (splaneXYZN.AngleTo(crvStartPointF) < 0.001 && Porigin.DistanceTo(PointS) < 0.001)
                {
                    location = Autodesk.Revit.DB.ProfilePlaneLocation.Start;
                    i = ii;
                    Autodesk.Revit.DB.Transform t = skProfileCurve.ComputeDerivatives(0, true);
                    origin = t.Origin;
                    basisAxis = t.BasisX;
                }
                if (splaneXYZN.AngleTo(crvStartPointM) < 0.001 && Porigin.DistanceTo(PointM) < 0.001)
                {
                    location = Autodesk.Revit.DB.ProfilePlaneLocation.Middle;
                    i = ii;
                    // The frame is always taken at parameter 0 even for Middle and End matches, so
                    // origin is the curve start point and basisAxis its first derivative in every
                    // case.
                    Autodesk.Revit.DB.Transform t = skProfileCurve.ComputeDerivatives(0, true);
                    origin = t.Origin;
                    basisAxis = t.BasisX;
                }
                if (splaneXYZN.AngleTo(crvStartPointL) < 0.001 && Porigin.DistanceTo(PointE) < 0.001)
                {
                    location = Autodesk.Revit.DB.ProfilePlaneLocation.End;
                    i = ii;
                    Autodesk.Revit.DB.Transform t = skProfileCurve.ComputeDerivatives(0, true);
                    origin = t.Origin;
                    basisAxis = t.BasisX;
                }
            }

        }
        
        /// <summary>
        /// Not supported function, return null
        /// </summary>
        /// <param name="teltevexSweptBlend"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Autodesk.Revit.DB.SweptBlend ExportSweptBlend(Autodesk.Revit.DB.SweptBlend teltevexSweptBlend)
        {
            // Swept blends are not converted; this logs the element as unsupported and returns
            // null.
            GetErrors().Add(GetTargetDocument().Title + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(248962).PadRight(50) + GetSourceDocument().Title);
            return null;
        }

        /// <summary>
        /// 閉じたCurveArrayを平行移動させた平面上にModelCurveを作成する
        /// </summary>
        /// <param name="curveArray"></param>
        /// <param name="plane"></param>
        /// <param name="distance"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateOffsetModelCurves(Autodesk.Revit.DB.CurveArray curveArray, Autodesk.Revit.DB.Plane plane, double distance)
        {
            // The offset plane keeps the given normal but moves the origin along world Z only,
            // e.g. origin (1,2,3) with distance 4 gives (1,2,7).
            var topsketchPlane = FindOrCreateSketchPlane(true, plane.Normal, new Autodesk.Revit.DB.XYZ(plane.Origin.X, plane.Origin.Y, plane.Origin.Z + distance));

            foreach (Autodesk.Revit.DB.Curve curve in curveArray)
            {
                Create.NewModelCurve(curve, topsketchPlane);
            }
        }

        /// <summary>
        /// 閉じたCurveArrArrayのプロフィールからCurveArrayを作成する、オフセットはプロフィールを作成して行う
        /// </summary>
        /// <param name="curveArrArray"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Autodesk.Revit.DB.CurveArray CreateOffsetCurveArray(Autodesk.Revit.DB.CurveArrArray curveArrArray, double offset)
        {
            Autodesk.Revit.DB.CurveArray topProfileArray = null;
            if (curveArrArray != null && curveArrArray.Size > 0)
            {
                topProfileArray = new Autodesk.Revit.DB.CurveArray();
                // Only the first loop of the profile is used; inner loops are dropped. Null or
                // empty input returns null rather than an empty array.
                foreach (Autodesk.Revit.DB.Curve curve in curveArrArray[0])
                {
                    Autodesk.Revit.DB.Curve CP = CreateOffsetCurve(curve, offset);
                    topProfileArray.Append(CP);
                }
            }
            return topProfileArray;
        }

        /// <summary>
        /// CurveをオフセットしたCurveを作成する。主にCreateOffsetCurveArray関数で使用
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Autodesk.Revit.DB.Curve CreateOffsetCurve(Autodesk.Revit.DB.Curve curve, double offset)
        {
            Autodesk.Revit.DB.Curve offsetCurve = null;
            if (curve is Autodesk.Revit.DB.Arc)
            {
                Autodesk.Revit.DB.Arc arc = curve as Autodesk.Revit.DB.Arc;
                Autodesk.Revit.DB.XYZ startDirection = arc.GetEndPoint(0) - arc.Center;
                Autodesk.Revit.DB.XYZ endDirection = arc.GetEndPoint(1) - arc.Center;

                // Angles are rebuilt from the endpoint directions in world X/Y only, and the end
                // angle is moved a full turn past the start when it does not lie beyond it.
                double startAngle = Math.Atan2(startDirection.Y, startDirection.X);
                double endAngle = Math.Atan2(endDirection.Y, endDirection.X);
                if (endAngle <= startAngle)
                {
                    endAngle += 2 * Math.PI;
                }

                Autodesk.Revit.DB.XYZ normal = arc.Normal;
                // Arcs are shifted along their own normal, while lines are shifted along world Z;
                // both agree only for profiles lying in horizontal planes.
                Autodesk.Revit.DB.XYZ offsetOrigin = arc.Center + offset * normal;

                // The new arc always runs from the smaller to the larger recovered angle.
                offsetCurve = Autodesk.Revit.DB.Arc.Create(
                    Autodesk.Revit.DB.Plane.CreateByNormalAndOrigin(arc.Normal, offsetOrigin),
                    arc.Radius,
                    startAngle < endAngle ? startAngle : endAngle,
                    startAngle < endAngle ? endAngle : startAngle);
            }
            else if (curve is Autodesk.Revit.DB.Line)
            {
                Autodesk.Revit.DB.Line line = curve as Autodesk.Revit.DB.Line;
                Autodesk.Revit.DB.XYZ ptS = line.GetEndPoint(0) + new Autodesk.Revit.DB.XYZ(0, 0, offset);
                Autodesk.Revit.DB.XYZ ptE = line.GetEndPoint(1) + new Autodesk.Revit.DB.XYZ(0, 0, offset);

                offsetCurve = Autodesk.Revit.DB.Line.CreateBound(ptS, ptE);
            }
            else
            {
                offsetCurve = curve.CreateTransformed(Autodesk.Revit.DB.Transform.CreateTranslation(new Autodesk.Revit.DB.XYZ(0, 0, offset)));
            }

            // Any curve that is neither an Arc nor a Line is shifted along world Z like a line.
            return offsetCurve;


        }
        
        /// <summary>
        /// 指定の法線と原点を持つSketchPlaneを検索し、なければ作成する
        /// </summary>
        /// <param name="bIsSuitableForModelElements"></param>
        /// <param name="xyzNormal"></param>
        /// <param name="xyzOrigin"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Autodesk.Revit.DB.SketchPlane FindOrCreateSketchPlane(bool bIsSuitableForModelElements, Autodesk.Revit.DB.XYZ xyzNormal, Autodesk.Revit.DB.XYZ xyzOrigin)
        {
            Autodesk.Revit.DB.SketchPlane sketchPlane = null;
            // An existing sketch plane is reused only when its model-element suitability, normal
            // and origin all match within the Revit almost-equal tolerance; otherwise a new one is
            // created.
            sketchPlane = ElementQueries.GetElementsOfClass<Autodesk.Revit.DB.SketchPlane>(GetTargetDocument()).FirstOrDefault<Autodesk.Revit.DB.SketchPlane>(item => item.IsSuitableForModelElements == bIsSuitableForModelElements
            && item.GetPlane().Normal.IsAlmostEqualTo(xyzNormal)
            && item.GetPlane().Origin.IsAlmostEqualTo(xyzOrigin));
            if (sketchPlane == null)
            {
                Autodesk.Revit.DB.Plane topPlane = Autodesk.Revit.DB.Plane.CreateByNormalAndOrigin(xyzNormal, xyzOrigin);
                sketchPlane = Autodesk.Revit.DB.SketchPlane.Create(GetTargetDocument(), topPlane);
            }
            return sketchPlane;
        }
        
        /// <summary>
        /// debug
        /// </summary>
        /// <param name="CurveArray"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void print(Autodesk.Revit.DB.CurveArray CurveArray)
        {
            // Debug helper with no output; it only casts each curve to Arc or Line.
            var CurveArraylist = CurveArray.Cast<Autodesk.Revit.DB.Curve>().ToList();
            for (int i = 0; i < CurveArraylist.Count; i++)
            {
                Autodesk.Revit.DB.Curve skCurve = CurveArraylist[i];
                Autodesk.Revit.DB.Arc arc = skCurve as Autodesk.Revit.DB.Arc;

                if (arc != null)
                {
                }
                else
                {
                    Autodesk.Revit.DB.Line line = skCurve as Autodesk.Revit.DB.Line;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void print(Autodesk.Revit.DB.CurveArrArray curveArrArray)
        {
            var curveArrArraytest = curveArrArray.Cast<Autodesk.Revit.DB.CurveArray>().ToList();
            for (int i = 0; i < curveArrArraytest.Count; i++)
            {
                print(curveArrArraytest[i]);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void print(Autodesk.Revit.DB.SweepProfile sweepProfile)
        {
            // Only curve-loop profiles are walked; other profile kinds are ignored.
            if (sweepProfile is Autodesk.Revit.DB.CurveLoopsProfile)
            {
                Autodesk.Revit.DB.CurveLoopsProfile curveLoopsProfile = sweepProfile as Autodesk.Revit.DB.CurveLoopsProfile;
                print(curveLoopsProfile.Profile);
            }
        }
        
        #endregion

    }
}

/*
 * Reads and writes parameters of Revit family instances, and moves or rotates one instance to
 * match another. Most parameter groups follow one pattern. A lookup returns the Parameter or null,
 * and a Has method tests for it. A Get method converts the stored value to degrees, millimetres or
 * a string, with a default when the parameter is missing. A Set method converts back and writes
 * inside TransactionHelper.Execute with the caller's NewTransaction. The alignment and rotation
 * methods write to the model directly, so a transaction must already be open when they are called.
 */
using Melvemex.MiriNor.Shared.Revit.BL.General;
using Melvemex.MiriNor.Shared.Revit.BL.Platform;
using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using BrarivoPlPlacer.Exts;
using Melvemex.Core.BL.Platform;
using Transformation;
using Utilities;

namespace PlPlacer.Extensions
{
    /// <summary>
    /// Static extension methods on FamilyInstance that keep no state beyond the three parameter
    /// constants, so calls may come in any order apart from the transaction needs noted on each
    /// method.
    /// </summary>
    public static class PlFamilyInstanceExt
    {
        /// <summary>
        /// Built-in parameter read by the Offset group and set to 0 by AlignWithFamilyInstance. It
        /// is fetched with get_Parameter, so an instance without it yields null and the Offset
        /// methods fall back to their defaults.
        /// </summary>
        private const BuiltInParameter OffsetParameter = (BuiltInParameter)(-1001364);
        /// <summary>
        /// Built-in parameter behind the Elevation group, with the same null handling as the offset
        /// constant.
        /// </summary>
        private const BuiltInParameter ElevationParameter = (BuiltInParameter)(-1001360);
        /// <summary>
        /// Built-in parameter behind the hose type group, whose value is read and written as a
        /// string.
        /// </summary>
        private const BuiltInParameter HoseTypeParameter = (BuiltInParameter)(-1001203);

        #region bendAngle (ArcFitting, IntersectFitting & OtherFittings)

        /// <summary>
        /// Tries six candidates in a fixed order and returns the first found. BendAngle and
        /// BendAngleAlt are looked up by key, two more by name through ElementExts.FindParameter,
        /// then FittingAngle and FittingAngleAlt. Reordering changes which value wins on a family
        /// that carries several of them. Returns null when none exist, which every other bend angle
        /// method relies on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter GetBendAngleParameter(this FamilyInstance familyInstance)
        {
            Parameter parameter = familyInstance.get_Parameter(ParameterKeys.BendAngle.Get());

            if (parameter != null)
            {
                return parameter;
            }

            parameter = familyInstance.get_Parameter(ParameterKeys.BendAngleAlt.Get());

            if (parameter != null)
            {
                return parameter;
            }

            parameter = ElementExts.FindParameter(familyInstance, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(224154));

            if (parameter != null)
            {
                return parameter;
            }

            parameter = ElementExts.FindParameter(familyInstance, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251020));

            if (parameter != null)
            {
                return parameter;
            }

            parameter = familyInstance.get_Parameter(ParameterKeys.FittingAngle.Get());

            return parameter ?? familyInstance.get_Parameter(ParameterKeys.FittingAngleAlt.Get());
        }

        /// <summary>
        /// True when any candidate in GetBendAngleParameter exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasBendAngle(this FamilyInstance familyInstance)
        {
            return familyInstance.GetBendAngleParameter() != null;
        }

        /// <summary>
        /// Returns the angle in degrees, converting the stored radians with RadianToDegree; a
        /// stored 1.5708 gives about 90. Returns 0 when no candidate exists, so a missing parameter
        /// and a zero angle read the same; HasBendAngle tells them apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetBendAngle(this FamilyInstance familyInstance)
        {
            double dAngle = 0.0;

            Parameter parameter = familyInstance.GetBendAngleParameter();

            if (parameter == null)
            {
                return dAngle;
            }

            dAngle = parameter.AsDouble();
            dAngle = dAngle.RadianToDegree();

            return dAngle;
        }

        /// <summary>
        /// Takes degrees and stores radians, so 45 is written as about 0.7854. The lookup and the
        /// write both run inside TransactionHelper.Execute with the caller's transGroup. A missing
        /// or read-only parameter is skipped without error, leaving the model unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetBendAngle(this FamilyInstance familyInstance,
                                        double dAngle,
                                        NewTransaction transGroup)
        {
            TransactionHelper.Execute(familyInstance.Document, executeInTransaction: delegate()
            {
                Parameter parameter = familyInstance.GetBendAngleParameter();

                if (parameter != null && !parameter.IsReadOnly)
                {
                    dAngle = dAngle.DegreeToRadian();
                    parameter.Set(dAngle);
                }

            }, transaction: transGroup);
        }

        #endregion

        #region bendRadius (ArcFitting)

        /// <summary>
        /// Tries five names in order through ElementExts.FindParameter and returns the first hit,
        /// or null when none is present. The order decides which value wins when a family defines
        /// more than one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter GetBendRadiusParameter(this FamilyInstance familyInstance)
        {
            Parameter parameter = ElementExts.FindParameter(familyInstance, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251032));

            if (parameter != null)
            {
                return parameter;
            }

            parameter = ElementExts.FindParameter(familyInstance, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251048));

            if (parameter != null)
            {
                return parameter;
            }

            parameter = ElementExts.FindParameter(familyInstance, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13390));

            if (parameter != null)
            {
                return parameter;
            }

            parameter = ElementExts.FindParameter(familyInstance, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251080));

            return parameter ?? ElementExts.FindParameter(familyInstance, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251096));
        }

        /// <summary>
        /// True when any of the five names in GetBendRadiusParameter resolves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasBendRadius(this FamilyInstance familyInstance)
        {
            return familyInstance.GetBendRadiusParameter() != null;
        }

        /// <summary>
        /// Returns the radius in millimetres, converting Revit's internal feet with FeetToMM; a
        /// stored 0.5 ft gives 152.4 mm. Returns 0 when no radius parameter exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetBendRadius(this FamilyInstance familyInstance)
        {
            double dRadius = 0.0;

            Parameter parameter = familyInstance.GetBendRadiusParameter();

            if (parameter == null)
            {
                return dRadius;
            }

            dRadius = parameter.AsDouble();
            dRadius = dRadius.FeetToMM();

            return dRadius;
        }

        /// <summary>
        /// Takes millimetres and stores feet, so 152.4 becomes 0.5. Writes directly without opening
        /// a transaction, so the caller needs one open; the overload below supplies it. Missing or
        /// read-only parameters are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetBendRadius(this FamilyInstance familyInstance, double dRadius)
        {
            Parameter parameter = familyInstance.GetBendRadiusParameter();

            if (parameter != null && !parameter.IsReadOnly)
            {
                dRadius = dRadius.MMToFeet();
                parameter.Set(dRadius);
            }
        }

        /// <summary>
        /// Wraps the two-argument SetBendRadius in TransactionHelper.Execute with the caller's
        /// transGroup, so its unit conversion and skip rules apply unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetBendRadius(this FamilyInstance familyInstance,
                                         double dRadius,
                                         NewTransaction transGroup)
        {
            TransactionHelper.Execute(familyInstance.Document, executeInTransaction: delegate ()
            {
                familyInstance.SetBendRadius(dRadius);

            }, transaction: transGroup);
        }

        #endregion

        #region Offset (Connector & Bend)

        /// <summary>
        /// Reads OffsetParameter, returning null when the instance does not carry it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter GetOffsetParameter(this FamilyInstance familyInstance)
        {
            return familyInstance.get_Parameter(OffsetParameter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasOffset(this FamilyInstance familyInstance)
        {
            return familyInstance.GetOffsetParameter() != null;
        }

        /// <summary>
        /// Returns the offset in millimetres, or 0 when the parameter is missing; a stored 1 ft
        /// reads as 304.8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetOffset(this FamilyInstance familyInstance)
        {
            double dOffset = 0.0;

            Parameter parameter = familyInstance.GetOffsetParameter();

            if (parameter != null)
            {
                dOffset = parameter.AsDouble();
                dOffset = dOffset.FeetToMM();
            }

            return dOffset;
        }

        /// <summary>
        /// Converts millimetres to feet and writes inside TransactionHelper.Execute with
        /// transGroup. A missing or read-only parameter leaves the model unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetOffset(this FamilyInstance familyInstance,
                                     double dOffset,
                                     NewTransaction transGroup)
        {
            TransactionHelper.Execute(familyInstance.Document, executeInTransaction: delegate ()
            {
                Parameter parameter = familyInstance.GetOffsetParameter();

                if (parameter != null && !parameter.IsReadOnly)
                {
                    dOffset = dOffset.MMToFeet();
                    parameter.Set(dOffset);
                }

            }, transaction: transGroup);
        }

        #endregion

        #region Elevation/Offset (Bend Fittings)

        /// <summary>
        /// Reads ElevationParameter, returning null when the instance does not carry it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter GetElevationParameter(this FamilyInstance familyInstance)
        {
            return familyInstance.get_Parameter(ElevationParameter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasElevation(this FamilyInstance familyInstance)
        {
            return familyInstance.GetElevationParameter() != null;
        }

        /// <summary>
        /// Returns the elevation in millimetres, or 0 when the parameter is missing; a stored 2 ft
        /// gives 609.6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetElevation(this FamilyInstance familyInstance)
        {
            double dElevation = 0.0;

            Parameter parameter = familyInstance.GetElevationParameter();

            if (parameter != null)
            {
                dElevation = parameter.AsDouble();
                dElevation = dElevation.FeetToMM();
            }

            return dElevation;
        }

        /// <summary>
        /// Same flow as SetOffset but on the elevation parameter: millimetres in, feet written,
        /// skipped when missing or read-only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetElevation(this FamilyInstance familyInstance,
                                        double dElevation,
                                        NewTransaction transGroup)
        {
            TransactionHelper.Execute(familyInstance.Document, executeInTransaction: delegate ()
            {
                Parameter parameter = familyInstance.GetElevationParameter();

                if (parameter != null && !parameter.IsReadOnly)
                {
                    dElevation = dElevation.MMToFeet();
                    parameter.Set(dElevation);
                }

            }, transaction: transGroup);
        }

        #endregion

        #region Type (hose fittings)

        /// <summary>
        /// Private lookup of HoseTypeParameter shared by the hose type methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Parameter GetHoseTypeParameter(this FamilyInstance familyInstance)
        {
            return familyInstance.get_Parameter(HoseTypeParameter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasHoseType(this FamilyInstance familyInstance)
        {
            return familyInstance.GetHoseTypeParameter() != null;
        }

        /// <summary>
        /// Returns the parameter's string value, or null when the parameter is missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHoseType(this FamilyInstance familyInstance)
        {
            string strValue = null;

            Parameter parameter = familyInstance.GetHoseTypeParameter();

            if (parameter != null)
            {
                strValue = parameter.AsString();
            }

            return strValue;
        }

        /// <summary>
        /// Unlike the offset and angle setters, this does not skip a missing parameter; the lookup
        /// goes through AssertNotNull before Set. There is no read-only check, and the write runs
        /// inside the caller's transGroup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetHoseType(this FamilyInstance familyInstance,
                                       string strValue,
                                       NewTransaction transGroup)
        {
            TransactionHelper.Execute(familyInstance.Document, executeInTransaction: delegate ()
            {
                Parameter parameter = familyInstance.GetHoseTypeParameter();
                parameter.AssertNotNull(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(252794));
                parameter.Set(strValue);

            }, transaction: transGroup);
        }

        #endregion

        #region HeightConnConn (hose fittings)

        /// <summary>
        /// Looks the parameter up by name with LookupParameter rather than by built-in id; null
        /// when the family has no parameter of that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter GetHeightConnConnParameter(this FamilyInstance familyInstance)
        {
            return familyInstance.LookupParameter(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251128));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasHeightConnConn(this FamilyInstance familyInstance)
        {
            return familyInstance.GetHeightConnConnParameter() != null;
        }

        /// <summary>
        /// Returns -1 only when the parameter is missing. When it exists, its string is parsed with
        /// int.TryParse, which writes 0 on failure. So a null, empty or non-numeric value reads as
        /// 0, while "3" reads as 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetHeightConnConn(this FamilyInstance familyInstance)
        {
            int iHeightConnConn = -1;

            Parameter parameter = familyInstance.GetHeightConnConnParameter();

            if (parameter != null)
            {
                int.TryParse(parameter.AsString(), out iHeightConnConn);
                return iHeightConnConn;
            }

            return iHeightConnConn;
        }

        #endregion

        #region ConnectsToGuide (Connector)

        /// <summary>
        /// Reads a named integer parameter and treats any nonzero value as true: 1 gives true, 0
        /// gives false. A missing parameter also gives false, so absence and an explicit 0 look the
        /// same here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConnectsToGuide(this FamilyInstance familyInstance)
        {
            Parameter parameter = familyInstance.LookupParameter(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251146));

            if (parameter == null)
            {
                return false;
            }

            return Convert.ToBoolean(parameter.AsInteger());
        }

        #endregion

        #region LibModel_Guid (Common)

        /// <summary>
        /// Reads the parameter keyed by ParameterKeys.LibModelGuid. It is private, so callers go
        /// through the Has, Get and Set methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Parameter GetLibModelGuidParameter(this FamilyInstance familyInstance)
        {
            return familyInstance.get_Parameter(ParameterKeys.LibModelGuid.Get());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasLibModelGuid(this FamilyInstance familyInstance)
        {
            return familyInstance.GetLibModelGuidParameter() != null;
        }

        /// <summary>
        /// Returns the stored string, or null when the parameter is missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLibModelGuid(this FamilyInstance familyInstance)
        {
            string strValue = null;

            Parameter parameter = familyInstance.GetLibModelGuidParameter();

            if (parameter != null)
            {
                strValue = parameter.AsString();
            }

            return strValue;
        }

        /// <summary>
        /// Like SetHoseType, passes the lookup through AssertNotNull and then writes inside
        /// TransactionHelper.Execute with transGroup, with no read-only check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetLibModelGuid(this FamilyInstance familyInstance,
                                           string strValue,
                                           NewTransaction transGroup)
        {
            TransactionHelper.Execute(familyInstance.Document, executeInTransaction: delegate ()
            {
                Parameter parameter = familyInstance.GetLibModelGuidParameter();
                parameter.AssertNotNull(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(252824));
                parameter.Set(strValue);

            }, transaction: transGroup);
        }

        #endregion

        #region Align_FamilyInstance_With_OtherFamilyInstance

        /// <summary>
        /// Moves familyInstance onto the XY of otherFamilyInstance, after setting its own
        /// OffsetParameter to 0 when it has one. It writes directly, so a transaction must already
        /// be open. Both instances must have a LocationPoint, since their points are read below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AlignWithFamilyInstance(this FamilyInstance familyInstance,
                                                   FamilyInstance otherFamilyInstance,
                                                   double trgElevation)
        {
            familyInstance.AssertNotNull(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251170));

            otherFamilyInstance.AssertNotNull(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251202));

            // The offset is cleared before the move is computed; an instance without
            // OffsetParameter keeps that value untouched.
            Parameter parameter = familyInstance.get_Parameter(OffsetParameter);
            if (parameter != null)
            {
                parameter.Set(0.0);
            }

            LocationPoint baseFamilyInstanceLocationPoint = otherFamilyInstance.Location as LocationPoint;
            double dBaseElevation = 0.0;

            // Without a level, the base elevation stays 0, so the height below becomes the other
            // instance's absolute Z.
            if (otherFamilyInstance.GetLevel() != null)
            {
                dBaseElevation = otherFamilyInstance.GetLevel().ProjectElevation;
            }

            // A nonzero trgElevation is used as given. A value of 0 means derive the height as the
            // other instance's Z above its level. Example: the other instance at Z = 12 ft on a
            // level at 10 ft gives dNewOffset = 2.
            double dNewOffset = trgElevation != 0.0 ? trgElevation : (baseFamilyInstanceLocationPoint.Point.Z - dBaseElevation);
            XYZ currentPoint = (familyInstance.Location as LocationPoint).Point;
            // Move takes a translation, so X and Y are differences that land this instance on the
            // other's XY. With this instance at (1, 1) and the other at (4, 5), the move is (3,
            // 4). Z is dNewOffset itself, not a difference from the current Z.
            XYZ trgNewPoint = new XYZ(baseFamilyInstanceLocationPoint.Point.X - currentPoint.X, baseFamilyInstanceLocationPoint.Point.Y - currentPoint.Y, dNewOffset);
            familyInstance.Location.Move(trgNewPoint);
        }

        /// <summary>
        /// Takes the transform of otherFamilyInstance and hands it to ApplyRotation, which turns
        /// familyInstance by that transform's Euler angles. It writes directly, so a transaction
        /// must already be open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AlignRotationWithFamilyInstance(this FamilyInstance familyInstance,
                                                           FamilyInstance otherFamilyInstance)
        {
            otherFamilyInstance.AssertNotNull(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251202));

            familyInstance.AssertNotNull(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251170));

            Transform otherTransform = otherFamilyInstance.GetTransform();
            familyInstance.ApplyRotation(otherTransform);
        }

        // Transform for a family instance.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyRotation(this FamilyInstance context,
                                         Transform transformToApply)
        {
            // Both arguments are checked before the location is touched. The context must be
            // point-based, because its LocationPoint's point is the pivot for every rotation
            // below.
            transformToApply.AssertNotNull(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251240));

            context.AssertNotNull(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251170));

            // The pivot is read once. Each rotation is about a line through this point, so the
            // point stays where it is and serves all three rotations.
            XYZ location = ((context.Location as LocationPoint).Point);

            // The three angles are applied in this order: about vertical Z, then Y, then X.
            TransformExtensions.GetEulerAngles(transformToApply, out double angle1, out double angle2, out double angle3);

            // Zero angles are skipped, so a transform with no rotation leaves the instance
            // untouched.
            if (angle1 != 0.0)
            {
                // The axis is a bound line of 20 internal units (feet) from the pivot; only its
                // position and direction affect the rotation, not its length.
                Line ax = Line.CreateBound(location, location + XYZ.BasisZ * 20);
                context.Location.Rotate(ax, angle1);
            }

            if (angle2 != 0.0)
            {
                Line ax = Line.CreateBound(location, location + XYZ.BasisY * 20);
                context.Location.Rotate(ax, angle2);
            }

            if (angle3 != 0.0)
            {
                Line ax = Line.CreateBound(location, location + XYZ.BasisX * 20);
                context.Location.Rotate(ax, angle3);
            }
        }

        #endregion

        #region Family Instance Category Property

        /// <summary>
        /// Returns BuiltInCategory.INVALID for a null instance. Otherwise it maps the category of
        /// the instance's family, taken through Symbol.Family.FamilyCategory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BuiltInCategory GetBuiltInCategory(this FamilyInstance familyInstance)
        {
            return familyInstance == null ? BuiltInCategory.INVALID :
                                            Revit.CategoryExtensions.ToBuiltInCategory(familyInstance.Symbol.Family.FamilyCategory);
        }

        /// <summary>
        /// Returns null when the reviser parameter is missing. Otherwise it prefers the formatted
        /// AsValueString, and falls back to the raw AsString when that is null, empty or
        /// whitespace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetReviser(this FamilyInstance familyInstance)
        {
            Parameter parameter = familyInstance.get_Parameter(ParameterKeys.Reviser.Get());
            if (parameter == null)
            {
                return null;
            }

            string reviser = parameter.AsValueString();
            if (string.IsNullOrWhiteSpace(reviser))
            {
                reviser = parameter.AsString();
            }

            return reviser;
        }

        #endregion

        /// <summary>
        /// Returns the instance's transform with its origin replaced by the LocationPoint's point
        /// when the instance has one. For any other kind of location, the transform from
        /// GetTransform is returned as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Transform GetTransformAtLocation(this FamilyInstance familyInstance)
        {
            FamilyInstance taskFittingMoveInstance = familyInstance as FamilyInstance;

            Transform t = taskFittingMoveInstance.GetTransform();
            if (!(familyInstance.Location is LocationPoint locPoint))
            {
                return t;
            }

            t.Origin = locPoint.Point;

            return t;
        }
    }
}

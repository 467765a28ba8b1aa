using System;
using System.Collections.Generic;
using System.Linq;


using Autodesk.Revit.DB;
using Melvemex.MiriNor.Shared.Revit.BL.General;

using System.Reflection;

namespace RevitModelTools
{
    // 패밀리
    public static class FamilyExtensions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IEnumerable<FamilySymbol> GetFamilySymbols(this Family family)
        {
            // A null family, or one with no symbol ids, gives an empty sequence, not an exception.
            // The sequence is lazy, so nothing is read until it is enumerated.
            if (family?.GetFamilySymbolIds() != null)
            {
                foreach (ElementId id in family.GetFamilySymbolIds())
                {
                    // An element that is not a FamilySymbol comes back as null, not skipped, so
                    // callers may receive null entries.
                    yield return family.Document.GetElement(id) as FamilySymbol;
                }
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static FamilySymbol FindFamilySymbol(this Family family, string strName)
        {
            // Names are compared ordinally and case-insensitively, and the first match wins, so
            // "Type A" and "type a" are treated as the same. The result is null when nothing
            // matches.
            return family.GetFamilySymbols().FirstOrDefault(item => String.Equals(item.Name, strName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// FamilyHostBehavior Parameter Get
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static FamilyHostingBehavior GetHostingBehavior(this Family family)
        {
            FamilyHostingBehavior ret = FamilyHostingBehavior.None;

            // FamilyHostBehavior(파라미터명 Host) 파라미터에서 호스팅 타입 체크
            // 32비트 숫자
            Parameter FamilyHostBehavior = ElementHelpers.GetParameter(family, (BuiltInParameter)(-1012843));
            // The storage type is checked before AsInteger, so a parameter stored in another form
            // leaves the result at None instead of giving a meaningless number.
            if (FamilyHostBehavior != null && FamilyHostBehavior.StorageType == StorageType.Integer)
            {
                // The integer is cast without checking that FamilyHostingBehavior defines it.
                // Callers comparing against named members will simply find no match for other
                // values.
                ret = (FamilyHostingBehavior)FamilyHostBehavior.AsInteger();
            }

            return ret;
        }

        /// <summary>
        /// Generic AlwaysVertical Parameter Get
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Parameter GetAlwaysVerticalParameter(this Family family)
        {
            return family.get_Parameter((BuiltInParameter)(-1012833));
        }

        /// <summary>
        /// Generic AlwaysVertical Parameter Check
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool HasAlwaysVerticalParameter(this Family family)
        {
            return family.GetAlwaysVerticalParameter() != null;
        }

        /// <summary>
        /// Generic AlwaysVertical Parameter Get Bool
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool? GetAlwaysVertical(this Family family)
        {
            // Null means the parameter is missing or is not stored as an integer. This is kept
            // separate from false.
            bool? retValue = null;

            Parameter Generic_AlwaysVertical = family.GetAlwaysVerticalParameter();
            if (Generic_AlwaysVertical != null && Generic_AlwaysVertical.StorageType == StorageType.Integer)
            {
                // Convert.ToBoolean treats any non-zero integer as true, so a stored 2 reads as
                // true, not just 1.
                retValue = Convert.ToBoolean(Generic_AlwaysVertical.AsInteger());
            }

            return retValue;
        }

        /// <summary>
        /// Generic AlwaysVertical Parameter Set Bool
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAlwaysVertical(this Family family, bool bValue, NewTransaction transaction)
        {
            // The change runs through the given transaction wrapper, so the family's document must
            // be editable at that point.
            Utilities.TransactionHelper.Execute(
                family.Document,
                transaction,
                () =>
                {
                    Parameter parameter = family.GetAlwaysVerticalParameter();
                    if (parameter != null && parameter.StorageType == StorageType.Integer)
                    {
                        // Only 1 or 0 is ever written. A parameter that is missing or not an
                        // integer is skipped silently, so the caller gets no sign that nothing
                        // changed.
                        parameter.Set(bValue ? 1 : 0);
                    }
                }
            );
        }

        /// <summary>
        /// Generic AlwaysFacingCamera Parameter Get
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Parameter GetAlwaysFacingCameraParameter(this Family family)
        {
            return family.get_Parameter((BuiltInParameter)(-1012808));
        }

        /// <summary>
        /// Generic AlwaysFacingCamera Parameter Check
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool HasAlwaysFacingCameraParameter(this Family family)
        {
            return family.GetAlwaysFacingCameraParameter() != null;
        }

        /// <summary>
        /// Generic AlwaysFacingCamera Parameter Get Bool
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool? GetAlwaysFacingCamera(this Family family)
        {
            // Null means the parameter is missing or is not stored as an integer. This is kept
            // separate from false.
            bool? retValue = null;

            Parameter Generic_AlwaysFacingCamera = family.GetAlwaysFacingCameraParameter();
            if (Generic_AlwaysFacingCamera != null && Generic_AlwaysFacingCamera.StorageType == StorageType.Integer)
            {
                retValue = Convert.ToBoolean(Generic_AlwaysFacingCamera.AsInteger());
            }

            return retValue;
        }

        /// <summary>
        /// Generic AlwaysFacingCamera Parameter Set Bool
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAlwaysFacingCamera(this Family family, bool bValue, NewTransaction transaction)
        {
            Utilities.TransactionHelper.Execute(
                family.Document,
                transaction,
                () =>
                {
                    Parameter parameter = family.GetAlwaysFacingCameraParameter();
                    if (parameter != null && parameter.StorageType == StorageType.Integer)
                    {
                        // Convert.ToInt32 on a bool gives 1 or 0, the same values the vertical
                        // setter writes.
                        parameter.Set(Convert.ToInt32(bValue));
                    }
                }
            );
        }

        /// <summary>
        /// 패밀리의 카테고리가 멀티카테고리 인지
        /// </summary>
        /// <param name="family">패밀리</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsMultiCategory(this Family family)
        {
            return CategoryHelpers.IsBuiltInCategory(family.FamilyCategory, (BuiltInCategory)(-2000150));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsPlaceableOnFace(this Family family)
        {
            FamilyHostingBehavior hostTypeValue = family.GetHostingBehavior();

            bool retValue = false;
            // Only None and Face are handled. Every other hosting behaviour returns false.
            if (hostTypeValue == FamilyHostingBehavior.None)
            {
                // With no host, face placement needs both flags set as stated. A flag whose
                // parameter is missing or not an integer reads as null, and null matches neither
                // true nor false, so such a family is not face-placeable.
                if (family.GetAlwaysVertical() == true &&
                    family.GetAlwaysFacingCamera() == false)
                {
                    retValue = true;
                }
            }
            else if (hostTypeValue == FamilyHostingBehavior.Face)
            {
                retValue = true;
            }

            return retValue;
        }

        /// <summary>
        /// PartType 파라미터 반환
        /// </summary>
        /// <param name="family">패밀리</param>
        /// <returns>Parameter</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Parameter GetPartTypeParameter(this Family family)
        {
            return family.get_Parameter((BuiltInParameter)(-1114206));
        }

        /// <summary>
        /// PartType 파라미터 반환 체크
        /// </summary>
        /// <param name="family">패밀리</param>
        /// <returns>파라미터 존재하는지 bool값</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool HasPartTypeParameter(this Family family)
        {
            return family.GetPartTypeParameter() != null;
        }

        /// <summary>
        /// PartType 파라미터 반환
        /// </summary>
        /// <param name="family">패밀리</param>
        /// <returns>PartType</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PartType GetPartType(this Family family)
        {
            // -1 is not a defined PartType value here. It tells callers the parameter was missing
            // or held an integer the enum does not define, so they must check for it rather than
            // trust the cast.
            PartType ret = (PartType)(-1);

            Parameter partTypeParameter = family.GetPartTypeParameter();
            if (partTypeParameter != null)
            {
                var value = partTypeParameter.AsInteger();
                // Casting an int to an enum never fails in C#, so this check is what keeps
                // undefined integers, such as a value added by a later API, from coming back as a
                // PartType.
                if (Enum.IsDefined(typeof(PartType), value) == true)
                {
                    ret = (PartType)value;
                }
            }

            return ret;
        }

        /// <summary>
        /// PartType 파라미터 설정
        /// </summary>
        /// <param name="family">패밀리</param>
        /// <param name="partType">PartType</param>
        /// <param name="transaction">트랜잭션</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetPartType(this Family family, PartType partType, NewTransaction transaction)
        {
            Utilities.TransactionHelper.Execute(
                family.Document,
                transaction,
                () =>
                {
                    Parameter PartType = family.GetPartTypeParameter();
                    GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(PartType, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(252756));
                    // The value is written only when it differs, so a call that changes nothing
                    // leaves the parameter untouched. Its value is read inside the same delegate
                    // as the write.
                    if (PartType.AsInteger() != (Int32)partType)
                    {
                        PartType.Set((Int32)partType);
                    }
                }
            );
        }
    }
}

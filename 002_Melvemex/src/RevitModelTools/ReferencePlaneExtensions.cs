// system
using System;
using System.Runtime.CompilerServices;

// additional
using Autodesk.Revit.DB;
using Melvemex.MiriNor.Shared.Revit.BL.General;

namespace RevitModelTools
{
    using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;

    public static class ReferencePlaneExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IsReference GetIsReference(this ReferencePlane referencePlane)
        {
            // Undefined is returned when the parameter is missing or is not integer-stored.
            IsReference isReference = IsReference.Undefined;
            Parameter paremIsReference = referencePlane.get_Parameter(BuiltInParameter.ELEM_REFERENCE_NAME);
            if (paremIsReference != null && paremIsReference.StorageType == StorageType.Integer)
            {
                int valInt = paremIsReference.AsInteger();
                // A stored integer outside the IsReference enum fails this check before the cast.
                Enum.IsDefined(typeof(IsReference), valInt).True();
                isReference = (IsReference)valInt;
            }
            return isReference;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetIsReference(this ReferencePlane referencePlane, IsReference isReference)
        {
            Parameter paremIsReference = referencePlane.get_Parameter(BuiltInParameter.ELEM_REFERENCE_NAME);
            // A missing or non-integer parameter makes the set silently do nothing.
            if (paremIsReference != null && paremIsReference.StorageType == StorageType.Integer)
            {
                paremIsReference.Set((int)isReference);
            }
        }
    }
}

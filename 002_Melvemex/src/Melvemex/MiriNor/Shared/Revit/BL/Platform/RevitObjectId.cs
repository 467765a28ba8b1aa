/*
 * Wraps a Revit ElementId as a SdObjectId so ids can be compared, ordered and hashed by their
 * integer value, InternalId. The parameterless constructor stores the invalid id, which IsNull
 * recognizes by the value -1.
 */
using System;
using Autodesk.Revit.DB;
using G=Autodesk.Revit.DB;
using SB=Melvemex.MiriNor.Shared.Base.BL;
using System.Runtime.CompilerServices;

namespace Melvemex.MiriNor.Shared.Revit.BL.Platform
{
    public class RevitObjectId : SB.SdObjectId, IEquatable<SB.SdObjectId>
    {
        public RevitObjectId()
        {
            Id = G.ElementId.InvalidElementId; 
        }

        public RevitObjectId(int id)
        {
            Id = new G.ElementId(id);
        }

        public RevitObjectId(ElementId id)
        {
            Id = id;
        }
            
        public ElementId Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        public int InternalId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Id.IntegerValue; }
        }
        /// <summary>
        /// Only the integer values are compared, so any SdObjectId with the same InternalId counts
        /// as equal, not just a RevitObjectId.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(SB.SdObjectId otherId)
        {
            return InternalId == otherId.InternalId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsNull()
        {
            return InternalId == -1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool LessThan(SB.SdObjectId otherId)
        {
            return InternalId < otherId.InternalId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Null or any object that is not a RevitObjectId gives false. Otherwise the call
            // resolves to the SdObjectId overload above.
            var dObj = obj as RevitObjectId;
            if (dObj == null)
            {
                return false;
            }
            return Equals(dObj);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Hashing the same integer that Equals compares makes equal ids hash alike in
            // dictionaries and sets.
            return InternalId.GetHashCode();
        }
    }
}

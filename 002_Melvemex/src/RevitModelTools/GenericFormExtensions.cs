// system
using System;
using System.Runtime.CompilerServices;

// additional
using Autodesk.Revit.DB;
using Melvemex.MiriNor.Shared.Revit.BL.General;

namespace RevitModelTools
{
    using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;

    public static class GenericFormExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter Parem_LockSymetrical(this GenericForm genericForm)
        {
            // The lock-symmetric flag is read through the built-in ELEM_PARTITION_PARAM.
            return genericForm.get_Parameter(BuiltInParameter.ELEM_PARTITION_PARAM);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ExistsParem_LockSymetrical(this GenericForm genericForm)
        {
            return genericForm.Parem_LockSymetrical() != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetParemValue_LockSymetrical(this GenericForm genericForm)
        {
            Parameter param = genericForm.Parem_LockSymetrical();

            // Unlike ExistsParem_LockSymetrical, a form without the parameter fails the assertion
            // here.
            NAKNNBMIBLKNGGNAAAAPJPFNLMMACELCGNCL.NotNull(param, "Parameter is null.");

            // Any non-zero integer reads as true.
            return Convert.ToBoolean(param.AsInteger());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetParemValue_LockSymetrical(this GenericForm genericForm, bool bValue, NewTransaction newTransaction)
        {
            // The set runs inside the given transaction wrapper so the write is allowed.
            Utilities.TransactionHelper.Execute(genericForm.Document, newTransaction, () =>
            {
                Parameter param = genericForm.Parem_LockSymetrical();
                (param != null &&
                 param.StorageType == StorageType.Integer &&
                 param.IsReadOnly == false).True();

                param.Set(Convert.ToInt32(bValue));
            });
        }
    }
}

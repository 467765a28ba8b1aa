/*
 * Extension methods on Revit parameters that identify a parameter by built-in id or shared GUID,
 * read its value as a boxed object chosen by storage type, and write a boxed value. The public
 * SetValue runs the private one through TransactionHelper on the parameter's own document. The
 * private one converts a bool to an int or an int to a double to match the storage type, logs the
 * target type through ParameterValueLog, then calls the matching typed Set.
 */
using Autodesk.Revit.DB;
using Melvemex.MiriNor.Shared.Revit.BL.General;
using System;
using System.Runtime.CompilerServices;

namespace BrarivoPlPlacer
{
    public static class ParameterExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BuiltInParameter GetBuiltInParameter(this Parameter parameter)
        {
            // Stays INVALID for any id that is not a member of the enum, such as the id of a
            // parameter that is not built in.
            BuiltInParameter builtInParameter = BuiltInParameter.INVALID;
            if (Enum.IsDefined(typeof(BuiltInParameter), parameter.Id.IntegerValue))
            {
                builtInParameter = (BuiltInParameter)parameter.Id.IntegerValue;
            }
            return builtInParameter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Is(this Parameter parameter, BuiltInParameter builtInParameter)
        {
            // Compares the raw integer ids, so it needs no enum lookup and works for any id.
            return parameter.Id.IntegerValue == (int)builtInParameter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Is(this Parameter parameter, Guid guid)
        {
            // A null or non-shared parameter has no GUID to compare, so both give false.
            if (parameter != null && parameter.IsShared)
            {
                return parameter.GUID.Equals(guid);
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetValue(this Parameter parameter)
        {
            // The result is boxed to match the storage type (int, double, string or ElementId), so
            // callers must unbox to that type; the None storage type gives null.
            switch (parameter.StorageType)
            {
                case StorageType.Integer:
                    return parameter.AsInteger();
                case StorageType.Double:
                    return parameter.AsDouble();
                case StorageType.String:
                    return parameter.AsString();
                case StorageType.ElementId:
                    return parameter.AsElementId();
                default:
                    return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SetValue(this Parameter parameter, object value)
        {
            bool success = false;
            switch (parameter.StorageType)
            {
                case StorageType.Integer:
                    // A boxed bool cannot be unboxed as int, so it is converted first, giving true
                    // -> 1 and false -> 0.
                    if (value is bool)
                    {
                        value = System.Convert.ToInt32(value);
                    }
                    ParameterValueLog.Instance.LogTypes(typeof(int), value);
                    success = parameter.Set((int)value);
                    break;
                case StorageType.Double:
                    // A boxed int cannot be unboxed as double, so 3 becomes 3.0 here; any other
                    // non-double value throws at the cast below.
                    if (value is int)
                    {
                        value = System.Convert.ToDouble(value);
                    }
                    ParameterValueLog.Instance.LogTypes(typeof(double), value);
                    success = parameter.Set((double)value);
                    break;
                case StorageType.String:
                    // Logging is skipped for null, but null is still passed to Set.
                    if (value != null)
                    {
                        ParameterValueLog.Instance.LogTypes(typeof(String), value);
                    }
                    success = parameter.Set(value as string);
                    break;
                case StorageType.ElementId:
                    ParameterValueLog.Instance.LogTypes(typeof(ElementId), value);
                    // The as cast yields null for a value that is not an ElementId, and that null
                    // is what Set receives.
                    success = parameter.Set(value as ElementId);
                    break;
                // Parameters with no storage type are not written, and the method returns false.
                case StorageType.None:
                default:
                    break;
            }
            return success;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SetValue(this Parameter parameter, object value, NewTransaction transaction)
        {
            // The lambda's bool result is what the helper returns to the caller.
            bool success =
            global::Utilities.TransactionHelper.Execute<bool>(parameter.Element.Document, transaction, () => parameter.SetValue(value));
            return success;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsFamilyInstanceParameter(this Parameter parameter)
        {
            // Uses exact runtime type equality rather than an is check, so a type derived from
            // FamilyInstance gives false.
            return parameter.Element.GetType().Equals(typeof(FamilyInstance));
        }
    }
}

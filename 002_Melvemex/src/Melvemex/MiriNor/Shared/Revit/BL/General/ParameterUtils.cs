using System;
using Autodesk.Revit.DB;
using Utilities;

namespace Melvemex.MiriNor.Shared.Revit.BL.General
{
    /// <summary>
    /// Reads and writes a parameter's value by its storage type: a double, an int (yes/no
    /// parameters take a bool as 1 or 0), a string or an element id.
    /// </summary>
    public static class ParameterUtils
    {
        public static object GetParameterValue(this Parameter parameter)
        {
            switch (parameter.StorageType)
            {
                case StorageType.Double:
                    return parameter.AsDouble();
                case StorageType.Integer:
                    return parameter.AsInteger();
                case StorageType.String:
                    return parameter.AsString();
                case StorageType.ElementId:
                    return parameter.AsElementId();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Sets the value, converted to the parameter's storage type; false when the parameter
        /// refuses it. With NewTransaction.Yes the change runs in its own transaction.
        /// </summary>
        public static bool SetParameterValue(this Parameter parameter, object value, NewTransaction newTransaction)
        {
            var result = false;
            TransactionHelper.Execute(parameter.Element?.Document, newTransaction, () =>
            {
                switch (parameter.StorageType)
                {
                    case StorageType.Double:
                        result = parameter.Set(Convert.ToDouble(value));
                        break;
                    case StorageType.Integer:
                        result = parameter.Set(Convert.ToInt32(value));
                        break;
                    case StorageType.String:
                        result = parameter.Set((string)value);
                        break;
                    case StorageType.ElementId:
                        result = parameter.Set((ElementId)value);
                        break;
                }
            });
            return result;
        }

        public static BuiltInParameter GetBuiltInParameterId(this Parameter parameter) =>
            (parameter.Definition as InternalDefinition)?.BuiltInParameter ?? BuiltInParameter.INVALID;

        public static object GetValueGeneric(this Parameter parameter) => parameter.GetParameterValue();

        public static bool SetValueGeneric(this Parameter parameter, object value, NewTransaction newTransaction) =>
            parameter.SetParameterValue(value, newTransaction);
    }
}

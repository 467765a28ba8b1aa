using Autodesk.Revit.DB;
using BrarivoPlPlacer;

namespace Melvemex.MiriNor.Shared.Revit.BL.General
{
    /// <summary>
    /// The parameter value helpers under the names the MiriNor code calls them by; the work is
    /// BrarivoPlPlacer.ParameterExtensions' (values by storage type, yes/no as 1 or 0).
    /// </summary>
    public static class ParameterUtils
    {
        public static object GetParameterValue(this Parameter parameter) => ParameterExtensions.GetValue(parameter);

        /// <summary>Sets the value; with NewTransaction.Yes in its own transaction. False when the parameter refuses it.</summary>
        public static bool SetParameterValue(this Parameter parameter, object value, NewTransaction newTransaction) =>
            ParameterExtensions.SetValue(parameter, value, newTransaction);

        public static BuiltInParameter GetBuiltInParameterId(this Parameter parameter) => parameter.GetBuiltInParameter();

        public static object GetValueGeneric(this Parameter parameter) => parameter.GetParameterValue();

        public static bool SetValueGeneric(this Parameter parameter, object value, NewTransaction newTransaction) =>
            parameter.SetParameterValue(value, newTransaction);
    }
}

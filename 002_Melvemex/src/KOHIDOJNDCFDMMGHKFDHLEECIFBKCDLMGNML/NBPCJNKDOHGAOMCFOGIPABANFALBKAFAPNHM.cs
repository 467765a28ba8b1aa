using Autodesk.Revit.DB;

namespace KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML
{
    /// <summary>Parameter value helpers.</summary>
    public static class NBPCJNKDOHGAOMCFOGIPABANFALBKAFAPNHM
    {
        /// <summary>
        /// The parameter's value read as its storage type (double, int, string or ElementId); null
        /// for a parameter that stores nothing.
        /// </summary>
        public static object GHONMMDAKILNFMPDLBBCGLPHPNHKEFKNCBDG(Parameter parameter)
        {
            switch (parameter.StorageType)
            {
                case StorageType.Double: return parameter.AsDouble();
                case StorageType.Integer: return parameter.AsInteger();
                case StorageType.String: return parameter.AsString();
                case StorageType.ElementId: return parameter.AsElementId();
                default: return null;
            }
        }
    }
}

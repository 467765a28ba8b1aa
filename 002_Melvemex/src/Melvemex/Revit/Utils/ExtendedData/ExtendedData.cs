using System.Runtime.Serialization;

namespace Melvemex.Revit.Utils.ExtendedData
{
    /// <summary>
    /// The element data kept by Storage.ExtendedDataStorage: the string key/value contract of
    /// MiriNor.Shared.Revit.BL.General.ExtendedData, read and written as plain strings.
    /// </summary>
    [DataContract(Namespace = "Melvemex")]
    public class ExtendedData : Melvemex.MiriNor.Shared.Revit.BL.General.ExtendedData
    {
        /// <summary>
        /// Throws KeyNotFoundException for a missing key, like the other ReadAs methods.
        /// </summary>
        public string ReadAsString(string strKey)
        {
            return this[strKey];
        }

        public void WriteAsString(string strKey, string value)
        {
            this[strKey] = value;
        }
    }
}

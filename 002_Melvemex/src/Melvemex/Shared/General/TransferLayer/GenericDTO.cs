using System.Collections.Generic;

namespace Melvemex.Shared.General.TransferLayer
{
    /// <summary>
    /// A transfer object whose fields are named values: text, numbers, flags, a reference to one
    /// other DTO (SoftDTOReference) or to several (DTOReferenceCollection). Field order is kept.
    /// </summary>
    public class GenericDTO : DTO
    {
        private readonly List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// The value of a field; null when the DTO has no such field.
        /// </summary>
        public object get_Values(string name)
        {
            int index = values.FindIndex(item => item.Key == name);
            return index < 0 ? null : values[index].Value;
        }

        /// <summary>
        /// Sets a field, replacing an earlier value of the same name in its place.
        /// </summary>
        public void set_Values(string name, object value)
        {
            int index = values.FindIndex(item => item.Key == name);
            if (index < 0)
            {
                values.Add(new KeyValuePair<string, object>(name, value));
            }
            else
            {
                values[index] = new KeyValuePair<string, object>(name, value);
            }
        }

        /// <summary>
        /// The fields in the order they were first set.
        /// </summary>
        public IEnumerable<KeyValuePair<string, object>> Fields
        {
            get { return values; }
        }
    }
}

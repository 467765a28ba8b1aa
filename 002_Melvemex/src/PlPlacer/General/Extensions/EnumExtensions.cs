#nullable disable

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Annotations;

namespace PlPlacer.General.Extensions
{
    /// <summary> Enum decorations. </summary>
    public static class EnumExtensions
    {
        /// <summary> Gets an attribute on an enum field value. </summary>
        /// <param name="value">The enum value to get attributes from.</param>
        /// <returns>The attributes assigned to the enum field value.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<T> GetAttributes<T>(this Enum value) where T : Attribute
        {
            // A value with no named field, such as a combined flag, gives null from GetField and
            // so yields no attributes.
            return value.GetType().GetField(value.ToString())?.GetCustomAttributes(false).OfType<T>().ToList() ?? new List<T>();
        }

        /// <summary> Gets an attribute on an enum field value. </summary>
        /// <param name="flags">The enum value to get attributes from.</param>
        /// <returns>The attributes assigned to the enum field value.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<T> GetFlagAttributes<T>(this Enum flags) where T : Attribute
        {
            var value = flags;
            var type = value.GetType();
            // Flags with no attribute of T are skipped; the zero value is always included
            // since HasFlag(0) is true.
            return Enum.GetValues(type).Cast<Enum>().Where(v => value.HasFlag(v)).Select(v => type.GetField(v.ToString()).GetCustomAttribute(typeof(T), false)).Where(a => a != null).Cast<T>().ToList();
        }

        /// <summary> Gets the description attribute value of the enum item value. </summary>
        /// <param name="value">The enum value to get description of.</param>
        /// <returns>The enumeration item description.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDescription(this Enum value)
        {
            List<DescriptionAttribute> descriptionAttributes = GetAttributes<DescriptionAttribute>(value);

            if (descriptionAttributes.Count > 0)
            {
                return descriptionAttributes[0].Description;
            }

            // Without a DescriptionAttribute the value's name is used.
            return value.ToString();
        }

        /// <summary> Determines if we can get description or name attribute property info from enum value. </summary>
        /// <param name="value">The enum value.</param>
        /// <param name="propertyInfo">The property info.</param>
        /// <param name="ofType">(Optional) The type of filter. All if null.</param>
        /// <returns><term name="langword">true</term> if we can description or name attribute property info from enum value, <term name="langword">false</term> if not.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryGetPropertyInfo(this Enum value, out System.Reflection.PropertyInfo propertyInfo, Type ofType = null)
        {
            // SingleOrDefault throws if more than one matching attribute is present.
            PropertyReferenceAttribute dnda = value.GetAttributes<PropertyReferenceAttribute>().Where(v => (null == ofType) || (v.Type == ofType)).SingleOrDefault();

            propertyInfo = dnda?.GetPropertyInfo();

            return null != propertyInfo;
        }
    }
}

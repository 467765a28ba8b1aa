/*
 * Tags a field with a type and property name, resolving the property once at construction; one
 * field may carry several.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Concurrent;
using System.Reflection;

namespace Annotations
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class PropertyReferenceAttribute : Attribute
    {
        private PropertyInfo propertyInfo;
        public PropertyReferenceAttribute(Type type, string propertyName)
        {
            Type = type;
            // GetProperty returns null when no public property matches, so GetPropertyInfo may
            // return null.
            SetPropertyInfo(type.GetProperty(propertyName));
        }

        public PropertyInfo GetPropertyInfo()
        {
            return propertyInfo;
        }

        private void SetPropertyInfo(PropertyInfo value)
        {
            propertyInfo = value;
        }

        public Type Type { get; private set; }
    }
}

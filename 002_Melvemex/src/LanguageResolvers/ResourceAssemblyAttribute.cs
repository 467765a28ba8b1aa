using System;

namespace LanguageResolvers
{
    /// <summary>
    /// This attribute carries no data. Only its presence on an assembly matters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public class ResourceAssemblyAttribute : Attribute
    {
        public ResourceAssemblyAttribute()
        {
        }
    }
}

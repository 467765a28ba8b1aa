/*
 * A field attribute that pairs a Revit version number with a string value. AllowMultiple lets a
 * single field carry one value for each version.
 */
using System;
using System.Runtime.CompilerServices;

namespace BrarivoPlPlacer.Resources
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class RevitVersionValueAttribute : Attribute
    {
        private readonly int revitVersion;
        private readonly string value;

        public int RevitVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => revitVersion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetValue() => value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RevitVersionValueAttribute(int revitVersion, string value)
        {
            // Both values are set once here and are read-only afterwards.
            this.revitVersion = revitVersion;
            this.value = value;
        }
    }
}

namespace TypeConverters
{
    using System;

    /// <summary>Names the converter type for the interface or class it is placed on.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Struct)]
    public sealed class JNLFFDGECNIKLFDDENDCGHAMAOHKHGHEEEIEAttribute : Attribute
    {
        private readonly Type converterType;

        public JNLFFDGECNIKLFDDENDCGHAMAOHKHGHEEEIEAttribute(Type converterType)
        {
            this.converterType = converterType;
        }
    }
}

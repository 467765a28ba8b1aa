using System;

namespace Melvemex.MiriNor.Shared.Revit.BL.General
{
    /// <summary>Argument checks that throw when they fail.</summary>
    public static class GenericValidator
    {
        public static void ValidateNotNull(object value) => Validation.Guard.NotNull(value, nameof(value));

        public static void ValidateEqualityOfContainerCount(int count, int otherCount)
        {
            if (count != otherCount)
                throw new ArgumentException($"The containers hold {count} and {otherCount} items.");
        }
    }
}

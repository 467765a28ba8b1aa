using System;

namespace ExceptionManagement
{
    /// <summary>
    /// Thrown by PlacerDefaults.ValidateStandard for a standard that is not in PlacerDefaults.Standards;
    /// the message is the rejected value. The exception policy (ExceptionPolicyConfigurator) routes this type to its own handler.
    /// </summary>
    public class UnknownStandardException : Exception
    {
        public UnknownStandardException(string standard)
            : base(standard)
        {
        }
    }
}

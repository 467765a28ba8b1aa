using System;

namespace GODMAHOHMBECIBBFIGNBPAJLHDBOAKDCAIEH
{
    /// <summary>
    /// Thrown by PlacerDefaults.ValidateStandard for a standard that is not in PlacerDefaults.Standards;
    /// the message is the rejected value. The exception policy (ONKIHCEO…) routes this type to its own handler.
    /// </summary>
    public class ODJEHAHPJHIHECOKHJHGDKHIBHFKNGDDCOLG : Exception
    {
        public ODJEHAHPJHIHECOKHJHGDKHIBHFKNGDDCOLG(string standard)
            : base(standard)
        {
        }
    }
}

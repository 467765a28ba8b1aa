using System;
using Melvemex.Shared.General.Exceptions;

namespace PlacementErrors
{
    /// <summary>
    /// The placement layer's coded error (thrown by MepSystemTypeProvider, FamilyInstancePlacer, ProductPlacer with an
    /// error code and its message parameters): an EDaltavoException, which carries exactly that.
    /// </summary>
    [Serializable]
    public class PlacementErrorException : EDaltavoException
    {
        public PlacementErrorException(int errorCode, params object[] parameterList)
            : base(errorCode, parameterList)
        {
        }
    }
}

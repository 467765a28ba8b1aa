/*
 * Exception type that carries only a message and adds no data.
 */
using System;

namespace Brarivo.PlPlacer.Core.PlPlacerUtility
{
    public class ExceptionsInException : Exception
    {
        public ExceptionsInException(string message) : base(message)
        {
        }
    }
}

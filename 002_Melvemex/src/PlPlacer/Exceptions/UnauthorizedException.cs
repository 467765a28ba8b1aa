using System;
using System.Runtime.CompilerServices;
using PlPlacer.Runtime;
namespace PlPlacer.Exceptions
{
   /// <summary>
   /// Thrown when the server answers 401, after the stored token has been cleared.
   /// </summary>
   public class UnauthorizedException : Exception
   {

       /// <summary>
       /// Initializes a new instance of the <see cref="UnauthorizedException"/> class
       /// with a specified error message.
       /// </summary>
       /// <param name="message">پیغام خطا.</param>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public UnauthorizedException(string message) : base(message)
       {
           RuntimeGuard.Initialize();
       }

       /// <summary>
       /// Initializes a new instance of the <see cref="UnauthorizedException"/> class
       /// with a specified error message and a reference to the inner exception that is the cause of this exception.
       /// </summary>
       /// <param name="message">پیغام خطا.</param>
       /// <param name="innerException">استثنای درونی.</param>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public UnauthorizedException(string message, Exception innerException) : base(message, innerException)
       {
           RuntimeGuard.Initialize();
       }
   }
}

/*
 * Declares a small hierarchy of web API exceptions. WebApiException derives from Exception and
 * carries the optional message and inner exception, and each other class derives from it. Callers
 * can catch the base type for any of these failures or a subclass for one kind; only the
 * server-error subclass requires a message.
 */
using System;

namespace Melvemex.AppsStore.Exceptions
{
   public class BadRequestWebApiException : WebApiException
   {
      public BadRequestWebApiException()
          : base()
      { }
   }

   public class WebApiException : Exception
   {
      public WebApiException()
          : base()
      { }

      public WebApiException(string message)
          : base(message)
      { }

      public WebApiException(string message, Exception inner)
          : base(message, inner)
      { }
   }

   public class UnauthorizedWebApiException : WebApiException
   {
      public UnauthorizedWebApiException()
          : base()
      { }
   }

   public class InternalServerErrorWebApiException : WebApiException
   {
      /// <summary>
      /// Chains to the two-argument constructor with no inner exception.
      /// </summary>
      public InternalServerErrorWebApiException(string message)
          : this(message, null)
      { }

      public InternalServerErrorWebApiException(string message, Exception inner)
          : base(message, inner)
      { }
   }

   public class NotFoundWebApiException : WebApiException
   {
      public NotFoundWebApiException()
          : base()
      { }
   }
}

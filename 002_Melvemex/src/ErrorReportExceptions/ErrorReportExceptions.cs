/*
 * Defines four exception types for the error-report flow, each a thin wrapper over Exception.
 * ErrorReportServiceException also carries an HttpStatusCode, which callers read through
 * GetStatusCode.
 */
using System;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace ErrorReportExceptions
{
	public class ErrorReportUploadException : Exception
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ErrorReportUploadException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
	public class ErrorReportServiceException : Exception
	{
		/// <summary>
		/// Set by both public constructors; being readonly, it cannot change after construction.
		/// </summary>
		private readonly HttpStatusCode _statusCode;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ErrorReportServiceException(string message, HttpStatusCode httpStatusCode) : base(message)
		{
			this._statusCode = httpStatusCode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ErrorReportServiceException(string message, HttpStatusCode httpStatusCode, Exception innerException) : base(message, innerException)
		{
			this._statusCode = httpStatusCode;
		}

		/// <summary>
		/// Rebuilds only the base Exception state from info, so _statusCode keeps its default of 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ErrorReportServiceException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Exposed as a method rather than a property; returns the code given at construction.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HttpStatusCode GetStatusCode()
		{
			return this._statusCode;
		}
	}
	public class ErrorReportCreationException : Exception
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ErrorReportCreationException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
	public class ErrorReportValidationException : Exception
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ErrorReportValidationException(string message) : base(message)
		{
		}
	}
}

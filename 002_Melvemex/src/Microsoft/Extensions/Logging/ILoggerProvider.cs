namespace Microsoft.Extensions.Logging
{
	using System;
	
	public interface ILoggerProvider : IDisposable
	{
		/// <summary>
		/// Each category name yields a logger that writes to this provider.
		/// </summary>
		ILogger CreateLogger(string categoryName);
	}
}

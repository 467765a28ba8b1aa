namespace Microsoft.Extensions.Logging
{
	using System;
	
	public interface ILoggerFactory : IDisposable
	{
		ILogger CreateLogger(string categoryName);
		/// <summary>
		/// Loggers created by this factory write to every provider added here.
		/// </summary>
		void AddProvider(ILoggerProvider provider);
	}
}

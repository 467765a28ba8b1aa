namespace Microsoft.Extensions.DependencyInjection
{
	using System;
	
	public interface IServiceScope : IDisposable
	{
		/// <summary>
		/// Disposing the scope disposes the scoped services resolved from this provider.
		/// </summary>
		IServiceProvider ServiceProvider { get; }
	}
}

namespace Microsoft.Extensions.DependencyInjection
{
	using System;
	
	/// <summary>
	/// The arguments fill constructor parameters that are not resolved from the service provider.
	/// </summary>
	public delegate object ObjectFactory(IServiceProvider serviceProvider, object[] arguments);
}

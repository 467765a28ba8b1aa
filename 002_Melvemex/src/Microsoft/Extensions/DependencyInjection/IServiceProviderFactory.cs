namespace Microsoft.Extensions.DependencyInjection
{
	using System;
	
	public interface IServiceProviderFactory<TContainerBuilder>
	{
		/// <summary>
		/// The builder created from the services is then turned into the provider.
		/// </summary>
		TContainerBuilder CreateBuilder(IServiceCollection services);
		IServiceProvider CreateServiceProvider(TContainerBuilder containerBuilder);
	}
}

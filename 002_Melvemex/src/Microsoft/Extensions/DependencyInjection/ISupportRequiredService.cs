namespace Microsoft.Extensions.DependencyInjection
{
	using System;
	
	public interface ISupportRequiredService
	{
		/// <summary>
		/// Unlike GetService, this throws instead of returning null when the service is
		/// unregistered.
		/// </summary>
		object GetRequiredService(Type serviceType);
	}
}

namespace Microsoft.Extensions.DependencyInjection
{
	public interface IServiceScopeFactory
	{
		/// <summary>
		/// Each call creates a new scope with its own scoped instances.
		/// </summary>
		IServiceScope CreateScope();
	}
}

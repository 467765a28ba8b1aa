namespace Microsoft.Extensions.DependencyInjection
{
	/// <summary>
	/// Singleton gives one instance, Scoped one per scope, and Transient a new one per request.
	/// </summary>
	public enum ServiceLifetime
	{
		Singleton,
		Scoped,
		Transient
	}
}

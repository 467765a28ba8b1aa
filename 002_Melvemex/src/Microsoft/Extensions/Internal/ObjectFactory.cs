namespace Microsoft.Extensions.Internal
{
	using System;
	
	/// <summary>
	/// This internal delegate has the same shape as the public ObjectFactory delegate.
	/// </summary>
	internal delegate object ObjectFactory(IServiceProvider serviceProvider, object[] arguments);
}

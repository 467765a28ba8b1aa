/*
 * Exception thrown when a named shared memory mapping cannot be created; it has no message of its
 * own.
 */
using System;
using System.Runtime.CompilerServices;
using RuntimeSupport;

namespace Melvemex.Shared.General
{
	[Serializable]
	public class MemoryMappingFailedException : Exception
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MemoryMappingFailedException()
		{
			RuntimeHelper.Initialize();
		}
	}
}

/*
 * Returns the Revit version number string, which ResourceFileSystem uses as the last segment of
 * its cache paths.
 */
using System.Runtime.CompilerServices;

namespace PlPlacer.Common
{
	internal class RevitApplicationHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetVersionNumber(Autodesk.Revit.ApplicationServices.Application application)
		{
			return application.VersionNumber;
		}
	}
}

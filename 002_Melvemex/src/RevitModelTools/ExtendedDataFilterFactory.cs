using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using System;
using System.Runtime.CompilerServices;
namespace RevitModelTools
{
    public static class ExtendedDataFilterFactory
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ElementQuickFilter CreateFilter(ControlledApplication application)
		{
			// Matches elements that carry an entity under the same schema GUID that
			// ExtendedDataStorage uses.
			return new ExtensibleStorageFilter(new Guid(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(249226)));
		}
	}
}

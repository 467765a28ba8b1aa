using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using PlacerContracts;
using Melvemex.Autorouting.TL;

namespace RevitServices
{
	public partial class ProductPlacer : IContentPlacer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ElementId SelectElementIdByDiameters(List<ElementId> elementIds, TLOFittingFamilyInstanceContent fittingContent)
		{
			double firstDiameter = 0.0;
			foreach (KeyValuePair<Guid, object> firstValue in fittingContent.FamilyInstanceValues)
			{
				if (fittingContent.FittingFamilyContent.FamilyDefinition.Parameters[firstValue.Key].Name.Equals(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13390), StringComparison.OrdinalIgnoreCase))
				{
					// Doubling assumes the stored value is a radius; only the first matching
					// parameter counts, name compared ignoring case.
					firstDiameter = Convert.ToDouble(firstValue.Value) * 2.0;
					break;
				}
			}
			double secondDiameter = 0.0;
			foreach (KeyValuePair<Guid, object> secondValue in fittingContent.FamilyInstanceValues)
			{
				if (fittingContent.FittingFamilyContent.FamilyDefinition.Parameters[secondValue.Key].Name.Equals(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13418), StringComparison.OrdinalIgnoreCase))
				{
					secondDiameter = Convert.ToDouble(secondValue.Value) * 2.0;
					break;
				}
			}
			// First throws InvalidOperationException when the returned map is empty, so a missing
			// match surfaces as an exception rather than null.
			return this.TransitionReplacerService.ReplaceTransitions(elementIds, firstDiameter, secondDiameter).Values.First<ElementId>();
		}
	}
}

/*
 * Declares Find over a caller-supplied FittingGroup list, with no return value.
 */
using System.Collections.Generic;

namespace PlPlacer.Interfaces
{
	public interface IFittingGroupFinder
	{
		void Find(List<FittingGroup> FittingGroups);
	}
}

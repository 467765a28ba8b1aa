/*
 * Declares a single setter for schedule cell names, with a flag for adding a prefix.
 */
using System.Collections.Generic;

namespace Melvemex.PlPlacer.Interfaces.SharedData
{
    public interface ISharedDataService
    {
        void SetScheduleCells(bool addPrefix, IList<string> cells);
    }
}

using System.Collections.Generic;
using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.Shared.Enums;
using Melvemex.PlPlacer.TransferLayer;

namespace CommandServices
{
    /// <summary>
    /// Requests the fitting articles of a product line (implemented by FittingArticleTransition; the
    /// node-solver solution builder NodeSolverPlacement.NodeSolutionHandler calls it, under the name MHCFGIPC…).
    /// </summary>
    public interface IFittingArticleProvider
    {
        DTOContentPlaceholder<TLOFittingFamilyInstanceContent> GetArticles(int productLineId, ArticleCategoryEnum articleCategory, Dictionary<SelectableProperty, string> selectableProperties);
    }
}

using System;
using Melvemex.NodeSolver.TransferLayer.Enums;
using Melvemex.PlPlacer.Shared.Enums;

namespace NodeSolverMapping
{
    /// <summary>
    /// Maps the node solver's article categories and selectable properties onto the placer's
    /// enums of the same names (the numbers of the two differ, the names match).
    /// </summary>
    public static class NodeSolverEnumConverter
    {
        public static ArticleCategoryEnum ToArticleCategory(NodeSolverArticleCategory category)
        {
            return (ArticleCategoryEnum)Enum.Parse(typeof(ArticleCategoryEnum), category.ToString());
        }

        public static SelectableProperty ToSelectableProperty(NodeSolverSelectableProperty property)
        {
            return (SelectableProperty)Enum.Parse(typeof(SelectableProperty), property.ToString());
        }
    }
}

/*
 * Groups the identifiers needed to place a product line with the chosen attribute pairs. The full
 * constructor stores the caller's list itself rather than a copy, so later changes to that list
 * show through SelectedItems.
 */
using Melvemex.PlPlacer.Client.BL.Attributes;
using System.Collections.Generic;

namespace Melvemex.PlPlacer.Client.BL.ProductLinePlacer
{
    public class ProductLinePlacer
    {
        public int ArticleProviderId { get; set; }
        public string ProductGroupCode { get; set; }
        public int ProductLineId { get; set; }
        public List<AttributeSet> SelectedItems { get; set; }
        public string SystemTypeName { get; set; }

        /// <summary>
        /// The parameterless constructor leaves SelectedItems null and the strings null until they
        /// are assigned.
        /// </summary>
        public ProductLinePlacer() { }
        public ProductLinePlacer(List<AttributeSet> selectableProperties,
            int articleProviderId, string productGroupCode, int productLineId, string systemTypeName)
        {
            SelectedItems = selectableProperties;
            ArticleProviderId = articleProviderId;
            ProductGroupCode = productGroupCode;
            ProductLineId = productLineId;
            SystemTypeName = systemTypeName;
        }
    }
}

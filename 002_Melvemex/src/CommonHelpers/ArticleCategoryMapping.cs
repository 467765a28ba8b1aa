using Melvemex.PlPlacer.Shared.Enums;

namespace CommonHelpers
{
    /// <summary>
    /// One row of DMArticleCategoryConverterHelper's table: a catalogue category code and the
    /// ArticleCategoryEnum value it stands for.
    /// </summary>
    public sealed class ArticleCategoryMapping
    {
        private readonly string plsCategory;

        private readonly ArticleCategoryEnum articleCategory;

        public ArticleCategoryMapping(string plsCategory, ArticleCategoryEnum articleCategory)
        {
            this.plsCategory = plsCategory;
            this.articleCategory = articleCategory;
        }

        /// <summary>The catalogue category code.</summary>
        public string GetPlsCategory()
        {
            return plsCategory;
        }

        /// <summary>The article category the code stands for.</summary>
        public ArticleCategoryEnum GetArticleCategory()
        {
            return articleCategory;
        }
    }
}

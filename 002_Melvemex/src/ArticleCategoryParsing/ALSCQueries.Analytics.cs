using Melvemex.PlPlacer.Shared.Enums;

namespace ArticleCategoryParsing
{
    /// <summary>
    /// Parses a category name. Empty input and unknown names both yield None rather than throwing.
    /// </summary>
    public static class ArticleCategoryParser
    {
        /// <summary>
        ///    Konvertiert einen String in <see cref="ArticleCategoryEnum"/>.
        /// </summary>
        /// <param name="value">
        ///    Der zu konvertierende String.
        /// </param>
        /// <returns>
        ///    Das konvertierte Element.
        /// </returns>
        public static ArticleCategoryEnum ParseArticleCategory(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return ArticleCategoryEnum.None;
            }

            // The match ignores case. Enum.TryParse also accepts numeric strings, including
            // numbers that name no member, and comma-separated names.
            return 
                System.Enum.TryParse(value, true, out ArticleCategoryEnum category) 
                    ? category 
                    : ArticleCategoryEnum.None;
        }
    }
}

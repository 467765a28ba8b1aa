/*
 * Maps category strings to ArticleCategoryEnum values and back through one fixed table. Lookups by
 * string ignore case and take the first matching row. Lookups by enum take the first row with that
 * value. Two strings appear twice in the table, so some enum values map to a string that leads
 * back to a different enum value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvemex.PlPlacer.Shared.Enums;

namespace CommonHelpers
{
    public static class DMArticleCategoryConverterHelper
    {
        /// <summary>
        /// The table has 17 rows but 15 distinct strings. "DM_ARTICLE_COUPLING" also covers
        /// DM_ARTICLE_COUPLING_GROOVE, and "DM_ARTICLE_ENDPIECE_COVER" also covers
        /// DM_ARTICLE_ENDPIECE_FLANGE. The earlier row wins for string lookups, so row order
        /// matters.
        /// </summary>
        private static readonly IList<ArticleCategoryMapping> Mappings = new List<ArticleCategoryMapping>
        {
            new ArticleCategoryMapping("DM_ARTICLE_PIPEEQUIPMENT_ACCESS"  , ArticleCategoryEnum.DM_ARTICLE_PIPEEQUIPMENT_ACCESS   ),
            new ArticleCategoryMapping("DM_ARTICLE_BEND"                  , ArticleCategoryEnum.DM_ARTICLE_BEND                   ),
            new ArticleCategoryMapping("DM_ARTICLE_BRACKET"               , ArticleCategoryEnum.DM_ARTICLE_BRACKET                ),
            new ArticleCategoryMapping("DM_ARTICLE_PIPEEQUIPMENT_COMPENSATOR", ArticleCategoryEnum.DM_ARTICLE_PIPEEQUIPMENT_COMPENSATOR ),
            new ArticleCategoryMapping("DM_ARTICLE_CONNECTIONPIECE"       , ArticleCategoryEnum.DM_ARTICLE_CONNECTIONPIECE        ),
            new ArticleCategoryMapping("DM_ARTICLE_COUPLING"              , ArticleCategoryEnum.DM_ARTICLE_COUPLING               ),
            new ArticleCategoryMapping("DM_ARTICLE_COUPLING"              , ArticleCategoryEnum.DM_ARTICLE_COUPLING_GROOVE        ),
            new ArticleCategoryMapping("DM_ARTICLE_DTEE"                  , ArticleCategoryEnum.DM_ARTICLE_DTEE                   ),
            new ArticleCategoryMapping("DM_ARTICLE_ENDPIECE_COVER"        , ArticleCategoryEnum.DM_ARTICLE_ENDPIECE_COVER         ),
            new ArticleCategoryMapping("DM_ARTICLE_FLANGE"                , ArticleCategoryEnum.DM_ARTICLE_FLANGE                 ),
            new ArticleCategoryMapping("DM_ARTICLE_FLOWPATH"              , ArticleCategoryEnum.DM_ARTICLE_FLOWPATH               ),
            new ArticleCategoryMapping("DM_ARTICLE_REDUCER"               , ArticleCategoryEnum.DM_ARTICLE_REDUCER                ),
            new ArticleCategoryMapping("DM_ARTICLE_SADDLE"                , ArticleCategoryEnum.DM_ARTICLE_SADDLE                 ),
            new ArticleCategoryMapping("DM_ARTICLE_TEE"                   , ArticleCategoryEnum.DM_ARTICLE_TEE                    ),
            new ArticleCategoryMapping("DM_ARTICLE_ENDPIECE_COVER"        , ArticleCategoryEnum.DM_ARTICLE_ENDPIECE_FLANGE        ),
            new ArticleCategoryMapping("DM_ARTICLE_PIPEEQUIPMENT_VALVE_BALL", ArticleCategoryEnum.DM_ARTICLE_PIPEEQUIPMENT_VALVE_BALL ),
            new ArticleCategoryMapping("DM_ARTICLE_ENDPIECE_TAP"          , ArticleCategoryEnum.DM_ARTICLE_ENDPIECE_TAP           )
        };


        /// <summary>
        /// Distinct uses ordinal, case-sensitive string equality, so the two repeated strings
        /// appear once each and the list holds 15 entries.
        /// </summary>
        public static IList<string> GetPlsCategories()
        {
            return Mappings
                .Select(m => m.GetPlsCategory())
                .Distinct()
                .ToList();
        }

        public static ArticleCategoryEnum ToArticleCategory(string plsCategory)
        {
            // Null, empty and whitespace-only input all throw ArgumentNullException.
            if (string.IsNullOrWhiteSpace(plsCategory))
                throw new ArgumentNullException(nameof(plsCategory));

            // Matching ignores case under the invariant culture. For a repeated string the first
            // row wins, so "dm_article_coupling" returns DM_ARTICLE_COUPLING and never
            // DM_ARTICLE_COUPLING_GROOVE.
            var mapping = Mappings
                .FirstOrDefault(m => m.GetPlsCategory().Equals(plsCategory, StringComparison.InvariantCultureIgnoreCase));

            if (mapping == null)
                throw new InvalidOperationException($"Mapping für die DM-Kategorie '{plsCategory}' nicht gefunden.");

            return mapping.GetArticleCategory();
        }

        public static string ToPlsCategory(ArticleCategoryEnum articleCategory)
        {
            // Values not declared in the enum are rejected here. Declared values without a row,
            // such as ArticleCategoryEnum.None, pass this check and fail below.
            if (!Enum.IsDefined(typeof(ArticleCategoryEnum), articleCategory))
                throw new ArgumentOutOfRangeException(nameof(articleCategory));

            var mapping = Mappings
                .FirstOrDefault(m => m.GetArticleCategory() == articleCategory);

            // A declared value without a row, such as None, throws here.
            // DM_ARTICLE_ENDPIECE_FLANGE returns "DM_ARTICLE_ENDPIECE_COVER", which converts back
            // to DM_ARTICLE_ENDPIECE_COVER.
            if (mapping == null)
                throw new InvalidOperationException($"Mapping für ArticleCategoryEnum '{articleCategory}' nicht gefunden.");

            return mapping.GetPlsCategory();
        }

        public static bool IsKnownPlsCategory(string plsCategory)
        {
            // Blank input throws instead of returning false, so callers must check for blank
            // strings first.
            if (string.IsNullOrWhiteSpace(plsCategory))
                throw new ArgumentNullException(nameof(plsCategory));

            return Mappings
                .Any(m => m.GetPlsCategory().Equals(plsCategory, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}

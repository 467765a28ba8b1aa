/*
 * Holds an unchangeable pair of an article category string and its ArticleCategoryEnum value,
 * checked once in the constructor.
 */
using Melvemex.PlPlacer.Shared.Enums;
using System;

namespace Melvemex.PlPlacer.Shared.Models
{
    public class EnumMapping
    {
        private readonly string _articleCategoryString;
        private readonly ArticleCategoryEnum _articleCategoryEnum;

        public EnumMapping(string articleCategoryString, ArticleCategoryEnum articleCategoryEnum)
        {
            // Empty or whitespace-only text is rejected like null, with ArgumentNullException.
            if (string.IsNullOrWhiteSpace(articleCategoryString)) 
            {
                throw new ArgumentNullException(nameof(articleCategoryString));
            }
            // Rejects a number cast to the enum that matches no declared member.
            if (!Enum.IsDefined(typeof(ArticleCategoryEnum), articleCategoryEnum))
            {
                throw new ArgumentOutOfRangeException(nameof(articleCategoryEnum));
            }
            _articleCategoryString = articleCategoryString;
            _articleCategoryEnum = articleCategoryEnum;
        }
        /// <summary>
        /// Both getters return only values the constructor accepted.
        /// </summary>
        public ArticleCategoryEnum GetEnum() 
        { 
            return _articleCategoryEnum;
        }

        public string GetCategoryString()
        {
            return _articleCategoryString;
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.Shared.Enums;
using Melvemex.PlPlacer.TransferLayer;

namespace CommandServices
{
    /// <summary>
    /// Requests fitting articles through the external wrapper
    /// </summary>
    public class FittingArticleTransition : IFittingArticleProvider
    {
        /// <summary>
        /// The wrapper is fixed at construction and is never null after it.
        /// </summary>
        private readonly WebApiClients.IWebApiServiceClient externalWrapper;

        //constructors
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="wrapper">the external wrapper</param>
        public FittingArticleTransition(WebApiClients.IWebApiServiceClient wrapper)
        {
            // A null wrapper is rejected here, so later calls do not need to check it.
            if (wrapper == null)
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE
                .DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8796));
            }
            externalWrapper = wrapper;
        }

        /// <summary>
        /// requests a <see cref="DTOContentPlaceholder{TLOFittingFamilyInstanceContent}"/> for the given product line id, category and selectable properties
        /// </summary>
        /// <param name="productLineId">the product line id</param>
        /// <param name="articleCategory">the article category</param>
        /// <param name="selectableProperties">the selectable properties</param>
        /// <returns>the articles</returns>
        public DTOContentPlaceholder<TLOFittingFamilyInstanceContent> GetArticles(int productLineId, ArticleCategoryEnum articleCategory, Dictionary<SelectableProperty, string> selectableProperties)
        {
            // Zero is accepted; only negative ids are rejected.
            if (productLineId < 0)
            {
                throw new ArgumentOutOfRangeException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE
                .DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8824));
            }
            // Any value outside the named enum members, for example one cast from an int, is
            // rejected before the switch. This keeps the default branch for defined categories
            // that have no lookup.
            if (!Enum.IsDefined(typeof(ArticleCategoryEnum), articleCategory))
            {
                throw new InvalidEnumArgumentException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE
                .DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8854), (int)articleCategory,
                    typeof(ArticleCategoryEnum));
            }
            // A null map is rejected up front. An empty map passes this check but fails at the
            // first indexer lookup in the switch.
            if (selectableProperties == null)
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE
                .DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(7680));
            }

            // Every case either assigns this or throws, so it is always set when returned.
            DTOContentPlaceholder<TLOFittingFamilyInstanceContent> result;
            switch (articleCategory)
            {
                case ArticleCategoryEnum.DM_ARTICLE_BEND:
                    {
                        // The dictionary indexer throws KeyNotFoundException when a key is
                        // missing. Each category therefore needs every key it reads, such as Type,
                        // DiameterIn and DiameterOut here. Extra keys are ignored.
                        var type = selectableProperties[SelectableProperty.Type];
                        var diameterIn = selectableProperties[SelectableProperty.DiameterIn];
                        var diameterOut = selectableProperties[SelectableProperty.DiameterOut];
                        // Task.Run moves the wrapper call onto a thread-pool thread and
                        // GetAwaiter().GetResult() blocks the caller until it finishes. A failure
                        // is rethrown as the original exception rather than an AggregateException.
                        // All cases below use this same pattern.
                        result = Task.Run(()=> externalWrapper.GetBendFamiliesAsync(productLineId, type,
                            diameterIn, diameterOut)).GetAwaiter().GetResult();
                        break;
                    }
                case ArticleCategoryEnum.DM_ARTICLE_CONNECTIONPIECE:
                    {
                        var type = selectableProperties[SelectableProperty.Type];
                        var diameterIn = selectableProperties[SelectableProperty.DiameterIn];
                        var diameterOut = selectableProperties[SelectableProperty.DiameterOut];
                        result = Task.Run(()=> externalWrapper.GetConnectionPieceFamiliesAsync(productLineId, type,
                            diameterIn, diameterOut)).GetAwaiter().GetResult();
                        break;
                    }
                case ArticleCategoryEnum.DM_ARTICLE_COUPLING:
                // Plain and groove couplings share one wrapper call. The category itself is not
                // passed on, so both get the same lookup.
                case ArticleCategoryEnum.DM_ARTICLE_COUPLING_GROOVE:
                    {
                        var type = selectableProperties[SelectableProperty.Type];
                        var diameterIn = selectableProperties[SelectableProperty.DiameterIn];
                        var diameterOut = selectableProperties[SelectableProperty.DiameterOut];
                        result = Task.Run(()=> externalWrapper.GetCouplingFamiliesAsync(productLineId, type,
                            diameterIn, diameterOut)).GetAwaiter().GetResult();
                        break;
                    }
                case ArticleCategoryEnum.DM_ARTICLE_ENDPIECE_COVER:
                    {
                        var type = selectableProperties[SelectableProperty.Type];
                        // End covers take a single Diameter key instead of an in/out pair.
                        var diameter = selectableProperties[SelectableProperty.Diameter];
                        result = Task.Run(()=> externalWrapper.GetEndpieceCoverFamiliesAsync(productLineId, type,
                            diameter)).GetAwaiter().GetResult();
                        break;
                    }
                case ArticleCategoryEnum.DM_ARTICLE_FLANGE:
                    {
                        var type = selectableProperties[SelectableProperty.Type];
                        var diameterIn = selectableProperties[SelectableProperty.DiameterIn];
                        var diameterOut = selectableProperties[SelectableProperty.DiameterOut];
                        // Flanges are the only category that also requires a PressureStage entry.
                        var pressureStage = selectableProperties[SelectableProperty.PressureStage];
                        result = Task.Run(() => externalWrapper.GetFlangeFamiliesAsync(productLineId, type,
                            diameterIn, diameterOut, pressureStage)).GetAwaiter().GetResult();
                        break;
                    }
                case ArticleCategoryEnum.DM_ARTICLE_REDUCER:
                    {
                        var type = selectableProperties[SelectableProperty.Type];
                        var diameterIn = selectableProperties[SelectableProperty.DiameterIn];
                        var diameterOut = selectableProperties[SelectableProperty.DiameterOut];
                        result = Task.Run(() => externalWrapper.GetReducerFamiliesAsync(productLineId, type,
                            diameterIn, diameterOut)).GetAwaiter().GetResult();
                        break;
                    }
                case ArticleCategoryEnum.DM_ARTICLE_TEE:
                    {
                        var type = selectableProperties[SelectableProperty.Type];
                        var diameterIn = selectableProperties[SelectableProperty.DiameterIn];
                        var diameterOut = selectableProperties[SelectableProperty.DiameterOut];
                        var diameterBranch = selectableProperties[SelectableProperty.DiameterBranch];
                        result = Task.Run(() => externalWrapper.GetTeeFamiliesAsync(productLineId, type,
                            diameterIn, diameterOut, diameterBranch)).GetAwaiter().GetResult();
                        break;
                    }
                case ArticleCategoryEnum.DM_ARTICLE_DTEE:
                    {
                        var type = selectableProperties[SelectableProperty.Type];
                        var diameterIn = selectableProperties[SelectableProperty.DiameterIn];
                        var diameterOut = selectableProperties[SelectableProperty.DiameterOut];
                        var diameterBranch = selectableProperties[SelectableProperty.DiameterBranch];
                        // A double tee needs both DiameterBranch and DiameterSecondaryBranch. A
                        // single tee needs only DiameterBranch.
                        var diameterSecondaryBranch = selectableProperties[SelectableProperty.DiameterSecondaryBranch];
                        result = Task.Run(() => externalWrapper.GetDTeeFamiliesAsync(productLineId, type,
                            diameterIn, diameterOut, diameterBranch, diameterSecondaryBranch)).GetAwaiter().GetResult();
                        break;
                    }
                default:
                    // This is reached by values that pass Enum.IsDefined but have no case here.
                    // Adding a value to ArticleCategoryEnum therefore needs a matching case, or
                    // that value always throws.
                    throw new ArgumentOutOfRangeException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE
                    .DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8854), articleCategory, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE
                    .DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(8888));
            }
            return result;
        }
    }
}

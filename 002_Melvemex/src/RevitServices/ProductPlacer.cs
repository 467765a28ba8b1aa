using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.Shared.Enums;
using Melvemex.PlPlacer.TransferLayer;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace RevitServices
{
    public partial class ProductPlacer : PlacerContracts.IContentPlacer
    {
        /// <summary>
        /// Entry point for placing the selected product: resolve the services, check the selection
        /// for flowpath and bend groups, fetch the product data from the web service, record
        /// tracking, then insert the element that fits the returned content type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PlaceSelectedArticle(Melvemex.UIPlPlacer.Client.UL.ViewModels.MainFormViewModel viewModel)
        {
            // Both services come from the same container, using the same resolved key. Both locals
            // are captured by the lambdas below, so they must be resolved before the switch.
            AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUsageTracker trackingProvider = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUsageTracker>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
            WebApiClients.IWebApiServiceClient webApiClient = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<WebApiClients.IWebApiServiceClient>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
            // Called on every run, before the product group is mapped and before any check.
            ShowIndeterminateProgress();
            // The selected product group code is mapped to a category here. The switch below
            // depends only on this value.
            var productGroupType = ArticleCategoryParsing.ArticleCategoryParser.ParseArticleCategory(viewModel.SelectedProductGroupCode);
            // Only these two categories are checked first. A new category that needs the same
            // check must be added to this condition as well as to the switch.
            if (productGroupType == ArticleCategoryEnum.DM_ARTICLE_FLOWPATH || productGroupType == ArticleCategoryEnum.DM_ARTICLE_BEND)
            {
                // For flowpath and bend groups the whole command stops here when the check returns
                // false. Nothing is fetched or tracked and nothing is placed. Other groups skip
                // the check.
                if (!CheckSelectedType(viewModel))
                {
                    return;
                }
                // Runs only after the check passes, and before any selected property is read or
                // any web call is made.
                HandleSelectedType(viewModel);
            }
            // A category with no case here falls through silently: no web call, no tracking and no
            // insertion.
            switch (productGroupType)
            {
                case ArticleCategoryEnum.DM_ARTICLE_FLOWPATH:
 {
                        // The same two flags are passed to every GetSelectedProperty call in this
                        // method. Keep them the same when adding a case.
                        var type = viewModel.GetSelectedProperty(SelectableProperty.Type, true, true);
                        var diameter = viewModel.GetSelectedProperty(SelectableProperty.Diameter, true, true);
                        // Every case follows this pattern. The async call is handed over as a
                        // Func<Task<object>> and the untyped result is cast back to the DTO type
                        // that this web call returns. If the cast type does not match what the
                        // call returns, an InvalidCastException is thrown here. A null result
                        // fails on the next line when TrackingInfo is read.
                        var fittingDataResult = (DTOContentPlaceholder<DTOFlowpathInfo>)WaitWithMessagePump(new Func<Task<object>>(async () => await webApiClient.GetFlowpathInfo(type, diameter)));
                        // Tracking is recorded before the insertion, so usage counts even if the
                        // later insertion throws. Keep this order in every case.
                        trackingProvider.TrackArticlePlacement(fittingDataResult.TrackingInfo);
                        // A flowpath is the only case inserted with the selected system type name
                        // and the type value. It also has its own insertion routine; all other
                        // cases go to one of two shared ones.
                        PlaceFlowpath(fittingDataResult.Content, viewModel.SelectedSystemTypeName, type, null, null);
                        break;
                    }

                case ArticleCategoryEnum.DM_ARTICLE_BEND:
 {
                        var type = viewModel.GetSelectedProperty(SelectableProperty.Type, true, true);
                        var diameterIn = viewModel.GetSelectedProperty(SelectableProperty.DiameterIn, true, true);
                        var diameterOut = viewModel.GetSelectedProperty(SelectableProperty.DiameterOut, true, true);
                        // Bends carry in and out diameters, while a flowpath uses a single
                        // diameter.
                        var fittingDataResult = (DTOContentPlaceholder<TLOFittingFamilyInstanceContent>)WaitWithMessagePump(new Func<Task<object>>(async () => await webApiClient.GetFlowpathBendInfo(type, diameterIn, diameterOut)));
                        trackingProvider.TrackArticlePlacement(fittingDataResult.TrackingInfo);
                        // Content typed TLOFittingFamilyInstanceContent always goes to this
                        // routine. Content typed TLOTypeBasedFamilyContent goes to the routine
                        // used for brackets. Changing the DTO type of a case means changing the
                        // routine too.
                        PlaceFittingContent(fittingDataResult.Content, null);
                        break;
                    }

                case ArticleCategoryEnum.DM_ARTICLE_BRACKET:
 {
                        var type = viewModel.GetSelectedProperty(SelectableProperty.Type, true, true);
                        var diameter = viewModel.GetSelectedProperty(SelectableProperty.Diameter, true, true);
                        var fittingDataResult = (DTOContentPlaceholder<TLOTypeBasedFamilyContent>)WaitWithMessagePump(new Func<Task<object>>(async () => await webApiClient.GetBracketInfo(type, diameter)));
                        trackingProvider.TrackArticlePlacement(fittingDataResult.TrackingInfo);
                        // Shared insertion routine for all TLOTypeBasedFamilyContent results.
                        PlaceTypeBasedContent(fittingDataResult.Content, null);
                        break;
                    }

                case ArticleCategoryEnum.DM_ARTICLE_PIPEEQUIPMENT_COMPENSATOR:
 {
                        var type = viewModel.GetSelectedProperty(SelectableProperty.Type, true, true);
                        // The compensator reads DiameterIn, not Diameter, and passes it as the
                        // single diameter of the call.
                        var diameter = viewModel.GetSelectedProperty(SelectableProperty.DiameterIn, true, true);
                        var pressureStage = viewModel.GetSelectedProperty(SelectableProperty.PressureStage, true, true);
                        var fittingDataResult = (DTOContentPlaceholder<TLOTypeBasedFamilyContent>)WaitWithMessagePump(new Func<Task<object>>(async () => await webApiClient.GetCompensatorInfo(type, diameter, pressureStage)));
                        trackingProvider.TrackArticlePlacement(fittingDataResult.TrackingInfo);
                        PlaceTypeBasedContent(fittingDataResult.Content, null);
                        break;
                    }

                case ArticleCategoryEnum.DM_ARTICLE_PIPEEQUIPMENT_ACCESS:
 {
                        var type = viewModel.GetSelectedProperty(SelectableProperty.Type, true, true);
                        var diameter = viewModel.GetSelectedProperty(SelectableProperty.Diameter, true, true);
                        var fittingDataResult = (DTOContentPlaceholder<TLOTypeBasedFamilyContent>)WaitWithMessagePump(new Func<Task<object>>(async () => await webApiClient.GetAccessInfo(type, diameter)));
                        trackingProvider.TrackArticlePlacement(fittingDataResult.TrackingInfo);
                        PlaceTypeBasedContent(fittingDataResult.Content, null);
                        break;
                    }

                case ArticleCategoryEnum.DM_ARTICLE_REDUCER:
 {
                        var type = viewModel.GetSelectedProperty(SelectableProperty.Type, true, true);
                        var diameterIn = viewModel.GetSelectedProperty(SelectableProperty.DiameterIn, true, true);
                        var diameterOut = viewModel.GetSelectedProperty(SelectableProperty.DiameterOut, true, true);
                        var fittingDataResult = (DTOContentPlaceholder<TLOFittingFamilyInstanceContent>)WaitWithMessagePump(new Func<Task<object>>(async () => await webApiClient.GetReducerInfo(type, diameterIn, diameterOut)));
                        trackingProvider.TrackArticlePlacement(fittingDataResult.TrackingInfo);
                        PlaceFittingContent(fittingDataResult.Content, null);
                        break;
                    }

                // Both coupling kinds use the same web call, DTO type and insertion routine.
                case ArticleCategoryEnum.DM_ARTICLE_COUPLING:
                case ArticleCategoryEnum.DM_ARTICLE_COUPLING_GROOVE:
 {
                        var type = viewModel.GetSelectedProperty(SelectableProperty.Type, true, true);
                        var diameterIn = viewModel.GetSelectedProperty(SelectableProperty.DiameterIn, true, true);
                        var diameterOut = viewModel.GetSelectedProperty(SelectableProperty.DiameterOut, true, true);
                        var fittingDataResult = (DTOContentPlaceholder<TLOFittingFamilyInstanceContent>)WaitWithMessagePump(new Func<Task<object>>(async () => await webApiClient.GetCouplingInfo(type, diameterIn, diameterOut)));
                        trackingProvider.TrackArticlePlacement(fittingDataResult.TrackingInfo);
                        PlaceFittingContent(fittingDataResult.Content, null);
                        break;
                    }

                case ArticleCategoryEnum.DM_ARTICLE_ENDPIECE_TAP:
 {
                        var type = viewModel.GetSelectedProperty(SelectableProperty.Type, true, true);
                        var diameter = viewModel.GetSelectedProperty(SelectableProperty.Diameter, true, true);
                        var fittingDataResult = (DTOContentPlaceholder<TLOTypeBasedFamilyContent>)WaitWithMessagePump(new Func<Task<object>>(async () => await webApiClient.GetEndpieceTapInfo(type, diameter)));
                        trackingProvider.TrackArticlePlacement(fittingDataResult.TrackingInfo);
                        PlaceTypeBasedContent(fittingDataResult.Content, null);
                        break;
                    }

                case ArticleCategoryEnum.DM_ARTICLE_ENDPIECE_FLANGE:
 {
                        var type = viewModel.GetSelectedProperty(SelectableProperty.Type, true, true);
                        var diameter = viewModel.GetSelectedProperty(SelectableProperty.Diameter, true, true);
                        var pressureStage = viewModel.GetSelectedProperty(SelectableProperty.PressureStage, true, true);
                        // End-piece flanges take one diameter plus a pressure stage, and return
                        // type-based content.
                        var fittingDataResult = (DTOContentPlaceholder<TLOTypeBasedFamilyContent>)WaitWithMessagePump(new Func<Task<object>>(async () => await webApiClient.GetEndpieceFlangeInfo(type, diameter, pressureStage)));
                        trackingProvider.TrackArticlePlacement(fittingDataResult.TrackingInfo);
                        PlaceTypeBasedContent(fittingDataResult.Content, null);
                        break;
                    }

                case ArticleCategoryEnum.DM_ARTICLE_ENDPIECE_COVER:
 {
                        var type = viewModel.GetSelectedProperty(SelectableProperty.Type, true, true);
                        var diameter = viewModel.GetSelectedProperty(SelectableProperty.Diameter, true, true);
                        // End-piece cover returns fitting-instance content, unlike the other end
                        // pieces.
                        var fittingDataResult = (DTOContentPlaceholder<TLOFittingFamilyInstanceContent>)WaitWithMessagePump(new Func<Task<object>>(async () => await webApiClient.GetEndpieceCoverInfo(type, diameter)));
                        trackingProvider.TrackArticlePlacement(fittingDataResult.TrackingInfo);
                        PlaceFittingContent(fittingDataResult.Content, null);
                        break;
                    }

                case ArticleCategoryEnum.DM_ARTICLE_TEE:
 {
                        var type = viewModel.GetSelectedProperty(SelectableProperty.Type, true, true);
                        var diameterIn = viewModel.GetSelectedProperty(SelectableProperty.DiameterIn, true, true);
                        var diameterOut = viewModel.GetSelectedProperty(SelectableProperty.DiameterOut, true, true);
                        var diameterBranch = viewModel.GetSelectedProperty(SelectableProperty.DiameterBranch, true, true);
                        // A tee needs three diameters; the branch value is read as a separate
                        // property.
                        var fittingDataResult = (DTOContentPlaceholder<TLOFittingFamilyInstanceContent>)WaitWithMessagePump(new Func<Task<object>>(async () => await webApiClient.GetTeeInfo(type, diameterIn, diameterOut, diameterBranch)));
                        trackingProvider.TrackArticlePlacement(fittingDataResult.TrackingInfo);
                        PlaceFittingContent(fittingDataResult.Content, null);
                        break;
                    }

                case ArticleCategoryEnum.DM_ARTICLE_SADDLE:
 {
                        var type = viewModel.GetSelectedProperty(SelectableProperty.Type, true, true);
                        var diameter = viewModel.GetSelectedProperty(SelectableProperty.Diameter, true, true);
                        var diameterBranch = viewModel.GetSelectedProperty(SelectableProperty.DiameterBranch, true, true);
                        var fittingDataResult = (DTOContentPlaceholder<TLOTypeBasedFamilyContent>)WaitWithMessagePump(new Func<Task<object>>(async () => await webApiClient.GetSaddleInfo(type, diameter, diameterBranch)));
                        trackingProvider.TrackArticlePlacement(fittingDataResult.TrackingInfo);
                        PlaceTypeBasedContent(fittingDataResult.Content, null);
                        break;
                    }

                case ArticleCategoryEnum.DM_ARTICLE_PIPEEQUIPMENT_VALVE_BALL:
 {
                        var type = viewModel.GetSelectedProperty(SelectableProperty.Type, true, true);
                        var diameter = viewModel.GetSelectedProperty(SelectableProperty.Diameter, true, true);
                        var specification = viewModel.GetSelectedProperty(SelectableProperty.Specification, true, true);
                        var pressureStage = viewModel.GetSelectedProperty(SelectableProperty.PressureStage, true, true);
                        // Argument order here is type, diameter, specification, pressure stage. It
                        // must match the signature of GetValveBallInfo.
                        var fittingDataResult = (DTOContentPlaceholder<TLOTypeBasedFamilyContent>)WaitWithMessagePump(new Func<Task<object>>(async () => await webApiClient.GetValveBallInfo(type, diameter, specification, pressureStage)));
                        trackingProvider.TrackArticlePlacement(fittingDataResult.TrackingInfo);
                        PlaceTypeBasedContent(fittingDataResult.Content, null);
                        break;
                    }

                case ArticleCategoryEnum.DM_ARTICLE_DTEE:
 {
                        var type = viewModel.GetSelectedProperty(SelectableProperty.Type, true, true);
                        var diameterIn = viewModel.GetSelectedProperty(SelectableProperty.DiameterIn, true, true);
                        var diameterOut = viewModel.GetSelectedProperty(SelectableProperty.DiameterOut, true, true);
                        var diameterBranch = viewModel.GetSelectedProperty(SelectableProperty.DiameterBranch, true, true);
                        var diameterSecBranch = viewModel.GetSelectedProperty(SelectableProperty.DiameterSecondaryBranch, true, true);
                        // A double tee adds a secondary branch diameter, passed last to the call.
                        var fittingDataResult = (DTOContentPlaceholder<TLOFittingFamilyInstanceContent>)WaitWithMessagePump(new Func<Task<object>>(async () => await webApiClient.GetDTeeInfo(type, diameterIn, diameterOut, diameterBranch, diameterSecBranch)));
                        trackingProvider.TrackArticlePlacement(fittingDataResult.TrackingInfo);
                        PlaceFittingContent(fittingDataResult.Content, null);
                        break;
                    }

                case ArticleCategoryEnum.DM_ARTICLE_FLANGE:
 {
                        var type = viewModel.GetSelectedProperty(SelectableProperty.Type, true, true);
                        var diameterIn = viewModel.GetSelectedProperty(SelectableProperty.DiameterIn, true, true);
                        var diameterOut = viewModel.GetSelectedProperty(SelectableProperty.DiameterOut, true, true);
                        var pressureStage = viewModel.GetSelectedProperty(SelectableProperty.PressureStage, true, true);
                        // Flanges combine in and out diameters with a pressure stage, and return
                        // fitting-instance content rather than type-based content.
                        var fittingDataResult = (DTOContentPlaceholder<TLOFittingFamilyInstanceContent>)WaitWithMessagePump(new Func<Task<object>>(async () => await webApiClient.GetFlangeInfo(type, diameterIn, diameterOut, pressureStage)));
                        trackingProvider.TrackArticlePlacement(fittingDataResult.TrackingInfo);
                        PlaceFittingContent(fittingDataResult.Content, null);
                        break;
                    }

                case ArticleCategoryEnum.DM_ARTICLE_CONNECTIONPIECE:
 {
                        var type = viewModel.GetSelectedProperty(SelectableProperty.Type, true, true);
                        var diameterIn = viewModel.GetSelectedProperty(SelectableProperty.DiameterIn, true, true);
                        var diameterOut = viewModel.GetSelectedProperty(SelectableProperty.DiameterOut, true, true);
                        var fittingDataResult = (DTOContentPlaceholder<TLOFittingFamilyInstanceContent>)WaitWithMessagePump(new Func<Task<object>>(async () => await webApiClient.GetConnectionpieceInfo(type, diameterIn, diameterOut)));
                        trackingProvider.TrackArticlePlacement(fittingDataResult.TrackingInfo);
                        PlaceFittingContent(fittingDataResult.Content, null);
                        break;
                    }
            }
        }
    }
}

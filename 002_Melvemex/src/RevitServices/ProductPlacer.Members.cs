using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Media.Media3D;
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.TransferLayer;
using Melvemex.UIPlPlacer.Client.UL.ViewModels;

namespace RevitServices
{
    /// <summary>
    /// The part of the placer its other parts call but don't hold: the names they use for the constructor's
    /// services (FamilyInstancePlacer.cs) and for the bodies the parts hold under readable names, and the
    /// closures of the web requests.
    /// </summary>
    public partial class ProductPlacer
    {
        private Document Document => _document;
        private IPlacedElementSelector PlacedElements => _router;
        private IIdlingHandlerRegistry IdlingHandlers => _familyCreator;
        private ITransitionReplacer TransitionReplacerService => _documentSettingsManager;
        private IFlowpathCurveTypeProvider FlowpathCurveTypes => _familyVersionManager;
        private FamilyTypeCreation.IFamilyTypeCreator FamilyTypeCreator => _familyTypeCreator;
        private TextServices.ITextTranslator Translator => _messages;
        private AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore LanguageSettings => _languageSettings;
        private CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.JHKENIAFAEDGFFLJHIGKHBKNEJOOEKIDJFDI LicenceNotices => _helperService;

        private bool CheckSelectedType(MainFormViewModel viewModel) => ValidateSelectedTypeProperty(viewModel);

        private void HandleSelectedType(MainFormViewModel viewModel) => HandleSelectedTypeProperty(viewModel);

        private object WaitWithMessagePump(Func<Task<object>> taskFactory) => RunWithMessagePump(taskFactory);

        private void ShowIndeterminateProgress() => SetProgressIndeterminate();

        public int PlaceFittingContent(TLOFittingFamilyInstanceContent content, Point3D? location) => PlaceFittingFamilyInstance(content, location);

        private int PlaceTypeBasedContent(TLOTypeBasedFamilyContent content, Point3D? location) => PlaceTypeBasedFamilyInstance(content, location);

        private int InsertFamilyInstance(FamilySymbol symbol, TLOFittingFamilyInstanceContent content, Point3D? location) => CreateFittingInstance(symbol, content, location);

        private Level GetPlacementLevel(Document document) => GetLevel(document);

        private void ApplyParameterValues(DTOFlowpath flowpath, MEPCurve pipe) => ApplyFlowpathParameters(flowpath, pipe);

        private ElementId ReplaceReducersByDiameters(List<ElementId> elementIds, TLOFittingFamilyInstanceContent content) => SelectElementIdByDiameters(elementIds, content);

        /// <summary>What the request closures share: the main form's view model and the web API client.</summary>
        private sealed class bo
        {
            public MainFormViewModel viewModel;

            public WebApiClients.IWebApiServiceClient webApiClient;
        }

        private sealed partial class bz
        {
            public string type;

            public string diameter;

            public bo ami;
        }

        private sealed partial class cd
        {
            /// <summary>The state machine of amr: it awaits the two-branch request and completes with its content.</summary>
            private partial struct DoubleTeeRequestStateMachine
            {
                public int state;

                public cd owner;

                public AsyncTaskMethodBuilder<object> builder;

                private TaskAwaiter<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> awaiter;

                void IAsyncStateMachine.MoveNext()
                {
                    try
                    {
                        if (state != 0)
                        {
                            awaiter = owner.amq.webApiClient.GetDTeeFamiliesAsync(owner.amq.viewModel.SelectedProductLineId, owner.type, owner.diameterIn, owner.diameterOut, owner.diameterBranch, owner.diameterSecBranch).GetAwaiter();
                            if (!awaiter.IsCompleted)
                            {
                                state = 0;
                                builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                                return;
                            }
                        }
                        object result = awaiter.GetResult();
                        state = -2;
                        builder.SetResult(result);
                    }
                    catch (Exception exception)
                    {
                        state = -2;
                        builder.SetException(exception);
                    }
                }
            }
        }
    }
}

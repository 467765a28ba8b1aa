using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Media.Media3D;
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;
using Melvemex.PlPlacer.TransferLayer;
using Melvemex.UIPlPlacer.Client.UL.ViewModels;

namespace MBNKPCBOGLOEFCINLGLOIJKGIPKEDIDOKOLG
{
    /// <summary>
    /// The part of the placer its other parts call but don't hold: the names they use for the constructor's
    /// services (FamilyInstancePlacer.cs) and for the bodies the parts hold under readable names, and the
    /// closures of the web requests.
    /// </summary>
    public partial class DGNEODMHAMBBMBENJJMJHDEJENGEMOMIJPEP
    {
        private Document DFGPBFANEHKDPHKGHOKBHIBBGDCJDKJONMHJ => _document;
        private IGNLCFIJDAAAENJKDEGBFLFGHGOJIEIOAJBI AAJBILJOIAPNPBMNAEPNCIFLKBJODLCGOMBI => _router;
        private CKOIDAAJDIGKFIIDGLDEMPLEIDFAIGLNJMIN FNHJAGLJPLOIHIKDFIAAODOBDJAFKAMIEJMA => _familyCreator;
        private ANDFKNKEBIKEFNLEDJNCNLOINKDOMAMHLPAH NFMEJBKELCNCFELICCGLHACDLBMBKPIAHGMC => _documentSettingsManager;
        private IFlowpathCurveTypeProvider IEBCFBDFPOHBKMGMALCHJFHFMJLBFLELLAJI => _familyVersionManager;
        private AFDDDJCKDPKKPMGBEABJBFJHKFOAKKDIHMMF.LOGEECEAJMMEOBIFHFLFBIMMFHHFBGPHONBA ALGOKMGNJHHFNFPEDGBMIICIANOHLHDBGELJ => _familyTypeCreator;
        private PIMFFHBLPFPNCOHGGLLHENGCGIIJFJOKDEOG.CPGHLEMGPINBBCLBCBAENBDHDIDIONIDKCCP JGLINGLIHIFGKPFKIAFLIHBKJJEGHAFFEEFI => _messages;
        private AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO CIGEBFNACMJFNGFGNKHBILMKACFLHPAPLDJO => _languageSettings;
        private CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.JHKENIAFAEDGFFLJHIGKHBKNEJOOEKIDJFDI BCPHIPMGOGAAOKKJCIFAHJMNHFGMEEHHFMDE => _helperService;

        private bool KLLHAKHODJOIIEALLNPMKKBIHGIFKJKFNLEM(MainFormViewModel viewModel) => ValidateSelectedTypeProperty(viewModel);

        private void ALNODOPBCPNPBMOEHMNNGJHEFMMEGJNKCDNG(MainFormViewModel viewModel) => HandleSelectedTypeProperty(viewModel);

        private object OFNMJJCDGCICFDKGFEJCEOFEFIBCCFFPPGHM(Func<Task<object>> taskFactory) => RunWithMessagePump(taskFactory);

        private void LBFGLICHGLPIPIABBHLCJDFMEEELDKGHFFKJ() => SetProgressIndeterminate();

        public int NEDCILKFNNIJDPGGGHOINHPGHKBPAHNMNDLH(TLOFittingFamilyInstanceContent content, Point3D? location) => PlaceFittingFamilyInstance(content, location);

        private int KPGDJJDDHJNPHLOKLNBHBMPHCOJBIIPOKJBM(TLOTypeBasedFamilyContent content, Point3D? location) => PlaceTypeBasedFamilyInstance(content, location);

        private int DDLOOBMMAIJCHMKBGIABLOBDEEFEAOKHCLGF(FamilySymbol symbol, TLOFittingFamilyInstanceContent content, Point3D? location) => CreateFittingInstance(symbol, content, location);

        private Level BFDBLFBAAMKKDHEKAHOMCBOCCDFNDJDOHDIN(Document document) => GetLevel(document);

        private void GKCCJIFKFCJCBOKNHOBIJHLGMKDKFJCKALND(DTOFlowpath flowpath, MEPCurve pipe) => ApplyFlowpathParameters(flowpath, pipe);

        private ElementId NLNAPCDLEBLOOPEIEFFPCAKJKNHGACICFIIH(List<ElementId> elementIds, TLOFittingFamilyInstanceContent content) => SelectElementIdByDiameters(elementIds, content);

        /// <summary>What the request closures share: the main form's view model and the web API client.</summary>
        private sealed class bo
        {
            public MainFormViewModel viewModel;

            public LFPILCBFEBKHAPAGGBEFMELIPKMCJAIKPHGC.AOEMADDCEGLABHDLHKMPNBNKBKKHEGDONGME webApiClient;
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
            private partial struct MBHDJLFJNPIAGBCNEGOFOOMNLLLJINLKMIJC
            {
                public int state;

                public cd owner;

                public AsyncTaskMethodBuilder<object> ECHLPPECACPELAHPOBIGHPLLJEPNGBECOFEM;

                private TaskAwaiter<DTOContentPlaceholder<TLOFittingFamilyInstanceContent>> awaiter;

                void IAsyncStateMachine.MoveNext()
                {
                    try
                    {
                        if (state != 0)
                        {
                            awaiter = owner.amq.webApiClient.FEPIHDAAGOIBHLMIODPNHCNHHBPAPOAMMFFD(owner.amq.viewModel.SelectedProductLineId, owner.type, owner.diameterIn, owner.diameterOut, owner.diameterBranch, owner.diameterSecBranch).GetAwaiter();
                            if (!awaiter.IsCompleted)
                            {
                                state = 0;
                                ECHLPPECACPELAHPOBIGHPLLJEPNGBECOFEM.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                                return;
                            }
                        }
                        object result = awaiter.GetResult();
                        state = -2;
                        ECHLPPECACPELAHPOBIGHPLLJEPNGBECOFEM.SetResult(result);
                    }
                    catch (Exception exception)
                    {
                        state = -2;
                        ECHLPPECACPELAHPOBIGHPLLJEPNGBECOFEM.SetException(exception);
                    }
                }
            }
        }
    }
}

using System;
using System.Runtime.CompilerServices;
using System.Windows.Media.Media3D;
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;

namespace RevitServices
{
    public partial class ProductPlacer: PlacerContracts.IContentPlacer
    {
        readonly Document _document;
        readonly IPlacedElementSelector _router;
        readonly IFlowpathCurveTypeProvider _familyVersionManager;
        readonly ITransitionReplacer _documentSettingsManager;
        readonly FamilyTypeCreation.IFamilyTypeCreator _familyTypeCreator;
        readonly IIdlingHandlerRegistry _familyCreator;
        readonly AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore _languageSettings;
        readonly TextServices.ITextTranslator _messages;
        readonly CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.JHKENIAFAEDGFFLJHIGKHBKNEJOOEKIDJFDI _helperService;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProductPlacer(Document document, IPlacedElementSelector router, IIdlingHandlerRegistry familyCreator, ITransitionReplacer documentSettingsManager, IFlowpathCurveTypeProvider familyVersionManager, FamilyTypeCreation.IFamilyTypeCreator familyTypeCreator)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            // The language settings, messages and helper service are resolved from the shared
            // service provider, not passed in, so they are set even if a later argument check
            // throws.
            _languageSettings = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
            _messages = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<TextServices.ITextTranslator>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
            _helperService = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.JHKENIAFAEDGFFLJHIGKHBKNEJOOEKIDJFDI>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
            // Each dependency is checked for null before any field is assigned, so a constructed
            // placer never holds a null dependency.
            if (document == null)
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(11056));
            }
            if (router == null)
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(12838));
            }
            if (familyCreator == null)
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(12872));
            }
            if (documentSettingsManager == null)
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(12916));
            }
            if (familyVersionManager == null)
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(12968));
            }
            if (familyTypeCreator == null)
            {
                throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13010));
            }
            // The router, settings and version manager are kept for use elsewhere in this class;
            // the methods shown here only use the document and the type creator.
            _document = document;
            _router = router;
            _familyCreator = familyCreator;
            _documentSettingsManager = documentSettingsManager;
            _familyVersionManager = familyVersionManager;
            _familyTypeCreator = familyTypeCreator;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Int32 PlaceFittingFamilyInstance(Melvemex.Autorouting.TL.TLOFittingFamilyInstanceContent content, System.Windows.Media.Media3D.Point3D? location = default(Point3D?))
        {
            PlacementProgress.IExtendedCircularProgressBarViewModel _STACK = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<PlacementProgress.IExtendedCircularProgressBarViewModel>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
            // Fitting placement always reports three progress steps, independent of the content.
            _STACK.Steps = 3;
            PlPlacer.Presentation.DispatcherHelper.DoEvents();
            TLOFittingFamilyContent _FITTING_FAMILY_CONTENT = content.FittingFamilyContent;
            TLOFittingFamilyDefinition _FITTING_FAMILY_DEFINITION = _FITTING_FAMILY_CONTENT.GetFittingFamilyDefinition();
            string _FAMILY_NAME = _FITTING_FAMILY_DEFINITION.FamilyName;
            // A null result means no matching family type could be found or created; the next
            // check turns that into a localized error rather than letting placement fail on a null
            // symbol.
            FamilySymbol _FAMILY_SYMBOL = _familyTypeCreator.LoadFamilySymbol(_document, _FITTING_FAMILY_CONTENT, _FAMILY_NAME);
            if (_FAMILY_SYMBOL == null)
            {
                // The error text joins the base family name and the requested family name, so the
                // message identifies both the family and the missing type.
                throw new PlacementErrors.PlacementErrorException(1347420190, HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.GetText(1347420190, (object)(_FITTING_FAMILY_DEFINITION.BaseFamilyName + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(6354) + _FAMILY_NAME)));
            }
            // The progress object is fetched again before reporting the finishing message instead
            // of reusing the one from the start of the method.
            _STACK = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<PlacementProgress.IExtendedCircularProgressBarViewModel>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
            // The finishing message is looked up in the current language setting, so it is shown
            // only after the family type has been resolved.
            _STACK.BeforeFinish(_messages.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420202, _languageSettings.Language));
            PlPlacer.Presentation.DispatcherHelper.DoEvents();


            return 
            //継手ファミリインスタンスを配置
            InsertFamilyInstance(_FAMILY_SYMBOL, content, location);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Int32 PlaceTypeBasedFamilyInstance(Melvemex.Autorouting.TL.TLOTypeBasedFamilyContent content, System.Windows.Media.Media3D.Point3D? location = default(Point3D?))
        {
            PlacementProgress.IExtendedCircularProgressBarViewModel _STACK = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<PlacementProgress.IExtendedCircularProgressBarViewModel>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
            // Progress steps scale with the number of type entries plus two, e.g. three type
            // entries give five steps.
            _STACK.Steps = content.TypeContent.Count + 2;
            PlPlacer.Presentation.DispatcherHelper.DoEvents();

            // Checked before indexing TypeContent[0], so an empty list raises the localized
            // missing-family error instead of an index exception.
            if (content.TypeContent.Count == 0)
            {
                throw new PlacementErrors.PlacementErrorException(1347420190, HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.GetText(1347420190, (object)(content.FamilyDefinition.BaseFamilyName + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13058))));
            }
            FamilySymbol _FAMILY_SYMBOL;
            
            // Only the first entry of TypeContent picks the family type; any further entries still
            // count toward the progress steps but are not used for lookup.
            string _TYPE_NAME = content.TypeContent[0].TypeName;
            _FAMILY_SYMBOL = _familyTypeCreator.LoadFamilySymbol(_document, content, _TYPE_NAME);
            if (_FAMILY_SYMBOL == null)
            {
                // Same error code as the empty-list case, but the message also names the type that
                // could not be resolved.
                throw new PlacementErrors.PlacementErrorException(1347420190, HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.GetText(1347420190, (object)(content.FamilyDefinition.BaseFamilyName + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(6354) + _TYPE_NAME)));
            }
            _STACK = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<PlacementProgress.IExtendedCircularProgressBarViewModel>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
            _STACK.BeforeFinish(_messages.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420202, _languageSettings.Language));
            PlPlacer.Presentation.DispatcherHelper.DoEvents();


            // Type-based placement passes null as the fitting content, so the placement helper
            // must accept a null content argument here; only the fitting path supplies one.
            return 
            //継手ファミリインスタンスを配置
            InsertFamilyInstance(_FAMILY_SYMBOL, null, location);
        }
    }
}

using System.IO;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;

namespace RevitServices
{
    /// <summary>
    /// The family templates (IFamilyTemplateProvider of the family loader): as the TLO family loading handlers
    /// pick theirs (by base family name and module), a family is made from the template named after its base
    /// family, in its module's folder under the family store's template folder.
    /// </summary>
    public class FamilyTemplateProvider : FamilyLoadingServices.IFamilyTemplateLocator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FamilyTemplateProvider(Document document)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetTemplateFile(TLOFamilyDefinition familyDefinition)
        {
            string templateFolder = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<global::PlPlacer.Download.IFamilyFileStore>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).GetTemplateFolder();
            return Path.Combine(templateFolder, familyDefinition.EmcsModuleName, Path.ChangeExtension(familyDefinition.BaseFamilyName, "rft"));
        }
    }

    /// <summary>
    /// Shows each family being loaded or created as a step of the placer's progress ring (IFamilyLoadMonitor
    /// of the family loader).
    /// </summary>
    public class FamilyLoadProgressMonitor : FamilyLoadingServices.IFamilyLoadListener
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReportLoading(string familyName)
        {
            GetProgress().GoNextStep(familyName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReportCreating(string familyName)
        {
            GetProgress().GoNextStep(familyName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PlacementProgress.IExtendedCircularProgressBarViewModel GetProgress()
        {
            return ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<PlacementProgress.IExtendedCircularProgressBarViewModel>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
        }
    }

    /// <summary>Replaces transition fittings by pipes (implemented by TransitionReplacer).</summary>
    public interface ITransitionReplacer
    {
        System.Collections.Generic.IDictionary<int, ElementId> ReplaceTransitions(System.Collections.Generic.List<ElementId> transitionIds, double diameter1, double diameter2);
    }

    /// <summary>The pipe types of a brand, material and pressure class, as the command setup hands them to TransitionReplacer.</summary>
    public interface IPipeTypeFactory : IMepCurveTypeFactory
    {
    }
}

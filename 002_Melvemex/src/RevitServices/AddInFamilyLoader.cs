namespace RevitServices
{
    using GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO;
    using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
    using ServiceLocation;
    using PlacerContracts;
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Opens one of two fixed files from the folder that the service locator resolves, showing it
    /// through the dialog service.
    /// </summary>
    public class AddInFamilyLoader : IAddInFamilyLoader
    {
        private readonly IFamilyFileLoader dialogService;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AddInFamilyLoader(IFamilyFileLoader dialogService)
        {
            if (dialogService == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(13988));
            }

            this.dialogService = dialogService;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool? FHFHMHAGDGFLCHJJAFCEMDHAJPEKGLOHBPDG()
        {
            return this.ShowFile(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14030));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool? MJEDJJPHHFDLGAEOKJEJFOILNMFMGEOOMMJA()
        {
            return this.ShowFile(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14104));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool? ShowFile(string fileName)
        {
            string folder = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<PlacerContracts.IAddInFolderProvider>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).GetAddInFolder();
            // The extension is appended after Path.Combine, so fileName itself has to be given
            // without one.
            string path = Path.Combine(folder, fileName) + OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14178);

            // The nullable result from the dialog service is returned unchanged, so callers have
            // to handle null as a separate outcome.
            bool? result = this.dialogService.EnsureFamilyLoaded(path, string.Empty, fileName, true);
            
            return result;
        }
    }
}

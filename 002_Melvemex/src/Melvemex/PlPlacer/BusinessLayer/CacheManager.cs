using System.IO;
using System.Threading.Tasks;
using Melvemex.PlPlacer.BusinessLayer.Interfaces;

namespace Melvemex.PlPlacer.BusinessLayer
{
    /// <summary>
    /// The add-in's store of downloaded family files in the user's application data (the cache
    /// root PlPlacer.Placement.FamilyFileStore keeps its stores under): clearing it deletes what it
    /// holds and keeps the folder.
    /// </summary>
    public class CacheManager : ICacheManager
    {
        public CacheManager()
        {
            CacheFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1658),
                MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718),
                MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9452));
        }

        public string CacheFolder { get; }

        public Task ClearAsync() => Task.Run(() =>
        {
            DirectoryInfo folder = new DirectoryInfo(CacheFolder);
            if (!folder.Exists)
            {
                return;
            }
            foreach (FileSystemInfo entry in folder.GetFileSystemInfos())
            {
                // A read-only file can't be deleted until the flag is cleared.
                entry.Attributes &= ~FileAttributes.ReadOnly;
                if (entry is DirectoryInfo directory)
                {
                    directory.Delete(true);
                }
                else
                {
                    entry.Delete();
                }
            }
        });
    }
}

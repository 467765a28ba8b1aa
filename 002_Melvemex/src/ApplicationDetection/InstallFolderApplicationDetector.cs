using System;
using System.IO;
using Microsoft.Win32;
namespace ApplicationDetection
{
  /// <summary>
  /// For each known version, opens its own registry path and takes the last subkey. Counts the
  /// version as installed only if a file exists under the folder stored in that subkey's value.
  /// </summary>
  public class InstallFolderApplicationDetector : ApplicationDetector
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public InstallFolderApplicationDetector()
    {
      GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
      knownVersions.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24750), 1095499799);
      versionRegistryPaths.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24750), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24762));
      knownVersions.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24776), 1095499800);
      versionRegistryPaths.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24776), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24788));
      knownVersions.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24802), 1095499801);
      versionRegistryPaths.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24802), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24814));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override bool IsInstalled()
    {
      if (!isInstalled)
      {
        using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24828), false))
        {
          if (registryKey != null)
          {
            // Here every match is kept in installedVersions, unlike the other detectors.
            // latestVersion ends up as the last match in insertion order.
            foreach (string current1 in versionRegistryPaths.Keys)
            {
              try
              {
                using (RegistryKey registryKey1 = registryKey.OpenSubKey(versionRegistryPaths[current1], false))
                {
                  if (registryKey1 != null && !installedVersions.ContainsKey(current1) && registryKey1.SubKeyCount > 0)
                  {
                    // The last name returned by GetSubKeyNames is taken as the one to inspect.
                    // ToString on an array element never yields null, so the null check that
                    // follows never fails.
                    string current2 = registryKey1.GetSubKeyNames().GetValue(registryKey1.SubKeyCount - 1).ToString();
                    if (current2 != null)
                    {
                      using (RegistryKey registryKey2 = registryKey1.OpenSubKey(current2))
                      {
                        if (registryKey2 != null)
                        {
                          // A missing value makes ToString throw a NullReferenceException. The
                          // catch below then skips this version and continues with the rest.
                          string str = registryKey2.GetValue(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24882)).ToString();
                          registryKey2.Close();
                          // The file name is appended directly to the stored folder, so the stored
                          // value must already end with a path separator.
                          if (File.Exists(str + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24902)))
                          {
                            latestVersion = current1;
                            installedVersions.Add(current1, knownVersions[current1]);
                          }
                        }
                      }
                    }
                  }
                }
              }
              catch (Exception)
              {
              }
            }
            registryKey.Close();
            isInstalled = installedVersions.Count > 0;
          }
        }
      }
      return isInstalled;
    }
  }
}

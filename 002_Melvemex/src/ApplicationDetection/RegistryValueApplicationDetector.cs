using System.Collections.Generic;
using Microsoft.Win32;
namespace ApplicationDetection
{
  /// <summary>
  /// Matches versions by prefix against two string values under one machine key, rather than by key
  /// names.
  /// </summary>
  public class RegistryValueApplicationDetector : ApplicationDetector
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RegistryValueApplicationDetector()
    {
      GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
      knownVersions.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24924), 1095499803);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override bool IsInstalled()
    {
      if (!isInstalled)
      {
        using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24936), false))
        {
          if (registryKey != null)
          {
            foreach (string current in knownVersions.Keys)
            {
              // Both values are read again on every iteration even though they do not change.
              // Either one matching is enough.
              object obj1 = registryKey.GetValue(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(25106));
              object obj2 = registryKey.GetValue(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(25146));
              bool flag = false;
              // StartsWith is an ordinal-insensitive culture comparison on the prefix. A version
              // key like "1" would also match a value starting "10".
              if (obj1 != null && obj1.ToString().StartsWith(current))
                flag = true;
              if (obj2 != null && obj2.ToString().StartsWith(current))
                flag = true;
              if (flag)
              {
                // As in the COM detector, only the latest matching version is kept.
                if (latestVersion != null)
                  installedVersions.Remove(latestVersion);
                installedVersions.Add(current, knownVersions[current]);
                latestVersion = current;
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

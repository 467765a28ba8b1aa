using System;
using System.Collections.Generic;
using Microsoft.Win32;
namespace ApplicationDetection
{
  /// <summary>
  /// Treats each known version as installed when a subkey with that version's name exists under one
  /// fixed machine key.
  /// </summary>
  public class ComApplicationDetector : ApplicationDetector
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ComApplicationDetector()
    {
      GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
      knownVersions.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24618), 1095499797);
      knownVersions.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24628), 1095499798);
      knownVersions.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24638), 1095499795);
      knownVersions.Add(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24650), 1095499796);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override bool IsInstalled()
    {
      // The scan runs only until something is found. A negative result is not cached, so each call
      // rescans the registry until a version appears.
      if (!isInstalled)
      {
        using (RegistryKey registryKey1 = Registry.LocalMachine.OpenSubKey(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24662), false))
        {
          if (registryKey1 != null)
          {
            foreach (string current in knownVersions.Keys)
            {
              RegistryKey registryKey2 = registryKey1.OpenSubKey(current, false);
              // The ContainsKey check stops a repeated scan from adding the same key twice, which
              // would make Dictionary.Add throw.
              if (registryKey2 != null && !installedVersions.ContainsKey(current))
              {
                registryKey2.Close();
                // Only the newest match is kept. The previously found version is removed before
                // adding, so installedVersions holds at most one entry. For example, if the first
                // and third known versions are both present, only the third remains.
                if (latestVersion != null)
                  installedVersions.Remove(latestVersion);
                installedVersions.Add(current, knownVersions[current]);
                latestVersion = current;
              }
            }
            registryKey1.Close();
            isInstalled = installedVersions.Count > 0;
          }
        }
      }
      return isInstalled;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override object CreateApplication(string version)
    {
      // Any installed version leads to the same ProgID. The version argument only gates whether an
      // instance is created.
      return IsVersionInstalled(version) ? this.CreateApplication() : null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override object CreateApplication()
    {
      object obj = null;
      // Returns null when nothing is installed. If the ProgID is not registered, GetTypeFromProgID
      // returns null and CreateInstance throws.
      if (this.IsInstalled())
        obj = Activator.CreateInstance(Type.GetTypeFromProgID(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24724)));
      return obj;
    }
  }
}

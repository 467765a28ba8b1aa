using System;
using System.Collections.Generic;
using Microsoft.Win32;
namespace ApplicationDetection
{
  /// <summary>
  /// Base for detectors that probe the machine registry. Subclasses fill knownVersions in
  /// oldest-to-newest order in their constructors and implement IsInstalled to populate
  /// installedVersions and latestVersion.
  /// </summary>
  public abstract class ApplicationDetector : IApplicationDetector
  {
    protected bool isInstalled;
    protected Dictionary<string, int> installedVersions;
    protected Dictionary<string, int> knownVersions;
    protected Dictionary<string, string> versionRegistryPaths;
    protected string latestVersion;

    public abstract bool IsInstalled();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ApplicationDetector()
    {
      GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
      knownVersions = new Dictionary<string, int>();
      installedVersions = new Dictionary<string, int>();
      versionRegistryPaths = new Dictionary<string, string>();
      isInstalled = false;
      latestVersion = null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual string GetLatestVersion()
    {
      // IsInstalled runs first so the returned value reflects a completed scan. Without it
      // latestVersion stays null on a fresh detector.
      this.IsInstalled();
      return latestVersion;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual Dictionary<string, int> GetInstalledVersions()
    {
      // Returns the live dictionary, not a copy, so callers that modify it change the detector's
      // state.
      this.IsInstalled();
      return installedVersions;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual Dictionary<string, int> GetKnownVersions()
    {
      return knownVersions;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool IsVersionOrLaterInstalled(string version)
    {
      this.IsInstalled();
      bool flag = false;
      if (knownVersions.ContainsKey(version))
      {
        bool flag1 = false;
        foreach (string current in knownVersions.Keys)
        {
          if (current == version)
            flag1 = true;
          if (flag1)
            flag = installedVersions.ContainsKey(current);
          if (flag)
            break;
        }
      }
      return flag;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool IsVersionInstalled(string version)
    {
      this.IsInstalled();
      return installedVersions.ContainsKey(version);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual object CreateApplication(string version)
    {
      throw new NotSupportedException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24576));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual object CreateApplication()
    {
      throw new NotSupportedException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(24576));
    }
  }
}

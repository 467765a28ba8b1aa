using System.Reflection;

[assembly: AssemblyTitle("LantaTix.6.0.4")]
[assembly: AssemblyProduct("LantaTix.6.0.4")]
[assembly: AssemblyCompany("Melvemex")]
[assembly: AssemblyVersion("2.6.0.4")]
[assembly: AssemblyFileVersion("2.6.0.4")]

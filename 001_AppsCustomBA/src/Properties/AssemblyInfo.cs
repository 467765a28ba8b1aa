using System.Reflection;
using System.Runtime.InteropServices;
using AppsCustomBA;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

[assembly: AssemblyTitle("AppsCustomBA")]
[assembly: AssemblyDescription("Setup wizard (managed bootstrapper application) for the app bundles")]
[assembly: AssemblyProduct("AppsCustomBA")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

// The managed bootstrapper host looks this attribute up to find the class it runs.
[assembly: BootstrapperApplication(typeof(AppsBootstrapperApplication))]

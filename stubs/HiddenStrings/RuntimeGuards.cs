// Stand-ins for the runtime-guard / module-initialiser helpers that the obfuscator put in front of
// constructors and methods (GIKFNJHB….DCJGEECJ….HBGDBODG…(), RuntimeGuard, AssemblyGuard, ModuleInitializer,
// ProtectionRuntime, RuntimeInitializer, ModuleGuard, RuntimeHooks, AssemblyInitializer, RuntimeBootstrap,
// RuntimeSupport.*, Protection.Runtime). Their originals are not in the tree. Every call does nothing, as the
// tree's own PlPlacer/Runtime/RuntimeStub does. A class stands in each namespace its callers reach it from.
using HiddenStrings;

namespace GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO
{
    internal static class DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA
    {
        internal static void HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN() { }
    }
}

namespace HiddenStrings
{
    /// <summary>Shape of RuntimeGuard: Initialize(), Verify(), Check(), Instance.Initialize().</summary>
    internal abstract class RuntimeGuardShape
    {
        public static NoOpGuard Instance { get { return NoOpGuard.Shared; } }
        public static void Initialize() { }
        public static void Verify() { }
        public static void Check() { }
    }

    /// <summary>Shape of AssemblyGuard: Instance.Verify().</summary>
    internal abstract class AssemblyGuardShape
    {
        public static NoOpGuard Instance { get { return NoOpGuard.Shared; } }
    }

    /// <summary>Shape of ModuleInitializer: Initialize(), EnsureLoaded().</summary>
    internal abstract class ModuleInitializerShape
    {
        public static void Initialize() { }
        public static void EnsureLoaded() { }
    }

    /// <summary>Shape of ProtectionRuntime: Instance.Initialize(), Current.Initialize().</summary>
    internal abstract class ProtectionRuntimeShape
    {
        public static NoOpGuard Instance { get { return NoOpGuard.Shared; } }
        public static NoOpGuard Current { get { return NoOpGuard.Shared; } }
    }

    /// <summary>Shape of RuntimeInitializer: Initialize(), EnsureInitialized().</summary>
    internal abstract class RuntimeInitializerShape
    {
        public static void Initialize() { }
        public static void EnsureInitialized() { }
    }

    /// <summary>Shape of ModuleGuard: Initialize(), Instance.Check().</summary>
    internal abstract class ModuleGuardShape
    {
        public static NoOpGuard Instance { get { return NoOpGuard.Shared; } }
        public static void Initialize() { }
    }

    /// <summary>Shape of AssemblyInitializer: Initialize(), Default.EnsureInitialized().</summary>
    internal abstract class AssemblyInitializerShape
    {
        public static NoOpGuard Default { get { return NoOpGuard.Shared; } }
        public static void Initialize() { }
    }

    /// <summary>Shape of the Initialize()-only helpers (RuntimeSupport.RuntimeHelper/Loader/Bootstrap, Protection.Runtime).</summary>
    internal abstract class InitializeOnlyShape
    {
        public static void Initialize() { }
    }
}

namespace Bootstrap
{
    internal sealed class ModuleInitializer : ModuleInitializerShape { }
}

namespace RuntimeSupport
{
    internal sealed class RuntimeHelper : InitializeOnlyShape { }
    internal sealed class Loader : InitializeOnlyShape { }
    internal sealed class Bootstrap : InitializeOnlyShape { }
    internal sealed class AssemblyInitializer : AssemblyInitializerShape { }
}

namespace Protection
{
    internal sealed class Runtime : InitializeOnlyShape { }
}

namespace PlPlacer
{
    internal sealed class RuntimeGuard : RuntimeGuardShape { }
    internal sealed class ProtectionRuntime : ProtectionRuntimeShape { }

    /// <summary>RuntimeHooks.Instance.Register(string | Hashtable), .Notify(string).</summary>
    internal static class RuntimeHooks
    {
        public static NoOpGuard Instance { get { return NoOpGuard.Shared; } }
    }
}

namespace PlPlacer.Runtime
{
    internal sealed class ModuleGuard : ModuleGuardShape { }
}

namespace LantaTix
{
    internal sealed class RuntimeGuard : RuntimeGuardShape { }
}

namespace PipePlacer
{
    internal sealed class AssemblyGuard : AssemblyGuardShape { }
}

namespace BrarivoPlPlacer
{
    internal sealed class AssemblyGuard : AssemblyGuardShape { }
}

namespace BrarivoPlPlacer.Validation
{
    internal sealed class ModuleGuard : ModuleGuardShape { }
}

namespace Melvemex.RevitPLiP.Runtime
{
    internal sealed class ModuleInitializer : ModuleInitializerShape { }
}

namespace SharedParameters
{
    internal sealed class ProtectionRuntime : ProtectionRuntimeShape { }
}

namespace Autorouter.Runtime
{
    internal sealed class RuntimeInitializer : RuntimeInitializerShape { }
}

namespace RevitModelTools
{
    internal sealed class RuntimeInitializer : RuntimeInitializerShape { }
}

namespace MelvemexALClassLibrary.Logger
{
    internal sealed class AssemblyInitializer : AssemblyInitializerShape { }
}

namespace Parameters
{
    /// <summary>RuntimeBootstrap.Runtime.EnsureInitialized().</summary>
    internal static class RuntimeBootstrap
    {
        public static NoOpGuard Runtime { get { return NoOpGuard.Shared; } }
    }
}

namespace ProductDetection
{
    /// <summary>AppRuntime.Current.Initialize().</summary>
    internal static class AppRuntime
    {
        public static NoOpGuard Current { get { return NoOpGuard.Shared; } }
    }
}

// Stand-in for the host side of the Burn engine (mbahost and BootstrapperApplicationFactory): it hands
// the engine and the parsed command line to a bootstrapper application the way Burn does, through
// BootstrapperCore's internal Engine constructor and the internal Engine/Command setters.
using System;
using System.Reflection;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Burn
{
    public static class BurnHost
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Builds the Command Burn passes in; a null command line gives no arguments.</summary>
        public static Command MakeCommand(LaunchAction action, Display display, ResumeType resume = ResumeType.None, string commandLine = null)
        {
            object command = new Command();
            Set(command, "action", action);
            Set(command, "display", display);
            Set(command, "resume", resume);
            Set(command, "wzCommandLine", commandLine);
            return (Command)command;
        }

        /// <summary>Gives the application its engine and command, as BootstrapperApplicationFactory.Create does.</summary>
        public static T Attach<T>(T application, IBootstrapperEngine engine, Command command) where T : BootstrapperApplication
        {
            var wrapper = (Engine)typeof(Engine).GetConstructor(Any, null, new[] { typeof(IBootstrapperEngine) }, null).Invoke(new object[] { engine });
            typeof(BootstrapperApplication).GetProperty("Engine", Any).SetValue(application, wrapper);
            typeof(BootstrapperApplication).GetProperty("Command", Any).SetValue(application, command);
            return application;
        }

        static void Set(object boxed, string field, object value)
        {
            typeof(Command).GetField(field, Any).SetValue(boxed, value);
        }
    }
}

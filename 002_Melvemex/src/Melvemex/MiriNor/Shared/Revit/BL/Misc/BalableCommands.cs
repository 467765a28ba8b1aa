using System.Collections.Generic;

namespace Melvemex.MiriNor.Shared.Revit.BL.Misc
{
    /// <summary>Base of the commands run for each MiriNor command of a Revit session (Execute and Cancel take its context).</summary>
    public abstract class BasicRevitBalableCommand
    {
    }

    /// <summary>The command a balable command runs for: its name and the log entries it left.</summary>
    public class CommandContext
    {
        private readonly string commandName;
        private readonly List<string> logData;

        public CommandContext(string commandName, List<string> logData)
        {
            this.commandName = commandName;
            this.logData = logData;
        }

        public string GetCommandName() => commandName;

        public List<string> GetLogData() => logData;
    }
}

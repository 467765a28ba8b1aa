using System.Collections.Generic;
using System.Linq;
using RevitModelTools;
using Melvemex.MiriNor.CommandManagement.BL.BalableCommands;
using Melvemex.MiriNor.Shared.Revit.BL.Misc;

namespace Melvemex.MiriNor.Shared.Revit.BL.General
{
    /// <summary>Is told when a MiriNor command starts and when it has ended.</summary>
    public interface ICommandObserver
    {
        void CommandWillStart(MirinorCommandData mirinorCommandData);

        void CommandEnded(MirinorCommandData mirinorCommandData);
    }

    /// <summary>
    /// The analytics observer: each ended command is sent with the Revit version and its
    /// properties ("name=value") as its log data.
    /// </summary>
    public class AnalyticsCommandObserver : ICommandObserver
    {
        private readonly string version;
        private readonly SendAnalyticsInformationOfRevitSessionCommand sender = new SendAnalyticsInformationOfRevitSessionCommand();

        public AnalyticsCommandObserver(string version)
        {
            this.version = version;
        }

        public void CommandWillStart(MirinorCommandData mirinorCommandData)
        {
        }

        public void CommandEnded(MirinorCommandData mirinorCommandData)
        {
            var logData = new List<string> { version };
            logData.AddRange(mirinorCommandData.GetProperties().Select(property => property.Key + "=" + property.Value));
            sender.Execute(new CommandContext(mirinorCommandData.GetCommandName(), logData));
        }
    }
}

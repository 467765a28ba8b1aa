using System.Collections.Generic;
using System.Linq;
using KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML;
using Melvemex.MiriNor.CommandManagement.BL.BalableCommands;
using Melvemex.MiriNor.Shared.Revit.BL.Misc;

namespace Melvemex.MiriNor.Shared.Revit.BL.General
{
    /// <summary>Is told when a MiriNor command starts and when it has ended.</summary>
    public interface DAEBDGCJPKGJLEJAOMKJMKPPAHEFEGFHEFKJ
    {
        void JFJGCPLDICDCHKLKOILPKIDJHOGLLDLGJNKI(MirinorCommandData mirinorCommandData);

        void DAOJFGIEEEDMHDPBOBKOHCMFGGLBLKLJNMMN(MirinorCommandData mirinorCommandData);
    }

    /// <summary>
    /// The analytics observer: each ended command is sent with the Revit version and its
    /// properties ("name=value") as its log data.
    /// </summary>
    public class IGPIJALKAIFFDKFBFOOBKMCPBGIOFMAMPAFA : DAEBDGCJPKGJLEJAOMKJMKPPAHEFEGFHEFKJ
    {
        private readonly string version;
        private readonly SendAnalyticsInformationOfRevitSessionCommand sender = new SendAnalyticsInformationOfRevitSessionCommand();

        public IGPIJALKAIFFDKFBFOOBKMCPBGIOFMAMPAFA(string version)
        {
            this.version = version;
        }

        public void JFJGCPLDICDCHKLKOILPKIDJHOGLLDLGJNKI(MirinorCommandData mirinorCommandData)
        {
        }

        public void DAOJFGIEEEDMHDPBOBKOHCMFGGLBLKLJNMMN(MirinorCommandData mirinorCommandData)
        {
            var logData = new List<string> { version };
            logData.AddRange(mirinorCommandData.GetProperties().Select(property => property.Key + "=" + property.Value));
            sender.Execute(new CommandContext(mirinorCommandData.GetCommandName(), logData));
        }
    }
}

// Stand-in for the message dialogs of the add-in's shared user-interface library
// (Melvemex.Shared.General.UserinterfaceLayer.Messages.MessageDialog; outside code that can't be had). No dialog is
// shown here: like the host's TaskDialog stand-in (which answers Close), every question comes back unanswered,
// the result and every answer flag false.
namespace Melvemex.Shared.General.UserinterfaceLayer.Messages
{
    internal static class MessageDialog
    {
        public static void S_Information(string message)
        {
        }

        public static bool S_Question(string message) => false;

        public static bool S_QuestionYNC(string message, ref bool secondAnswer)
        {
            secondAnswer = false;
            return false;
        }

        public static bool S_QuestionYaNC(string message, ref bool secondAnswer, ref bool thirdAnswer)
        {
            secondAnswer = thirdAnswer = false;
            return false;
        }

        public static bool S_QuestionYaNaC(string message, ref bool secondAnswer, ref bool thirdAnswer, ref bool fourthAnswer)
        {
            secondAnswer = thirdAnswer = fourthAnswer = false;
            return false;
        }
    }
}

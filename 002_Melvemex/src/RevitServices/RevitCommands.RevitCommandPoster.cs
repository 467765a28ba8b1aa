using System;
using Autodesk.Revit.UI;

namespace RevitCommands
{
    /// <summary>
    /// Posts a Revit command, named as Revit names it, to run once the current command has ended
    /// (used by PlacedElementSelector on the element it has just selected).
    /// </summary>
    public class RevitCommandPoster
    {
        private readonly UIApplication uiApplication;

        public RevitCommandPoster(Autodesk.Revit.ApplicationServices.Application application)
        {
            if (application == null)
            {
                throw new ArgumentNullException(nameof(application));
            }
            uiApplication = new UIApplication(application);
        }

        public void PostCommand(string commandName)
        {
            RevitCommandId commandId = RevitCommandId.LookupCommandId(commandName);
            if (commandId == null)
            {
                throw new ArgumentException(commandName, nameof(commandName));
            }
            uiApplication.PostCommand(commandId);
        }
    }
}

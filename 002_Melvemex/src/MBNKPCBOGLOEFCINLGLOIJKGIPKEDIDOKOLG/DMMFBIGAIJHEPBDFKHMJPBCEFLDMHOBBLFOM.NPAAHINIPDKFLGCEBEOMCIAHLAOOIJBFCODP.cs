using System;
using Autodesk.Revit.UI;

namespace DMMFBIGAIJHEPBDFKHMJPBCEFLDMHOBBLFOM
{
    /// <summary>
    /// Posts a Revit command, named as Revit names it, to run once the current command has ended
    /// (used by LLLMGOPN… on the element it has just selected).
    /// </summary>
    public class NPAAHINIPDKFLGCEBEOMCIAHLAOOIJBFCODP
    {
        private readonly UIApplication uiApplication;

        public NPAAHINIPDKFLGCEBEOMCIAHLAOOIJBFCODP(Autodesk.Revit.ApplicationServices.Application application)
        {
            if (application == null)
            {
                throw new ArgumentNullException(nameof(application));
            }
            uiApplication = new UIApplication(application);
        }

        public void OFCMEDCAILEPEMOHDGCJPECLDMHFNCADFAOB(string commandName)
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

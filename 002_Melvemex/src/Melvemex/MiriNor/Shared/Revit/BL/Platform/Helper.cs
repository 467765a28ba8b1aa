/*
 * Static helpers that show Revit TaskDialog messages, ask yes/no questions, and point the process
 * working directory at this assembly's folder.
 */
using System.IO;
using System.Reflection;
using Autodesk.Revit.UI;

namespace Melvemex.MiriNor.Shared.Revit.BL.Platform
{
    public class Helper
    {
        public static void MessageBox(string strTitle, string strMessage)
        {
            Autodesk.Revit.UI.TaskDialog dialog = new Autodesk.Revit.UI.TaskDialog(strTitle);
            dialog.MainInstruction = strMessage;
            dialog.Show();
        }

        public static bool Question(string strTitle, string strMessage, Autodesk.Revit.UI.TaskDialogCommonButtons buttons)
        {
            // Returns true only when the user picks Yes; any other result gives false.
            return TaskDialogResult.Yes == Autodesk.Revit.UI.TaskDialog.Show(strTitle, strMessage, buttons);
        }

        /// <summary>
        /// give the working directory of all the execution (remove all the unknow data done by Revit).
        /// </summary>
        public static void SetCurrentDirectory()
        {
            string strAssemblyPath = Assembly.GetExecutingAssembly().Location;
            // If Location is empty, the working directory stays unchanged.
            if (!string.IsNullOrEmpty(strAssemblyPath))
            {
                strAssemblyPath = Path.GetDirectoryName(strAssemblyPath);
                Directory.SetCurrentDirectory(strAssemblyPath);
            }
        }
    }
}

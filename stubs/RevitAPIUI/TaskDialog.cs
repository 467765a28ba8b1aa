// Plain stand-in for the Revit UI task dialog (Revit can't be had here): there is no one to answer a
// dialog, so a shown dialog is closed at once and reports Close, the answer of a dismissed dialog.
namespace Autodesk.Revit.UI
{
    public enum TaskDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2,
        Retry = 4,
        Yes = 6,
        No = 7,
        Close = 8
    }

    public class TaskDialog
    {
        public TaskDialog(string title) { Title = title; }

        public string Title { get; }

        public string MainInstruction { get; set; }

        public TaskDialogResult Show() => TaskDialogResult.Close;

        public static TaskDialogResult Show(string title, string mainInstruction, TaskDialogCommonButtons buttons) =>
            new TaskDialog(title) { MainInstruction = mainInstruction }.Show();
    }
}

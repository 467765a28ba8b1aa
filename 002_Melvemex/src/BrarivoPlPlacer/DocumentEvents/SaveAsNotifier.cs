/*
 * Single shared notifier. RaiseAfterSaveAs packs the document and action into SaveAsEventArgs and
 * calls subscribers such as DocumentSaveWatcher.
 */
namespace BrarivoPlPlacer.DocumentEvents
{
    using Autodesk.Revit.DB;
    using System;

    public class SaveAsNotifier
    {
        private static SaveAsNotifier s_instance;

        public event EventHandler<SaveAsEventArgs> AfterSaveAs;

        public static SaveAsNotifier GetInstance() => 
            s_instance ?? (s_instance = new SaveAsNotifier());

        public void RaiseAfterSaveAs(Autodesk.Revit.DB.Document document, Melvemex.MiriNor.Shared.Revit.BL.General.SafeDocument.DocumentAction action)
        {
            SaveAsEventArgs eventArgs = new SaveAsEventArgs {
                Document = document,
                Action = action
            };
            // Copying to a local before the null check means a concurrent unsubscribe cannot leave
            // a null delegate to invoke; with no subscribers, nothing is called.
            EventHandler<SaveAsEventArgs> handler = this.AfterSaveAs;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }
}

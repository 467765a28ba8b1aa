namespace BrarivoPlPlacer.DocumentEvents
{
    using Autodesk.Windows;
    using System;

    public class DocumentSaveWatcher
    {
        public DocumentSaveWatcher(Autodesk.Revit.UI.UIDocument p_activeUiDocument)
        {
            this.ActiveUiDocument = p_activeUiDocument;
            // With no active document there is nothing to drop later, so no subscription is made.
            if (this.ActiveUiDocument != null)
            {
                SaveAsNotifier.GetInstance().AfterSaveAs += new EventHandler<SaveAsEventArgs>(this.OnAfterSaveAs);
            }
        }

        public Autodesk.Revit.UI.UIDocument ActiveUiDocument { get; private set; }

        private void OnAfterSaveAs(object sender, SaveAsEventArgs eventArgs)
        {
            // A plain save of the same file path, or a watched document that is no longer valid,
            // clears the reference; other actions and other documents leave it alone.
            if (!this.ActiveUiDocument.Document.IsValidObject || ((eventArgs.Action == Melvemex.MiriNor.Shared.Revit.BL.General.SafeDocument.DocumentAction.Save) && (eventArgs.Document.PathName == this.ActiveUiDocument.Document.PathName)))
            {
                this.ActiveUiDocument = null;
                // Unsubscribing with a new delegate still works because delegates on the same
                // instance and method compare equal.
                SaveAsNotifier.GetInstance().AfterSaveAs -= new EventHandler<SaveAsEventArgs>(this.OnAfterSaveAs);
            }
        }
    }
}

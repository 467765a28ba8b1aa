/*
 * Carries a document and the document action that was performed to AfterSaveAs subscribers.
 */
namespace BrarivoPlPlacer.DocumentEvents
{
    using Autodesk.Revit.DB;
    using Melvemex.MiriNor.Shared.Revit.BL.General.SafeDocument;
    using System;

    public class SaveAsEventArgs : EventArgs
    {
        public Autodesk.Revit.DB.Document Document { get; set; }

        public DocumentAction Action { get; set; }
    }
}

// Plain stand-in for the Revit UI API (Revit can't be had here): UIApplication and UIDocument.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class UIApplication
    {
        public UIApplication()
        {
        }

        public UIApplication(Autodesk.Revit.ApplicationServices.Application application)
        {
            Application = application;
        }

        /// <summary>The commands posted so far, oldest first (Revit runs them after the current command ends).</summary>
        public System.Collections.Generic.List<RevitCommandId> PostedCommands { get; } = new System.Collections.Generic.List<RevitCommandId>();

        public void PostCommand(RevitCommandId commandId)
        {
            if (commandId == null)
            {
                throw new System.ArgumentNullException(nameof(commandId));
            }
            PostedCommands.Add(commandId);
        }

        public UIDocument ActiveUIDocument { get; set; }
        public Autodesk.Revit.ApplicationServices.Application Application { get; set; }

        public event System.EventHandler<Autodesk.Revit.UI.Events.IdlingEventArgs> Idling;

        /// <summary>Raises Idling as Revit does when it has nothing else to do.</summary>
        public void RaiseIdling(Autodesk.Revit.UI.Events.IdlingEventArgs args) => Idling?.Invoke(this, args);
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
        public Autodesk.Revit.UI.Selection.Selection Selection { get; } = new Autodesk.Revit.UI.Selection.Selection();

        private readonly System.Collections.Generic.List<UIView> openUIViews = new System.Collections.Generic.List<UIView>();

        /// <summary>The views of this document open in the UI (none unless the stand-in is given some).</summary>
        public System.Collections.Generic.IList<UIView> GetOpenUIViews() => openUIViews;

        /// <summary>The types the user was asked to place instances of (no one places them here: each prompt ends at once).</summary>
        public System.Collections.Generic.List<FamilySymbol> PlacementPrompts { get; } = new System.Collections.Generic.List<FamilySymbol>();

        public void PromptForFamilyInstancePlacement(FamilySymbol familySymbol) => PlacementPrompts.Add(familySymbol);
    }

    /// <summary>A view window open in the UI; it keeps the rectangle it was last zoomed to.</summary>
    public class UIView
    {
        private XYZ[] zoomCorners;

        public void ZoomAndCenterRectangle(XYZ viewCorner1, XYZ viewCorner2)
        {
            zoomCorners = new[] { viewCorner1, viewCorner2 };
        }
    }

    /// <summary>Identifies a Revit command by its name (e.g. "ID_OBJECTS_PIPE").</summary>
    public class RevitCommandId
    {
        private RevitCommandId(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>Looks a command up by name; null for an empty name.</summary>
        public static RevitCommandId LookupCommandId(string name) => string.IsNullOrEmpty(name) ? null : new RevitCommandId(name);
    }
}

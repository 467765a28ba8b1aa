namespace RevitServices
{
    using GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO;
    using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using RevitCommands;
    using PlacerContracts;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Selects a single element in the active UI document and then posts two commands that act on
    /// that selection.
    /// </summary>
    public class PlacedElementSelector : IPlacedElementSelector
    {
        private readonly UIApplication uiApplication;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PlacedElementSelector(UIApplication uiApplication)
        {
            if (uiApplication == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14218));
            }

            this.uiApplication = uiApplication;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectAndPostCommands<TElement>(Element element)
        {
            if (element == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14228));
            }

            // Throws if no document is active, because ActiveUIDocument is then null.
            this.uiApplication.ActiveUIDocument.Selection.SetElementIds(new List<ElementId>() { element.Id });

            RevitCommandPoster commandPoster = new RevitCommandPoster(this.uiApplication.Application);
            commandPoster.PostCommand(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14238));

            // The selection is set again before the second command, so both commands receive the
            // same single element, whatever the first one did to the selection.
            this.uiApplication.ActiveUIDocument.Selection.SetElementIds(new List<ElementId>() { element.Id });

            commandPoster.PostCommand(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14246));
        }
    }
}

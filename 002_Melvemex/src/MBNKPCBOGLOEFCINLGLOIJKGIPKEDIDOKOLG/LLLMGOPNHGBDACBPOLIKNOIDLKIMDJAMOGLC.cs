namespace MBNKPCBOGLOEFCINLGLOIJKGIPKEDIDOKOLG
{
    using GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO;
    using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using DMMFBIGAIJHEPBDFKHMJPBCEFLDMHOBBLFOM;
    using OGCJFOEALLCGJELDDGBBBGBIBJEOPIEDMOKH;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Selects a single element in the active UI document and then posts two commands that act on
    /// that selection.
    /// </summary>
    public class LLLMGOPNHGBDACBPOLIKNOIDLKIMDJAMOGLC : IGNLCFIJDAAAENJKDEGBFLFGHGOJIEIOAJBI
    {
        private readonly UIApplication uiApplication;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LLLMGOPNHGBDACBPOLIKNOIDLKIMDJAMOGLC(UIApplication uiApplication)
        {
            if (uiApplication == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14218));
            }

            this.uiApplication = uiApplication;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NDOEJDPPKNDGICBGINDLJGDMHCDHBKEEFCHA<TElement>(Element element)
        {
            if (element == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14228));
            }

            // Throws if no document is active, because ActiveUIDocument is then null.
            this.uiApplication.ActiveUIDocument.Selection.SetElementIds(new List<ElementId>() { element.Id });

            NPAAHINIPDKFLGCEBEOMCIAHLAOOIJBFCODP commandPoster = new NPAAHINIPDKFLGCEBEOMCIAHLAOOIJBFCODP(this.uiApplication.Application);
            commandPoster.OFCMEDCAILEPEMOHDGCJPECLDMHFNCADFAOB(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14238));

            // The selection is set again before the second command, so both commands receive the
            // same single element, whatever the first one did to the selection.
            this.uiApplication.ActiveUIDocument.Selection.SetElementIds(new List<ElementId>() { element.Id });

            commandPoster.OFCMEDCAILEPEMOHDGCJPECLDMHFNCADFAOB(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14246));
        }
    }
}

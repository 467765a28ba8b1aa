using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Media.Media3D;
using static MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE;

namespace NodeSolverPlacement
{
    public class ViewZoomService : CommandServices.IViewZoomService
    {
        private readonly UIDocument uiDocument;

        public ViewZoomService(UIDocument uiDocument)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            // A null document is rejected here so later zoom calls never dereference it.
            if ((object)uiDocument == null)
            {
                throw new System.ArgumentNullException(DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14962));
            }
            this.uiDocument = uiDocument;
        }

        public void ZoomToArea(Point3D minPoint, Point3D maxPoint)
        {
            // Every open view is zoomed, not only the active one; with no open views nothing
            // happens.
            foreach (UIView view in uiDocument.GetOpenUIViews())
            {
                // The offset adds 0.35 model units on each side but flips Y: min moves to (X-0.35,
                // Y+0.35), max to (X+0.35, Y-0.35). Z is unchanged. Example: (0,0,0)-(10,10,0)
                // becomes (-0.35,0.35,0)-(10.35,9.65,0).
                view.ZoomAndCenterRectangle(new XYZ(minPoint.X, minPoint.Y, minPoint.Z) + new XYZ(-0.35, 0.35, 0d), new XYZ(maxPoint.X, maxPoint.Y, maxPoint.Z) + new XYZ(0.35, -0.35, 0d));
            }
        }
    }
}

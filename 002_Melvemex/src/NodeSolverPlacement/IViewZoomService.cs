using System.Windows.Media.Media3D;

namespace CommandServices
{
    /// <summary>
    /// The view side of the node solver (NodeSolutionHandler's m_UserInterface): shows a region of the model
    /// in the open views. ViewZoomService is the implementation; the node solver zooms to the box
    /// around the nodes it handled.
    /// </summary>
    public interface IViewZoomService
    {
        void ZoomToArea(Point3D minPoint, Point3D maxPoint);
    }
}

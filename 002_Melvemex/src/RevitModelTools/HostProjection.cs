using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace RevitModelTools
{
    /// <summary>
    /// Pairs a host with its face projections, nearest first. The list stays null until
    /// SetFaceProjections is called, and ProjectOntoHost always sets it.
    /// </summary>
    public class HostProjection<THost> where THost : HostObject
    {
        private THost host;

        private List<FaceProjection> faceProjections;

        public THost GetHost() => host;

        public void SetHost(THost value)
        {
            host = value;
        }

        public List<FaceProjection> GetFaceProjections() => faceProjections;

        public void SetFaceProjections(List<FaceProjection> value)
        {
            faceProjections = value;
        }
    }
}

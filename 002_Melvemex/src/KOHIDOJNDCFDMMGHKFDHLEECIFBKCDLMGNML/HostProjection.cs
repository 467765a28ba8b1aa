using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML
{
    /// <summary>
    /// Pairs a host with its face projections, nearest first. The list stays null until
    /// SetFaceProjections is called, and ProjectOntoHost always sets it.
    /// </summary>
    public class HostProjection<THost> where THost : HostObject
    {
        private THost host;

        private List<HHEJNJCGCCJDEBOMLKNADNMADELGKCOGGLAO> faceProjections;

        public THost GetHost() => host;

        public void SetHost(THost value)
        {
            host = value;
        }

        public List<HHEJNJCGCCJDEBOMLKNADNMADELGKCOGGLAO> GetFaceProjections() => faceProjections;

        public void SetFaceProjections(List<HHEJNJCGCCJDEBOMLKNADNMADELGKCOGGLAO> value)
        {
            faceProjections = value;
        }
    }
}

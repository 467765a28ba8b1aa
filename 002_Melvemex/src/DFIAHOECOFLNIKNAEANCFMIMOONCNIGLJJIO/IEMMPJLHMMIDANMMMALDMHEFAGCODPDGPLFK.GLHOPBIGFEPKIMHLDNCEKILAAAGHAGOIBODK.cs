using System.Windows.Forms;

namespace IEMMPJLHMMIDANMMMALDMHEFAGCODPDGPLFK
{
    /// <summary>
    /// Hands a browser control to the sign-in session (implemented by DFIAHOEC….CDFAODNO…, registered
    /// by the loader under key 1718); the same two members as the readable IBrowserHandler beside it.
    /// </summary>
    public interface GLHOPBIGFEPKIMHLDNCEKILAAAGHAGOIBODK
    {
        /// <summary>Attaches the browser (as IBrowserHandler.Attach).</summary>
        void EJOOJGIJHJCIGPEBGCBMNPLOJGJNHKIDHGAL(WebBrowser browser);

        /// <summary>Detaches the browser (as IBrowserHandler.Detach).</summary>
        void IMENMNPECEEOOIBHLFPHJCNCGKCJMAGGLONI(WebBrowser browser);
    }
}

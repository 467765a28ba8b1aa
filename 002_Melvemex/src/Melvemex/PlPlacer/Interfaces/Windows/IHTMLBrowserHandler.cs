/*
 * Declares attaching to and detaching from WinForms WebBrowser controls, plus a Release call.
 */
using System.Windows.Forms;

namespace Melvemex.PlPlacer.Interfaces.Windows
{
    internal interface IHTMLBrowserHandler
    {
        void Attach(WebBrowser browser);
        void Detach(WebBrowser browser);
        void Release();
    }
}

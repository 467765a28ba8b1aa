/*
 * Internal wrapper holding DTOContentBrowserElement items in URLS, which is null until assigned.
 */
using System.Collections.Generic;

namespace Melvemex.AlviNixBrowser
{
    class DTOContentBrowserElements
    {
        public List<DTOContentBrowserElement> URLS { get; set; }
    }
}

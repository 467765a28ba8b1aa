using System;
using System.Windows.Forms;
using GLHOPBIGFEPKIMHLDNCEKILAAAGHAGOIBODK = IEMMPJLHMMIDANMMMALDMHEFAGCODPDGPLFK.GLHOPBIGFEPKIMHLDNCEKILAAAGHAGOIBODK;
using OIGMPJKNMOEOJJDGLKOPMFHOEKFAJGLOCEBH = OPIPCEALLBAIEAJHKCGELMCBCAENBDJCACNK.OIGMPJKNMOEOJJDGLKOPMFHOEKFAJGLOCEBH;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using System.Runtime.CompilerServices;

namespace DFIAHOECOFLNIKNAEANCFMIMOONCNIGLJJIO
{
    /// <summary>
    /// Passes browser calls through to a handler fixed at construction.
    /// </summary>
    public class CDFAODNOCLJJMEMONJFKJPEMGAALJIJPHLHJ : GLHOPBIGFEPKIMHLDNCEKILAAAGHAGOIBODK
    {
        private readonly OIGMPJKNMOEOJJDGLKOPMFHOEKFAJGLOCEBH _handler;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CDFAODNOCLJJMEMONJFKJPEMGAALJIJPHLHJ(OIGMPJKNMOEOJJDGLKOPMFHOEKFAJGLOCEBH handler)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            // The handler is checked here, so later calls can use it without a null check.
            if (handler == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9062));
            }
            _handler = handler;
        }

        /// <summary>
        /// Checks the browser first so the handler never receives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EJOOJGIJHJCIGPEBGCBMNPLOJGJNHKIDHGAL(WebBrowser browser)
        {
            if (browser == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9108));
            }
            _handler.EJOOJGIJHJCIGPEBGCBMNPLOJGJNHKIDHGAL(browser);
        }

        /// <summary>
        /// Checks the browser the same way and with the same message as the other pass-through
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void IMENMNPECEEOOIBHLFPHJCNCGKCJMAGGLONI(WebBrowser browser)
        {
            if (browser == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9108));
            }
            _handler.IMENMNPECEEOOIBHLFPHJCNCGKCJMAGGLONI(browser);
        }
    }
}

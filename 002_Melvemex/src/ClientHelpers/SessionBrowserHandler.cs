using System;
using System.Windows.Forms;
using ISignInBrowserHandler = NotificationMonitoring.ISignInBrowserHandler;
using ISignInSession = SignIn.ISignInSession;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using System.Runtime.CompilerServices;

namespace ClientHelpers
{
    /// <summary>
    /// Passes browser calls through to a handler fixed at construction.
    /// </summary>
    public class SessionBrowserHandler : ISignInBrowserHandler
    {
        private readonly ISignInSession _handler;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SessionBrowserHandler(ISignInSession handler)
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
        public void AttachBrowser(WebBrowser browser)
        {
            if (browser == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9108));
            }
            _handler.AttachBrowser(browser);
        }

        /// <summary>
        /// Checks the browser the same way and with the same message as the other pass-through
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DetachBrowser(WebBrowser browser)
        {
            if (browser == null)
            {
                throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(9108));
            }
            _handler.DetachBrowser(browser);
        }
    }
}

using System;
using System.Windows;

namespace HKOKDCDLCCONNIIEDOJGAPJBEJJMAHBKBLFM
{
    /// <summary>
    /// The exception-policy configurator as the startup sees it (ONKIHCEO…): the loader calls
    /// Configure(revitVersion, hwnd) and registers it under key 1718; catch blocks hand their
    /// exception to the policy named by KFAFCKCE….
    /// </summary>
    public interface PNCJNMAIJNBILAILPAKNPJECEAEJBCDDAIDJ
    {
        void Configure(string hostName, IntPtr ownerWindowHandle);

        /// <summary>The name of the policy Configure registers.</summary>
        string KFAFCKCEFPAMINHIBOKFEPNLEFLBJLDJLOAL();
    }

    /// <summary>
    /// Base of the exception-policy configurator: the policy name and the callbacks the policy
    /// entries run for each exception type. The per-type message texts are not in the tree; each
    /// callback shows the exception's own message in a message box over Revit's window (the
    /// message-box service the loader registers), or writes it to the log when none is registered.
    /// </summary>
    public abstract class DEDJMMEFGFNFPNFECBODKCILKPKFIBLDJMJA : PNCJNMAIJNBILAILPAKNPJECEAEJBCDDAIDJ
    {
        public abstract void Configure(string hostName, IntPtr ownerWindowHandle);

        /// <summary>The policy is named after the configurator class.</summary>
        public string KFAFCKCEFPAMINHIBOKFEPNLEFLBJLDJLOAL()
        {
            return GetType().FullName;
        }

        protected void KMCAJEEKKKHIAOBMKJOFNCMBLNIPKPBABLCJ(Exception exception) => ShowError(exception, MessageBoxImage.Error);

        protected void BMPBPJDBOLEIINKIEEALGJPPIMJFEMAEJGHN(Exception exception) => ShowError(exception, MessageBoxImage.Warning);

        protected void JLCOKKFMMEKAGBMPOIFCMKMPKFDMJDADOBPK(Exception exception) => ShowError(exception, MessageBoxImage.Error);

        protected void KHKKLOLIIKDPJEGEFACFNAHLINKFGPLHMJJA(Exception exception) => ShowError(exception, MessageBoxImage.Error);

        protected void ELCOOHBHHIMAOPHJAHFJGOIBKGDONLHJPHLG(Exception exception) => ShowError(exception, MessageBoxImage.Error);

        protected void BFJKLCKFJOOPMPAJELIJFOPLJIDFGMFGLKAP(Exception exception) => ShowError(exception, MessageBoxImage.Warning);

        protected void CKJFDFEKEELHBFJFGAANJCJKIBJKDOGFKJIN(Exception exception) => ShowError(exception, MessageBoxImage.Error);

        protected void PNJLKKMEGIAIGDGHMJKKNAJNAJKCPAAOINAD(Exception exception) => ShowError(exception, MessageBoxImage.Error);

        protected void HOKFBMIPCEFGPHJDIPALCFACGHKFKHAIJMIA(Exception exception) => ShowError(exception, MessageBoxImage.Error);

        /// <summary>Extra report data for the crash reporter; the tree gives none.</summary>
        protected string LELBLMMNDKDOMBJLLJBOLMFDFJKIGFAPGCGP() => string.Empty;

        /// <summary>The user's e-mail address for the crash report; the sign-in session exposes none.</summary>
        protected string IODCFIHLLLOIIOKOJNHKJHKOKPNKDBHKAPAM() => string.Empty;

        private static void ShowError(Exception exception, MessageBoxImage image)
        {
            string caption;
            HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.INFGEGFMFJEJIINMHHNFGNPNOGAINPNECJCG messageBox;
            try
            {
                caption = IBKKGGBLGENDJOEBINJGAMNOJEKGGMEKHIEM.JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().CBJCJDOMCLMBOOBEIJCJDHHACODJEPFNFNPA<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).AppName;
                messageBox = IBKKGGBLGENDJOEBINJGAMNOJEKGGMEKHIEM.JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.KBLMMEDIFIHELEJMOIOCLPIHHMOPLBIEMHOD().CBJCJDOMCLMBOOBEIJCJDHHACODJEPFNFNPA<HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.INFGEGFMFJEJIINMHHNFGNPNOGAINPNECJCG>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
            }
            catch (Exception)
            {
                caption = null;
                messageBox = null;
            }

            if (messageBox == null)
            {
                Melvemex.Core.Runtime.Log.Error(typeof(DEDJMMEFGFNFPNFECBODKCILKPKFIBLDJMJA).Name, exception.ToString());
                return;
            }

            messageBox.LLHPCKIFFBEOEFDBBDIBMANMHPOBCDFLPLBN(exception.Message, caption, MessageBoxButton.OK, image);
        }
    }

    /// <summary>A failure of the service connection (routed to its own entry of the exception policy).</summary>
    public class DFLEJIBEIDNPDJPCOAAAMOIMJKBLGPHKCPCM : Exception
    {
    }
}

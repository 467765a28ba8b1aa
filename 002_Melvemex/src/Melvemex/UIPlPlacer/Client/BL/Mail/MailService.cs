using System;
using System.Diagnostics;
using CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL;

namespace Melvemex.UIPlPlacer.Client.BL.Mail
{
    /// <summary>
    /// Opens the user's mail program on a new message to the branding's contact address, through
    /// the shell's handler of mailto: addresses.
    /// </summary>
    public class MailService : IMailService
    {
        private readonly KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP _branding;

        public MailService(KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP branding)
        {
            _branding = branding ?? throw new ArgumentNullException(nameof(branding));
        }

        /// <summary>False when the shell has no mail program for mailto: addresses (or refuses the address).</summary>
        public bool TryOpenMailClient()
        {
            try
            {
                Process.Start(new ProcessStartInfo("mailto:" + _branding.GetMailAddress()) { UseShellExecute = true })?.Dispose();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

using System;
using System.Diagnostics;

namespace Melvemex.UIPlPlacer.Client.BL.Mail
{
    /// <summary>
    /// Opens the user's mail program on a new message to the contact address (the branding's),
    /// through the shell's handler of mailto: addresses.
    /// </summary>
    public class MailService : IMailService
    {
        private readonly string _contactAddress;

        public MailService(string contactAddress)
        {
            _contactAddress = contactAddress;
        }

        /// <summary>False when the shell has no mail program for mailto: addresses (or refuses the address).</summary>
        public bool TryOpenMailClient()
        {
            try
            {
                Process.Start(new ProcessStartInfo("mailto:" + _contactAddress) { UseShellExecute = true })?.Dispose();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

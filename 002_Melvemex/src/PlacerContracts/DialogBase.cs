namespace PlacerContracts
{
    /// <summary>
    /// Base class for a dialog that is prepared and then shown modally
    /// </summary>
    public abstract class DialogBase
    {
        protected abstract void InitializeDialog();

        protected abstract void PrepareDialog();

        /// <summary>
        /// Prepares and shows the dialog
        /// </summary>
        /// <returns>whether the dialog was confirmed or not</returns>
        public bool ShowDialog()
        {
            // When this check fails, neither hook runs and nothing is shown.
            if (ServiceLocation.ServiceRegistryProvider.GetInstance()
            .GetService<SignIn.ISignInSession>(
                MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
            .Login())
            {
                // PrepareDialog runs before InitializeDialog. Subclasses may rely on that order.
                PrepareDialog();
                InitializeDialog();

                ServiceLocation.ServiceRegistryProvider.GetInstance()
                .GetService<KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM>(
                    MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
                .GKJIPKLEMHCHBONAPBFKGACAEIMLBBJLBPCK();

                // DialogResult is a nullable bool here. Only an explicit true counts as confirmed,
                // so false and null both fall through to return false.
                if (ServiceLocation.ServiceRegistryProvider.GetInstance()
                .GetService<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IAddinWindowManager>(
                    MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
                .ApplicationView()
                .DialogResult == true)
                {
                    return true;
                }
            }

            // This is reached both when the dialog is not shown at all and when it closes without
            // being confirmed.
            return false;
        }
    }
}

namespace CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL
{
    /// <summary>
    /// The add-in's branding, resolved from the service locator under key 1718 (the entry
    /// application registers its branding there at startup). Only the members its callers in the
    /// build use are declared here.
    /// </summary>
    public interface KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP : Melvemex.UIPlPlacer.Client.BL.AppInfo.IApplicationInfo
    {
        /// <summary>The brand value that prefixes the branded schedule names.</summary>
        string EHOLNNMABGIANOGBGBHCMMOCJFLBPBHCNMDE();

        /// <summary>The application's name (the title of the licence notice the command base shows).</summary>
        string IJOANOADJMIMPNLHKDJANDPBIGEOLANGNOFE();

        /// <summary>True for the generic (unbranded) product; branded schedules are then not filtered by brand.</summary>
        bool IsGeneric { get; }

        /// <summary>The text the node-solver solution window shows as its title.</summary>
        string CHIMJMEOPGNKMAPCFDCKABLPMOJLINODPMKL();

        /// <summary>The crash reporter's endpoint argument (ErrataGardenClientHandler; its base takes it as the report's application name).</summary>
        string KKINPLDMPOLDHFKCHPJGBFCKPNKAOLNAIPDG();

        /// <summary>The client id the main form sends with content requests (the manufacturer it shows).</summary>
        string ClientId { get; }

        /// <summary>The product logo the main form shows.</summary>
        System.Windows.Media.ImageSource Logo { get; }

        /// <summary>Sets the client id when the main form switches to another manufacturer.</summary>
        void SetClientId(string clientId);

        /// <summary>The contact address the hamburger menu's "contact us" writes to (SetMailAddress).</summary>
        string GetMailAddress();

        /// <summary>The product's website the main form's "need help" link opens (SetWebsiteUrl).</summary>
        string GetWebsiteUrl();

        /// <summary>The client secret the sign-in session sends with the client id.</summary>
        string ClientSecret { get; }

        /// <summary>The scope the sign-in session asks for.</summary>
        string PLEMFJKCNDBLJJJCHELCMBDMKEFHEMKAJDKA();

        /// <summary>The application name the analytics model reports.</summary>
        string IOHOPHCCHMAFGGJBFPDCELEDIMDBEOLGOMAA();

        /// <summary>Whether the settings store keeps its cache (and the content client says so in its description).</summary>
        bool NNKFHPPGBHBEAEKDLADNHFOGLDFJPKAMADHG();

        /// <summary>The address of the update manifest the update client reads.</summary>
        string PNOLKAAFGMLGKLIAKKFHEIFCFLGNGLIGOEEJ();

        /// <summary>The ribbon panel the add-in's split button goes on (also the optional buttons' tooltip).</summary>
        string JOFAJLJOJMKIOBMLKNDCDJIMLCGPKHEHIDPA();

        /// <summary>The text of the split button and of the placer's button.</summary>
        string ADAOCCIONGDOJIHKGLOJNEGPMACPOGGLDDOG();

        /// <summary>The placer button's tooltip.</summary>
        string OGJGKPDALEFAANJHPCOCONHJOLCKLODOFFPF();

        /// <summary>The placer button's small (16 px) and large (32 px) icons; the large one is also the split button's.</summary>
        System.Drawing.Image FCJENKPEDFHGDIOMJMBAPAADNHIAJOAPHPFA();

        System.Drawing.Image LIBNKFNCIHLEJLBEFOLABFENEDJMEGKLNAKF();

        /// <summary>True when the node solver's button is put on the ribbon.</summary>
        bool JNGBHBKNDAAHHFCACCBAGKJBLFOHEGMEGFLB();

        /// <summary>The node solver button's small and large icons.</summary>
        System.Drawing.Image EJHMJEJIKKMFHFMCBOIADENECGFAAAGKBECJ();

        System.Drawing.Image JOMEDBFPMJCGIHGFCIGPDPABJNIHFAEELLNM();

        /// <summary>True when the content browser's button is put on the ribbon (and its client service registered).</summary>
        bool APOCMOFPGMNNFFMMPFKFLABFHKCEAJMJJHGC();

        /// <summary>The content browser button's text, and its small and large icons.</summary>
        string EKFAGDNBOFKOAKAOLOCGMAFEAPHNNAOICIEJ();

        System.Drawing.Image COPFFLDCGNGIPJHJLCEBNIOECIBEKLMHOCDE();

        System.Drawing.Image KGKCBMDNICHAJMLKJBHJDJOCFBAJILKGENMB();

        /// <summary>The product key the web API client sends with each request (command setup).</summary>
        string HCHJOKMGAJDFCOANNHBLGBMHPLLMCPFAAPDC();

        /// <summary>The host platform the add-in runs in (command setup).</summary>
        Melvemex.PlPlacer.Shared.Enums.PlatformEnum PFPFFELJMBLOFGCAGODMLIKOLIOPNMMOBGNI();

        /// <summary>Whether the add-in talks to the development services (the node solver then takes their address).</summary>
        bool IsDevelopment();
    }
}

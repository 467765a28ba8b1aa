using System.Windows;

namespace ECIBAHPGCBGCFFDMEAFEILNLAPJFDHLIAFEM
{
    public partial class SubscribeNowExplainedWindow : Window
    {
        /// <summary>
        /// Hosts a WinForms WebBrowser named Browser, which the connector navigates and stops.
        /// </summary>
        public SubscribeNowExplainedWindow()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            InitializeComponent();
        }
    }
}

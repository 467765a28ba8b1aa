using System.Windows;

namespace ECIBAHPGCBGCFFDMEAFEILNLAPJFDHLIAFEM
{
    public partial class StartTrialWindow : Window
    {
        /// <summary>
        /// Trial start dialog; the connector supplies its DataContext.
        /// </summary>
        public StartTrialWindow()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            InitializeComponent();
        }
    }
}

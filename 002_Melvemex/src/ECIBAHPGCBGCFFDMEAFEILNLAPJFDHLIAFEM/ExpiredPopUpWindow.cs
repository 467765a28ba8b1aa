using System.Windows;

namespace ECIBAHPGCBGCFFDMEAFEILNLAPJFDHLIAFEM
{
    public partial class ExpiredPopUpWindow : Window
    {
        /// <summary>
        /// Expiry notice; the connector supplies its DataContext.
        /// </summary>
        public ExpiredPopUpWindow()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            InitializeComponent();
        }
    }
}

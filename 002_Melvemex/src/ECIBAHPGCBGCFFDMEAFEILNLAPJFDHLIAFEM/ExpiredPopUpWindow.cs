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

        /// <summary>Once shown, the view model's content-rendered command takes the window (it removes the window icon).</summary>
        private void OnContentRendered(object sender, System.EventArgs e) =>
            ((Melvemex.Client.SubscriptionSystem.MVVM.ExpiredPopUpWindowViewModel)DataContext).OnContentRenderedCommand.Execute(this);
    }
}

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

        /// <summary>Once shown, the view model's content-rendered command takes the window (it removes the window icon).</summary>
        private void OnContentRendered(object sender, System.EventArgs e) =>
            ((Melvemex.Client.SubscriptionSystem.MVVM.SubscribeNowExplainedViewModel)DataContext).OnContentRenderedCommand.Execute(this);
    }
}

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

        /// <summary>Once shown, the view model's content-rendered command takes the window (it removes the window icon).</summary>
        private void OnContentRendered(object sender, System.EventArgs e) =>
            ((Melvemex.Client.SubscriptionSystem.MVVM.StartTrialWindowViewModel)DataContext).OnContentRenderedCommand.Execute(this);
    }
}

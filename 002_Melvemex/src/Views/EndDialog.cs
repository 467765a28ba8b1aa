/*
 * Code-behind for a WPF window that loads its markup, sets its title at construction and gives
 * other code inside the assembly access to the hosted browser control. Once its content has
 * rendered, it passes itself to an interop helper.
 */
using System;
using System.Windows.Markup;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Views
{
    /// <summary>
    /// EndDialog.xaml 的交互逻辑
    /// </summary>
    public partial class EndDialog : Window
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EndDialog()
        {
            // Must run first: it builds the markup-defined controls, including the webBrowser
            // field that Browser returns.
            InitializeComponent();
            // Runs after InitializeComponent, so this computed title replaces any title set in
            // markup.
            Title = HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.FKDELHDIMPFMPBNACNCAHINLBMOLOGIOAGCK(HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.HLGBGHPMGDDCJKBNNGCADDJOHBKOHNKDHNDB(), 1397948418);
        }

        /// <summary>The hosted browser the login window host navigates and listens to.</summary>
        internal WebBrowserControls.ExtendedWebBrowser Browser => webBrowser;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void EndDialog_ContentRendered(object sender, EventArgs e)
        {
            // ContentRendered fires once the window has drawn its content, so the window already
            // has a native handle when it goes to the helper.
            Melvemex.AppsStore.Interop.HwndSourceHelper.RemoveIcon(this);
        }
    }
}

/*
 * Calls ModuleInitializer.Initialize in the constructor before InitializeComponent loads the
 * view's XAML content.
 */
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using Bootstrap;

namespace Views
{
    public partial class ContentView : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContentView()
        {
            ModuleInitializer.Initialize();
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace KGJGMAJLACPDOOOAMMJHGMIKAPMIAHFDJBFJ
{
    public partial class JLOJOAHHLCAIKIOOHGGOCCDBPKIOCPKDPJDD : UserControl
    {
        public JLOJOAHHLCAIKIOOHGGOCCDBPKIOCPKDPJDD()
        {
            InitializeComponent();
        }
    }
}

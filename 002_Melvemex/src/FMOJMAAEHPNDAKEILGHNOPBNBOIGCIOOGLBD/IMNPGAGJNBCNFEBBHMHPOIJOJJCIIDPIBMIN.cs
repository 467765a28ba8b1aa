/*
 * A WPF window class whose constructor only calls InitializeComponent, so the window's content and
 * behaviour are defined entirely by its markup.
 */
namespace FMOJMAAEHPNDAKEILGHNOPBNBOIGCIOOGLBD {
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;


    public partial class IMNPGAGJNBCNFEBBHMHPOIJOJJCIIDPIBMIN : System.Windows.Window {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IMNPGAGJNBCNFEBBHMHPOIJOJJCIIDPIBMIN() {
            // Builds the markup-defined element tree; without this call the window has no content.
            this.InitializeComponent();
        }
    }
}

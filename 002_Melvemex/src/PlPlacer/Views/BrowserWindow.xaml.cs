/*
 * WPF window whose code-behind loads its XAML layout and, once its content has first been
 * rendered, removes the title bar icon through WindowHelper.
 */
namespace PlPlacer.Views {
  using System;
  using System.Windows;
  
  
  public partial class BrowserWindow : System.Windows.Window {
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public BrowserWindow() {
        this.InitializeComponent();
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Window_ContentRendered(object sender, System.EventArgs e) {
        // By ContentRendered the native window exists, so the handle RemoveIcon reads is valid.
        PlPlacer.Services.WindowHelper.RemoveIcon(this);
    }
}
}

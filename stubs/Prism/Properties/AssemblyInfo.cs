// Stand-in for Prism 6 (not served): maps the prism XAML namespace used by the setup wizard's views
// to the CLR namespaces they reach (ViewModelLocator.AutoWireViewModel, RegionManager.RegionName).
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Mvvm")]
[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Regions")]

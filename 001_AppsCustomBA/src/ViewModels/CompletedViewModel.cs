/*
 * Backs the final success screen. All of its values are set once in the constructor from the
 * bootstrapper model. They cover which platform icons to show, a header that depends on whether
 * the operation was "update", and a usage hint naming the app, the ribbon and the selected
 * platforms. Icons are read as XAML files from the directory of the running assembly.
 */
using AppsCustomBA.Models;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

namespace AppsCustomBA.ViewModels
{
    public class CompletedViewModel
    {
        public BootstrapperApplicationModel _model { get; private set; }
        public GenericViewModel GenericViewModel { get; private set; }
        public ImageSource AddinImageSource { get; private set; }
        public ImageSource PluginImageSource { get; private set; }
        public string CompletedHeaderText { get; private set; }
        public bool IsPluginVisible { get; private set; }
        public bool IsAddinVisible { get; private set; }
        public string StartUseTBL { get; private set; }

        public CompletedViewModel()
        {
            _model = AppsBootstrapperApplication.BootstrapperApplicationModel;
            IsAddinVisible = _model.IsRevitSelected;
            IsPluginVisible = _model.IsAutocadSelected;
            GenericViewModel = new GenericViewModel(_model);
            // Only "update", with case ignored, gets the update wording; every other operation
            // shows the setup wording.
            CompletedHeaderText = _model.Operation.Equals("update", System.StringComparison.OrdinalIgnoreCase) ? "All done. Update completed!" : "All done. Setup completed!";
            // Uses the full APPNAME value, without the ribbon-prefix trimming that BaseViewModel
            // applies.
            StartUseTBL = string.Format("You can start using the application by clicking the {0} icon in the {1} ribbon in {2}.", _model.GetBurnVariable("APPNAME"), _model.GetBurnVariable("RIBBONNAME"), GenericViewModel.getPlatformsSelected());
            string iconsLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            setImageSources(iconsLocation);
        }

        /// <summary>
        /// Each icon is loaded only when its platform is selected and its file exists. Otherwise
        /// the image source stays null.
        /// </summary>
        private void setImageSources(string srcPath)
        {
            // One try covers both icons, so an exception while loading the addin icon also skips
            // the plugin icon. The error and any inner error are logged, not rethrown.
            try
            {
                string addinIconPath = Path.Combine(srcPath, "addin.xaml");
                _model.LogMessage(string.Format("Revit selected: {0}, Addin path exists : {1}", IsAddinVisible.ToString(), File.Exists(addinIconPath).ToString()));
                if (File.Exists(addinIconPath) && IsAddinVisible)
                {
                    _model.LogMessage(string.Format("Displaying Addin located at {0}", addinIconPath));
                    String addin1 = File.ReadAllText(addinIconPath);
                    // The as cast gives null when the parsed XAML root is not a DrawingImage, so
                    // the image stays empty without an error.
                    AddinImageSource = XamlReader.Parse(addin1) as DrawingImage;
                }

                string pluginIconPath = Path.Combine(srcPath, "plugin.xaml");
                _model.LogMessage(string.Format("Autocad selected: {0}, Plugin path exists : {1}", IsPluginVisible.ToString(), File.Exists(pluginIconPath).ToString()));
                if (File.Exists(pluginIconPath) && IsPluginVisible)
                {
                    _model.LogMessage(string.Format("Displaying Plugin located at {0}", pluginIconPath));
                    string plugin1 = File.ReadAllText(pluginIconPath);
                    PluginImageSource = XamlReader.Parse(plugin1) as DrawingImage;
                }

            }
            catch(Exception ex)
            {
                _model.LogMessage(string.Format("Exception occured with message: {0}",ex.Message));
                if (ex.InnerException != null)
                {
                    _model.LogMessage(string.Format("Inner exception occured with message: {0}", ex.InnerException.Message));
                }
            }
                      
        }



    }
}

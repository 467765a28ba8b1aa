using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace StartAddIn
{
    /// <summary>
    /// Starts the add-in as Revit does. Usage: StartAddIn [path of the .addin manifest] (by default the
    /// Melvemex.addin beside this program).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string manifestPath = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Melvemex.addin");
            XElement addIn = XDocument.Load(manifestPath).Root.Elements("AddIn").First(a => (string)a.Attribute("Type") == "Application");
            string assemblyPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(manifestPath)), (string)addIn.Element("Assembly"));
            string className = (string)addIn.Element("FullClassName");
            Console.WriteLine("manifest " + manifestPath + ": application " + className + " in " + assemblyPath);

            Type applicationType = Assembly.LoadFrom(assemblyPath).GetType(className);
            if (applicationType == null)
            {
                Console.WriteLine("The assembly holds no class " + className + ": this build of the add-in has no start.");
                return 1;
            }
            var application = (IExternalApplication)Activator.CreateInstance(applicationType);
            var revit = new UIControlledApplication { ControlledApplication = new ControlledApplication { VersionNumber = "2023" } };

            Result started;
            try
            {
                started = application.OnStartup(revit);
            }
            catch (Exception exception) when (NeedsWpf(exception))
            {
                Console.WriteLine("OnStartup needs WPF, which does not run here (Mono has no PresentationCore or PresentationFramework): the start stops at "
                    + exception.GetType().Name + ": " + exception.Message);
                return 2;
            }
            Console.WriteLine("OnStartup: " + started);

            try
            {
                RunFirstButton(ShowRibbon(revit));
            }
            catch (Exception exception) when (NeedsWpf(exception))
            {
                Console.WriteLine("The ribbon's buttons hold WPF images, which do not load here: " + exception.Message);
            }

            Console.WriteLine("OnShutdown: " + application.OnShutdown(revit));
            return started == Result.Succeeded ? 0 : 3;
        }

        /// <summary>Prints each ribbon tab, panel and button with its command class; returns the first button.</summary>
        private static PushButton ShowRibbon(UIControlledApplication revit)
        {
            PushButton first = null;
            foreach (string tab in revit.RibbonTabNames.Concat(new[] { string.Empty }))
            {
                var panels = tab.Length == 0 ? revit.GetRibbonPanels() : revit.GetRibbonPanels(tab);
                foreach (RibbonPanel panel in panels)
                {
                    Console.WriteLine("tab '" + (tab.Length == 0 ? "Add-Ins" : tab) + "', panel '" + panel.Name + "'");
                    foreach (RibbonItem item in panel.GetItems())
                    {
                        Console.WriteLine("  " + item.GetType().Name + " '" + item.Name + "'");
                        foreach (PushButton button in (item as SplitButton)?.GetItems() ?? Enumerable.Empty<PushButton>())
                        {
                            Console.WriteLine("    button '" + button.ItemText + "' runs " + button.ClassName + " (" + Path.GetFileName(button.AssemblyName) + ")");
                            first = first ?? button;
                        }
                    }
                }
            }
            return first;
        }

        /// <summary>Runs the button's command as Revit does when it is clicked, on an empty project.</summary>
        private static void RunFirstButton(PushButton button)
        {
            if (button == null)
            {
                return;
            }
            var command = (IExternalCommand)Assembly.LoadFrom(button.AssemblyName).CreateInstance(button.ClassName);
            var document = new UIDocument(new Document());
            string message = null;
            Result result;
            try
            {
                result = command.Execute(new ExternalCommandData { Application = new UIApplication(new Application { VersionNumber = "2023" }) { ActiveUIDocument = document } }, ref message, new ElementSet());
            }
            catch (Exception exception) when (!NeedsWpf(exception))
            {
                // Revit catches what escapes a command and shows it; the start goes on.
                Console.WriteLine(button.ClassName + ".Execute threw " + exception.GetType().Name + ": " + exception.Message);
                return;
            }
            Console.WriteLine(button.ClassName + ".Execute: " + result + (string.IsNullOrEmpty(message) ? string.Empty : " (" + message + ")"));
        }

        /// <summary>True when the exception comes from a WPF assembly that can't be loaded here.</summary>
        private static bool NeedsWpf(Exception exception)
        {
            for (Exception e = exception; e != null; e = e.InnerException)
            {
                if ((e is TypeLoadException || e is FileNotFoundException || e is TypeInitializationException)
                    && (e.Message.Contains("PresentationCore") || e.Message.Contains("PresentationFramework") || e.Message.Contains("System.Xaml") || e.Message.Contains("WindowsBase")))
                {
                    return true;
                }
            }
            return false;
        }
    }
}

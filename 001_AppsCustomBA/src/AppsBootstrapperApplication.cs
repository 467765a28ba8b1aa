/*
 * Hosts the bootstrapper's WPF installer UI inside the WiX Burn engine. Run first checks whether
 * this process must relaunch itself elevated. If so, it starts an elevated copy with an equivalent
 * command line and quits. Otherwise it runs detection, starts the Prism shell and blocks on the
 * WPF dispatcher until the UI ends, then quits with the model's final result. Other code reaches
 * the dispatcher and model through the static properties set at the start of Run.
 */
using AppsCustomBA.Classes;
using AppsCustomBA.Models;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Windows;
using Prism.Events;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.Win32;

namespace AppsCustomBA
{
    public class AppsBootstrapperApplication : BootstrapperApplication
    {
        /// <summary>
        /// Captured from the thread that executes Run, which later pumps messages in
        /// RunInstallation.
        /// </summary>
        public static Dispatcher Dispatcher { get; set; }        

        /// <summary>
        /// Shared state for the whole bootstrapper; CheckElevationRequired reads its detected
        /// package lists.
        /// </summary>
        public static BootstrapperApplicationModel BootstrapperApplicationModel { get; set; }

        protected override void Run()
        {
            Dispatcher = Dispatcher.CurrentDispatcher;
            BootstrapperApplicationModel = new BootstrapperApplicationModel(this);

            // The shell window is shown only when the model does not report a silent installation.
            PrismBootstrapper bootStrapper = new PrismBootstrapper(!BootstrapperApplicationModel.IsSilentInstallation);

            // When this is true, the current process does no install work; it only launches the
            // elevated copy and exits with 0.
            if (CheckElevationRequired())
            {
                var pluginArgs = String.Join(" ", this.Command.GetCommandLineArgs());
                RunElevated(this.Engine, this.Command);
                this.Engine.Quit(0);
            }
            else
            {
                if(Command.Display == Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Display.Full)
                {
                    System.Threading.Mutex mutex;
                    bool mutexCreated;
                    // The named mutex, keyed on the product name, lets only one full-UI instance
                    // run at a time; a second instance finds it already owned and quits.
                    mutex = new System.Threading.Mutex(true, System.Windows.Forms.Application.ProductName, out mutexCreated);

                    if (mutexCreated)
                    {
                        RunInstallation(bootStrapper);
                        mutex.ReleaseMutex();
                    }
                    else
                    {
                        this.Engine.Log(LogLevel.Verbose, "Application is already running...Closing the newly started application");
                        this.Engine.Quit(0);
                    }
                }
                else
                {
                    this.Engine.Log(LogLevel.Verbose, string.Format("Operation being performed is {0}", BootstrapperApplicationModel.Operation));
                    RunInstallation(bootStrapper);
                }                
            }

        }

        /// <summary>
        /// Order matters: Dispatcher.Run blocks until the dispatcher is shut down, so Engine.Quit
        /// runs only after the UI finishes and FinalResult must be set by then.
        /// </summary>
        private void RunInstallation(PrismBootstrapper prismBoot)
        {
            this.Engine.Detect();
            prismBoot.Run();
            Dispatcher.Run();
            this.Engine.Quit(BootstrapperApplicationModel.FinalResult);
        }
        
        protected override void OnStartup(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.StartupEventArgs args)
        {
            base.OnStartup(args);                      
        }

        /// <summary>
        /// Relaunches the same executable through the shell with the "runas" verb, so Windows asks
        /// for elevation. The new command line carries the action and display mode, followed by the
        /// original arguments.
        /// </summary>
        private static void RunElevated(Engine engine, Command command)
        {
            var pluginArgs = String.Join(" ", command.GetCommandLineArgs());

            // Do a self elevation
            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            processStartInfo.UseShellExecute = true;
            // With UseShellExecute set, the bare file name is resolved from this working
            // directory, the folder the bundle was originally launched from.
            processStartInfo.WorkingDirectory = engine.StringVariables["WixBundleOriginalSourceFolder"];
            processStartInfo.FileName = Path.GetFileName(System.Windows.Forms.Application.ExecutablePath);
            Process.GetProcessesByName(processStartInfo.FileName);
            var cmdArguments = string.Empty;

            // Install and any other unlisted action add no flag, so the action comes from the
            // original arguments alone.
            switch(command.Action)
            {
                case LaunchAction.Repair: cmdArguments = "-repair"; break;
                case LaunchAction.Uninstall: cmdArguments = "-uninstall"; break;
                case LaunchAction.Modify: cmdArguments = "-modify"; break;
                case LaunchAction.Layout: cmdArguments = string.IsNullOrEmpty(command.LayoutDirectory) ? "-layout" : string.Format("-layout \"{0}\"", command.LayoutDirectory); break;
            }

            switch (command.Display)
            {
                case Display.None: cmdArguments = string.Format("{0} -silent", cmdArguments); break;
                case Display.Passive: cmdArguments = string.Format("{0} -passive", cmdArguments); break;
            }

            // Example: Uninstall with Display.None and original arguments "a b" gives "-uninstall
            // -silent a b"; a full-UI install gives " a b".
            cmdArguments = string.Format("{0} {1}", cmdArguments, pluginArgs);

            processStartInfo.Arguments = cmdArguments;
            processStartInfo.Verb = "runas";
            try
            {
                engine.Log(LogLevel.Verbose, string.Format("RunElevated: {0} {1}", processStartInfo.FileName, processStartInfo.Arguments));
                Process.Start(processStartInfo);
            }
            catch (Exception exception)
            {
                engine.Log(LogLevel.Verbose, string.Format("RunElevated exception: {0}", exception.Message));

            }

        }

        /// <summary>
        /// Returns true only for a non-elevated process whose detected bundle or MSI-only lists are
        /// not both empty and hold no per-user entry ("1").
        /// </summary>
        private bool CheckElevationRequired()
        {
            bool elevationRequired = true;
            bool isProcessElevated = false;
            try
            {
                isProcessElevated = UacHelper.IsProcessElevated;
            }
            catch (Exception exception)
            {
                BootstrapperApplicationModel.LogMessage(string.Format("Exception occured while determining if the process is already elevated: {0}", exception.Message));
                if(exception.InnerException != null)
                {
                    BootstrapperApplicationModel.LogMessage(string.Format("Inner Exception: {0}", exception.InnerException.Message));
                }
            }

            if(!isProcessElevated)
            {
                BootstrapperApplicationModel.LogMessage("Process is not in Elevated mode..checking if elevation is required based on availablility of Per-User packages..");
                // These lists are read before RunInstallation calls Engine.Detect.
                if (BootstrapperApplicationModel.DetectedPackages.Count > 0 || BootstrapperApplicationModel.DetectedMsiOnlyPackages.Count >0 )
                {
                    if (BootstrapperApplicationModel.DetectedPackages.Exists(x => x.isperuser.Equals("1")))
                    {
                        BootstrapperApplicationModel.LogMessage("Atleast one per-user bundle is found...No elevation is required");
                        elevationRequired = false;
                    }
                    if (BootstrapperApplicationModel.DetectedMsiOnlyPackages.Exists(x => x.isperuser.Equals("1")))
                    {
                        BootstrapperApplicationModel.LogMessage("Atleast one per-user msi-only package is found...No elevation is required");
                        elevationRequired = false;
                    }
                }
                else
                {
                    // With nothing detected, no elevation is requested.
                    BootstrapperApplicationModel.LogMessage("No per-user bundle nor msi-only package is found..It could be a normal install ..No elevation is required");
                    elevationRequired = false;
                }

            }
            else
            {
                this.Engine.Log(LogLevel.Verbose, "Process already elevated");
                // isProcessElevated is true here, so this always yields false.
                elevationRequired = !isProcessElevated;
            }

            return elevationRequired;
        }

    }
}

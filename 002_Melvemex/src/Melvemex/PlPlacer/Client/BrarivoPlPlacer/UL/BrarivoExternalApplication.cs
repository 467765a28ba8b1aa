/*
 * Revit add-in entry point that fills a BrandingContainer with product texts, settings, icons and
 * logos, read from StringTable entries and embedded resources, and then hands control to the
 * shared PlacerApplication startup. OnStartup builds the branding, starts logging under the user's
 * roaming application data folder and registers the branding in the ServiceRegistry before it
 * delegates, so the branding is in the registry by the time the shared startup runs. OnShutdown
 * only delegates.
 */
using Autodesk.Revit.UI;
using System;
using System.IO;
using System.Reflection;
using Melvemex.Logger;
using Melvemex.PlPlacer.Client.Strings;
using Melvemex.PlPlacer.Client.Branding;
using Melvemex.PlPlacer.UIClient.UL.Util;
using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using PlacerApplication = RevitServices.PlacerStartup;
using System.Drawing;

namespace Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL
{
    /// <summary>
    /// Revit calls OnStartup when it loads the add-in and OnShutdown when it closes, and each
    /// returns the shared startup's Result unchanged.
    /// </summary>
    public class BrarivoExternalApplication : IExternalApplication
    {
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Result OnShutdown(UIControlledApplication application)
        {
            return PlacerApplication.OnShutdown(application);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Result OnStartup(UIControlledApplication application)
        {
            // Each resource name comes from StringTable by index. GetManifestResourceStream
            // returns null when no resource has that name, so every named resource must be
            // embedded in this assembly for the image loads below to work.
            var executingAssembly = Assembly.GetExecutingAssembly();

            Stream stream = executingAssembly.GetManifestResourceStream(
                StringTable.Get(0));

            Stream stream21 = executingAssembly.GetManifestResourceStream(
                StringTable.Get(120));

            Stream stream3 = executingAssembly.GetManifestResourceStream(
                StringTable.Get(242));

            Stream stream4 = executingAssembly.GetManifestResourceStream(
                StringTable.Get(372));

            Stream stream5 = executingAssembly.GetManifestResourceStream(
                StringTable.Get(510));

            Stream stream6 = executingAssembly.GetManifestResourceStream(
                StringTable.Get(648));

            // The container is filled in before the logging setup because that step reads AppName
            // from it.
            var label = new BrandingContainer()
            {
                IsGeneric = false
            };

            label.SetProductKey(
                StringTable.Get(764));

            label.AppName = StringTable.Get(840);

            label.SetShortName(
                StringTable.Get(938));

            label.SetServiceUrl(
                StringTable.Get(960));

            label.ClientId = StringTable.Get(1028);

            label.ClientSecret = StringTable.Get(1084);

            label.Logo = stream.ToImageSource();

            label.SetMailAddress(
                StringTable.Get(1160));

            label.SetSupportMailAddress(
               StringTable.Get(1204));

            label.SetTabName(
                StringTable.Get(1248));

            label.SetPanelName(
                StringTable.Get(1270));

            label.SetIconFam16(Image.FromStream(stream21));
            label.SetIconFam32(Image.FromStream(stream3));
            label.SetIconExcelFam16(Image.FromStream(stream4));
            label.SetIconExcelFam32(Image.FromStream(stream5));

            label.SetShowExcelImport(true);

            label.SetWebsiteUrl(
                StringTable.Get(1294));

            label.SetShowSetupAssistant(false);

            label.SetShowAbout(true);

            label.SetManualName(
                StringTable.Get(1380));

            label.SetLogoPM(Image.FromStream(stream6));
            label.SetLogoPMLicenseExpired(Image.FromStream(stream6));

            // The licence terms are chosen once, here, from IsLicensed: one string table entry
            // when licensed and another when not.
            label.SetLicenceTerms(label.IsLicensed()
                ? StringTable.Get(1532)
                : StringTable.Get(1418));

            // The log path is the roaming application data folder, then one subfolder, the app
            // name and two more path parts, with Level.Error passed as the log level.
            LogManager.Initialize(
                Path.Combine(new string[]
                {
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    StringTable.Get(1658),
                    label.AppName,
                    StringTable.Get(1680),
                    StringTable.Get(1690)
                }),
                Level.Error);

            // The fully built container is registered under a string table key with type
            // BrandingContainer before the shared startup runs, so that call finds the branding
            // already registered.
            ServiceRegistry.GetInstance().Register(
                StringTable.Get(1718),
                typeof(BrandingContainer),
                label);

            return PlacerApplication.OnStartup(application);
        }


    }
}

using System;
using System.Collections.Generic;
using System.IO;
using Melvemex.MiriNor.Shared.Revit.BL.Platform;
using Melvemex.RevitAPI.Platform;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>The access menu's view model, the per-Revit-version platform loader and the shared-parameter file.</summary>
    public class AccessAndPlatformTests
    {
        private class AccessMenu : AccessViewModels.BaseViewModel
        {
            public override string ClientEmail { get; set; }
            public override int UnreadNewsCountForMenuItem { get; set; }
            public override bool UserIsContact { get; set; }
            public override Commands.RelayCommand AboutCommand { get; set; }
            public override Commands.RelayCommand SelmeTroSupportCommand { get; set; }
            public override Commands.RelayCommand CommunicationChannelCommand { get; set; }
            public override Commands.RelayCommand ContactUsCommand { get; set; }
            public override Commands.RelayCommand DocumentationCommand { get; set; }
            public override Commands.RelayCommand SettingsCommand { get; set; }
            public override Commands.RelayCommand SignOutCommand { get; set; }
        }

        [Fact]
        public void AccessMenuShowsItsOwnTextsWhenTheLanguageHasNoneAndTheHintCommandHidesTheHint()
        {
            // the add-in sets the user's language at startup; the language has no text for these keys
            Localization.LanguageManager.LanguageCode = "DE_DE";
            var menu = new AccessMenu { IsFirstApplicationRun = true };
            var changed = new List<string>();
            menu.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            Assert.Equal("Settings", menu.SettingsMenuItemText);
            Assert.Equal("Documentation / Handbook", menu.DocumentationMenuItemText);
            Assert.Equal("Get Started", menu.GetStarted);
            Assert.True(menu.HideGetStartedToolTip.CanExecute(null));
            menu.HideGetStartedToolTip.Execute(null);
            Assert.False(menu.IsFirstApplicationRun);
            Assert.Contains(nameof(menu.IsFirstApplicationRun), changed);
        }

        [Fact]
        public void Revit2017UsesThe2018ImplementationAndOtherVersionsTheirOwn()
        {
            Assert.Equal(PlatformImplementationHelper.GetPlatformImplementationAssemblyPath("2018"),
                PlatformImplementationHelper.GetPlatformImplementationAssemblyPath("2017"));
            Assert.Equal("2021", PlatformImplementationHelper.GetPlatformImplementationVersion("2021"));
            Assert.NotEqual(PlatformImplementationHelper.GetPlatformImplementationAssemblyPath("2018"),
                PlatformImplementationHelper.GetPlatformImplementationAssemblyPath("2021"));
        }

        [Fact]
        public void SharedParameterFileIsWrittenFromTheResourceAndRewrittenAfterCleanup()
        {
            var parameterFile = SharedParameters.SharedParameterFile.GetInstance();
            FileInfo file = parameterFile.GetSharedParameterFile();
            Assert.StartsWith("# This is a Revit shared parameter file.", File.ReadAllText(file.FullName));

            parameterFile.Cleanup();
            Assert.False(File.Exists(file.FullName));
            Assert.True(File.Exists(parameterFile.GetFile().FullName));
            parameterFile.Cleanup();
        }

        [Fact]
        public void SwitcherPointsRevitAtTheGeneratedFileOnceAndRestoresThePreviousOne()
        {
            var app = new Autodesk.Revit.ApplicationServices.Application { SharedParametersFilename = "user.txt" };
            var switcher = new RevitModelTools.SharedParameterFileSwitcher(app);
            switcher.SetDaltavoSharedParameterFile();

            Assert.Equal(SharedParameters.SharedParameterFile.GetInstance().GetFile().FullName, app.SharedParametersFilename);
            Assert.NotNull(switcher.DaltavoSharedParameterFile);
            // a second switch before Dispose is refused, so the saved name can't be overwritten
            Assert.Throws<Melvemex.Shared.General.Exceptions.EDaltavoException>(() => switcher.SetDaltavoSharedParameterFile());

            switcher.Dispose();
            Assert.Equal("user.txt", app.SharedParametersFilename);
        }
    }
}

using System;
using System.IO;
using Microsoft.Win32;
using KCAEKJPANKNPIMNJPLKLHALKLCOLOJNHNEJL;
using ProductDetection;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>Product and application detection against the test host's own Mono registry (test.runsettings), empty or seeded.</summary>
    public class ProductDetectionTests
    {
        [Theory]
        [InlineData(typeof(AppHomeProductDetector))]
        [InlineData(typeof(InprocServerDetector))]
        [InlineData(typeof(VersionedClassDetector))]
        public void ProductDetectors_FindNothing_AndCannotStartAnApplication(Type detectorType)
        {
            var detector = (ProductDetector)Activator.CreateInstance(detectorType);

            Assert.False(detector.IsInstalled());
            Assert.False(detector.IsProductInstalled("any"));
            Assert.Throws<NotSupportedException>(() => detector.CreateApplication());
        }

        [Fact]
        public void AppHomeProductDetector_FindsTheRegisteredProduct_OnlyOnceItsInstallFolderHoldsTheFile()
        {
            // The key, value names and product key are the hidden strings' placeholders (stubs/HiddenStrings).
            string folder = Path.Combine(Path.GetTempPath(), "Melvemex.Tests", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            RegistryKey key = Registry.LocalMachine.CreateSubKey("str_25570");
            try
            {
                key.SetValue("str_23932", "str_25186");
                key.SetValue("str_24882", folder);
                var detector = new AppHomeProductDetector();

                Assert.False(detector.IsInstalled());

                File.WriteAllText(folder + "str_25660", string.Empty);
                Assert.True(detector.IsInstalled());
                Assert.True(detector.IsProductInstalled("str_24750"));
                Assert.False(detector.IsProductInstalled("str_24776"));
            }
            finally
            {
                key.Close();
                Registry.LocalMachine.DeleteSubKeyTree("str_25570");
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ComProductDetector_StartsNothingWhenTheClassIsNotRegistered()
        {
            var detector = new ComProductDetector();

            Assert.False(detector.IsInstalled());
            Assert.Null(detector.CreateApplication());
            Assert.Null(detector.CreateApplication("any"));
        }

        [Theory]
        [InlineData(typeof(ComApplicationDetector))]
        [InlineData(typeof(InstallFolderApplicationDetector))]
        [InlineData(typeof(RegistryValueApplicationDetector))]
        public void ApplicationDetectors_ReportNoVersion(Type detectorType)
        {
            var detector = (EJDEPCKPGJJJBGLPHOHKHCJLHOOEKEMFMGPB)Activator.CreateInstance(detectorType);

            Assert.False(detector.IsInstalled());
            Assert.Null(detector.GetLatestVersion());
            Assert.Empty(detector.GetInstalledVersions());
            foreach (string version in detector.GetKnownVersions().Keys)
            {
                Assert.False(detector.IsVersionOrLaterInstalled(version));
            }
            Assert.False(detector.IsVersionOrLaterInstalled("unknown"));
        }
    }
}

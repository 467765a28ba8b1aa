using System;
using KCAEKJPANKNPIMNJPLKLHALKLCOLOJNHNEJL;
using ProductDetection;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>Product and application detection against a registry without the products' keys (the test host's own Mono registry).</summary>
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

using System;
using System.IO;
using Microsoft.Win32;
using ApplicationDetection;
using ProductDetection;
using Xunit;

namespace Melvemex.Tests
{
    /// <summary>Product and application detection against the test host's own Mono registry (test.runsettings), empty or seeded.</summary>
    public class ProductDetectionTests
    {
        /// <summary>Runs the test with the key made under the hive (its values set by fill), then removes the key's top-level key.</summary>
        private static void WithKey(RegistryKey hive, string path, Action<RegistryKey> fill, Action test)
        {
            using (RegistryKey key = hive.CreateSubKey(path))
            {
                fill(key);
            }
            try
            {
                test();
            }
            finally
            {
                hive.DeleteSubKeyTree(path.Split('\\')[0], false);
            }
        }

        [Fact]
        public void InprocServerDetector_TakesTheProductNameBeforeTheComma_AndIgnoresUnknownNames()
        {
            var detector = new InprocServerDetector();
            WithKey(Registry.LocalMachine, "str_25942", key => key.SetValue("str_26034", "str_99999, Version=1"), () => Assert.False(detector.IsInstalled()));
            WithKey(Registry.LocalMachine, "str_25942", key => key.SetValue("str_26034", "str_25698, Version=1"), () =>
            {
                Assert.True(detector.IsInstalled());
                Assert.True(detector.IsProductInstalled("str_25698"));
                Assert.False(detector.IsProductInstalled("str_25706"));
            });
        }

        [Fact]
        public void VersionedClassDetector_FindsAProductOnlyWhenItsVersionFolderHoldsTheFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Melvemex.Tests", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            var detector = new VersionedClassDetector();
            WithKey(Registry.LocalMachine, @"str_25840\str_25808\1.0", key => key.SetValue("str_24882", folder), () =>
            {
                Assert.False(detector.IsInstalled());

                File.WriteAllText(folder + "str_25904", string.Empty);
                Assert.True(detector.IsInstalled());
                Assert.True(detector.IsProductInstalled("str_24750"));
                Assert.False(detector.IsProductInstalled("str_24776"));
            });
            Directory.Delete(folder, true);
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
        public void ComProductDetector_TakesTheActiveProductFromTheClassVersion_AndAddsEachRegisteredVersionedId()
        {
            var detector = new ComProductDetector();
            Assert.False(detector.IsInstalled());
            Assert.Null(detector.CreateApplication("str_25698"));

            WithKey(Registry.ClassesRoot, @"str_25714\str_25752", key => key.SetValue("", "Vendor.App.str_25698"), () =>
                WithKey(Registry.ClassesRoot, "str_25768str_25706", key => { }, () =>
                {
                    Assert.True(detector.IsInstalled());
                    Assert.True(detector.IsProductInstalled("str_25698"));
                    Assert.True(detector.IsProductInstalled("str_25706"));
                }));
        }

        [Fact]
        public void ComApplicationDetector_KeepsOnlyTheNewestVersion_WhichCountsForEachEarlierOne()
        {
            var detector = new ComApplicationDetector();
            WithKey(Registry.LocalMachine, @"str_24662\str_24618", key => { }, () =>
                WithKey(Registry.LocalMachine, @"str_24662\str_24638", key => { }, () =>
                {
                    Assert.Equal("str_24638", detector.GetLatestVersion());
                    Assert.Equal(new[] { "str_24638" }, detector.GetInstalledVersions().Keys);
                    Assert.True(detector.IsVersionOrLaterInstalled("str_24618"));
                    Assert.False(detector.IsVersionOrLaterInstalled("str_24650"));
                    Assert.False(detector.IsVersionOrLaterInstalled("unknown"));
                }));
        }

        [Fact]
        public void RegistryValueApplicationDetector_MatchesAVersionOnlyAtTheStartOfTheValue()
        {
            var detector = new RegistryValueApplicationDetector();
            WithKey(Registry.LocalMachine, "str_24936", key => key.SetValue("str_25146", "Build str_24924"), () => Assert.False(detector.IsInstalled()));
            WithKey(Registry.LocalMachine, "str_24936", key => key.SetValue("str_25146", "str_24924.1 Build 7"), () =>
            {
                Assert.True(detector.IsInstalled());
                Assert.Equal("str_24924", detector.GetLatestVersion());
            });
        }
    }
}

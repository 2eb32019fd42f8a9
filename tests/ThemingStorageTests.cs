/*
 * Exercises DataDiskRepository on a real temporary folder through the wrapper classes, and
 * OnboardingState on a registry key under the current user. Both the folder and the key name are
 * unique to each test instance, and Dispose removes both.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using ObsaDex.ExtensibilityFramework.Camtasia.AppContexts;
using SystemWrapper.IO;
using SystemWrapper.Microsoft.Win32;
using Theming;
using Theming.OnboardingSplashPage;
using Xunit;
using FileInfo = Theming.FileInfo;

namespace Tests
{
    public class ThemingStorageTests : IDisposable
    {
        /// <summary>
        /// The theme folder sits two levels below a random folder and is not created here, so the
        /// empty-load test sees a folder that does not yet exist; Dispose deletes from the random
        /// folder down.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Theming-Release", "0");
        private readonly string _keyName = "Software\\ThemingTests" + Guid.NewGuid().ToString("N");

        private DataDiskRepository NewRepository()
        {
            // The repository appends ".tsctheme" to each FileName, so "one" is stored as
            // one.tsctheme.
            return new DataDiskRepository(".tsctheme", _folder, new DirectoryWrap(), new FileWrap(), new StreamWriterFactory());
        }

        [Fact]
        public void DiskRepositoryWritesReloadsUpdatesAndRemovesThemeFiles()
        {
            var repository = NewRepository();
            var added = new FileInfo { FileName = "one", FileContents = "{\"a\":1}" };
            repository.AddNewFile(added);
            var path = Path.Combine(_folder, "one.tsctheme");
            Assert.Equal("{\"a\":1}", File.ReadAllText(path));

            // A second repository reads back from disk, which shows that the first one wrote to
            // the file and did not only hold the theme in memory.
            var loaded = NewRepository();
            var reloaded = loaded.LoadAll().Single();
            Assert.Equal("one", reloaded.FileName);
            Assert.Equal("{\"a\":1}", reloaded.FileContents);

            reloaded.FileContents = "{\"a\":2}";
            // The update works because it passes the FileInfo that this repository itself loaded.
            loaded.UpdateFile(reloaded);
            Assert.Equal("{\"a\":2}", File.ReadAllText(path));

            loaded.RemoveFile(reloaded);
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void DiskRepositoryRefusesDuplicatesAndUntrackedUpdatesAndLoadsAMissingFolderAsEmpty()
        {
            var repository = NewRepository();
            Assert.Empty(repository.LoadAll());

            repository.AddNewFile(new FileInfo { FileName = "one", FileContents = "1" });
            // A second add with the same name throws, and so does an update with a new FileInfo of
            // that name that the repository did not hand out; the file keeps its first contents.
            Assert.Throws<ArgumentException>(() => repository.AddNewFile(new FileInfo { FileName = "one", FileContents = "2" }));
            Assert.Throws<ArgumentException>(() => repository.UpdateFile(new FileInfo { FileName = "one", FileContents = "3" }));
            Assert.Equal("1", File.ReadAllText(Path.Combine(_folder, "one.tsctheme")));
        }

        private class ConfigAppContext : IConfigAppContext
        {
            public string PathToPluginsKey { get; set; }
        }

        [Fact]
        public void OnboardingIsShownUntilItsFlagIsSetAndTheFlagIsKept()
        {
            // The key path includes the hive name, and OnboardingState stores its flag under it.
            var config = new ConfigAppContext { PathToPluginsKey = "HKEY_CURRENT_USER\\" + _keyName };
            var onboarding = new OnboardingState(config, "Theming-Release", new RegistryWrap());
            Assert.False(onboarding.OnboardingWasShown);

            onboarding.OnboardingWasShown = true;

            // A new instance reads the stored flag; a different feature name has its own flag,
            // which is still unset.
            Assert.True(new OnboardingState(config, "Theming-Release", new RegistryWrap()).OnboardingWasShown);
            Assert.False(new OnboardingState(config, "Other", new RegistryWrap()).OnboardingWasShown);
        }

        public void Dispose()
        {
            // Two levels up from the theme folder is the random folder, which holds everything the
            // tests wrote.
            var root = Path.GetDirectoryName(Path.GetDirectoryName(_folder));
            if (Directory.Exists(root))
            {
                Directory.Delete(root, true);
            }
            // Passing false means no exception is thrown when a test never created the key.
            Registry.CurrentUser.DeleteSubKeyTree(_keyName, false);
        }
    }
}

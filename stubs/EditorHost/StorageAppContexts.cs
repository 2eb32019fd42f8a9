// Stand-ins for the editor host's file storage and configuration services.
using System;
using System.IO;
using ObsaDex.ExtensibilityFramework.Camtasia.AppContexts;

namespace EditorHost
{
    public class FeatureFileStorageAppContext : IFeatureFileStorageAppContext
    {
        private static readonly string _editorFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Editor");

        public string LocalAppDataFileStoragePath => Path.Combine(_editorFolder, "FeatureFiles");

        public string DefaultImportStorageFolder => Path.Combine(_editorFolder, "Imports");
    }

    public class ConfigAppContext : IConfigAppContext
    {
        public string PathToPluginsKey => @"HKEY_CURRENT_USER\Software\Editor\Plugins";
    }
}

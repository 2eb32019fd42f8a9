namespace ObsaDex.ExtensibilityFramework.Camtasia.AppContexts
{
    /// <summary>
    /// LocalAppDataFileStoragePath is for files only, while DefaultImportStorageFolder is for
    /// imported media.
    /// </summary>
    public interface IFeatureFileStorageAppContext : IAppContext
    {
        /// <summary>
        /// A path that a feature can use to store files somewhere in the user's AppData directory. Do not use this key for configuration.
        /// </summary>
        string LocalAppDataFileStoragePath { get; }

        /// <summary>
        /// A recommended path that a feature should use when storing in import media into a project.
        /// </summary>
        string DefaultImportStorageFolder { get; }
    }
}

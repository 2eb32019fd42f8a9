namespace ObsaDex.ExtensibilityFramework.Camtasia.AppContexts
{
    /// <summary>
    /// Provides a means for reading Camtasia's configuration file
    /// </summary>
    public interface IConfigAppContext : IAppContext
    {
        /// <summary>
        /// Camtasia's Config File is a key/value store. This is the key to read and will return Camtasia's Plugin location.
        /// This path is one of the few entries that is not stored in the  user config file and therefore will be consistent for all Windows users
        /// for a given installation of Camtasia.
        /// </summary>
        string PathToPluginsKey { get; }
    }
}

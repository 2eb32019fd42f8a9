namespace ObsaDex.ExtensibilityFramework
{
    /// <summary>
    /// Handed to each feature by the host: gives the host's service of the asked type.
    /// </summary>
    public interface IAppContextProvider
    {
        T GetContext<T>() where T : IAppContext;
    }
}

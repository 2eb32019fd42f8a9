namespace ObsaDex.ExtensibilityFramework
{
    /// <summary>
    /// A service of the host that a feature asks for through IAppContextProvider.
    /// </summary>
    public interface IAppContext
    {
    }
}

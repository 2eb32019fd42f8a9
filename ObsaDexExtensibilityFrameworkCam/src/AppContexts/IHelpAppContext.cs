/*
 * Declares a host service that opens online help for a redirect target.
 */
namespace ObsaDex.ExtensibilityFramework.Camtasia.AppContexts
{
    public interface IHelpAppContext : IAppContext
    {
        void LaunchOnlineHelp(string redirectTarget);
    }
}

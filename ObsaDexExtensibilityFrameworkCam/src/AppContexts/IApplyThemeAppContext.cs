/*
 * Declares a host service through which a feature applies a named theme.
 */
namespace ObsaDex.ExtensibilityFramework.Camtasia.AppContexts
{
    public interface IApplyThemeAppContext : IAppContext
    {
        void ApplyTheme(string theme);
    }
}

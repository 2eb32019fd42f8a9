using System.Collections.Generic;

namespace ObsaDex.ExtensibilityFramework
{
    /// <summary>
    /// A plug-in feature: the host initializes it, then shows the modules of the enabled ones.
    /// </summary>
    public interface IFeature
    {
        string Name { get; }

        bool IsEnabled { get; }

        void Initialize(IAppContextProvider appContextProvider);

        IEnumerable<IFeatureModule> GetModules();
    }
}

/*
 * Preview feature switch that registers itself off by default, then forces its enabled state off,
 * and supplies no modules.
 */
using System.Collections.Generic;
using System.Linq;
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Camtasia;

namespace Theming
{
    /// <summary>
    /// Preview features for Theming project.
    /// </summary>
    public class ThemingPreviewFeature : IFeature
    {
        private IFeatureSwitchAppContext _featureSwitchAppContext;

        public string Name => FeatureNames.Preview;

        public void Initialize(IAppContextProvider appContextProvider)
        {
            _featureSwitchAppContext = appContextProvider.GetContext<IFeatureSwitchAppContext>();
            _featureSwitchAppContext.RegisterFeature(Name, defaultRegistrationValue: false);
            _featureSwitchAppContext.OverrideEnabledState(Name, false);
        }

        public IEnumerable<IFeatureModule> GetModules() => Enumerable.Empty<IFeatureModule>();

        /// <summary>
        /// Hard-coded to false, so the switch context is never asked, unlike the apply-theme
        /// features.
        /// </summary>
        public bool IsEnabled => false;
    }
}

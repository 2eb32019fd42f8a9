/*
 * Feature registered under the quick-properties name, defaulting to off and supplying a single
 * quick-properties theme picker module built on the shared view model.
 */
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Camtasia;
using Theming.PickerControl;

namespace Theming
{
    /// <summary>Applies themes to quick properties panel</summary>
    public class ThemingApplyThemeToQuickPropertiesFeature : ThemingApplyThemesFeature
    {
        public override string Name => FeatureNames.ApplyThemeToQuickProperties;
        public override bool FeatureDefaultRegistrationValue => false;

        public ThemingApplyThemeToQuickPropertiesFeature(IThemePickerViewModel themePickerViewModel) : 
            base(themePickerViewModel) {}

        public override void Initialize(IAppContextProvider appContextProvider)
        {
            base.Initialize(appContextProvider);
            var featureSwitchContext = appContextProvider.GetContext<IFeatureSwitchAppContext>();
            // After the base registers the feature, its enabled state is forced off, so this
            // feature stays disabled whatever the registered default.
            featureSwitchContext.OverrideEnabledState(Name, false);
        }

        protected override IFeatureModule[] InitializeModules()
        {
            return new IFeatureModule[]
            {
                new ApplyThemeToQuickPropertiesThemePickerModule(_themePickerViewModel),
            };
        }
    }
}

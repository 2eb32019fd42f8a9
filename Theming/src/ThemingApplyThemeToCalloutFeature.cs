/*
 * Feature registered under the apply-themes name, defaulting to on and supplying a single callout
 * theme picker module built on the shared view model.
 */
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Camtasia;
using Theming.PickerControl;

namespace Theming
{
    /// <summary>Applies themes to callout</summary>
    public class ThemingApplyThemeToCalloutFeature : ThemingApplyThemesFeature
    {
        public override string Name => FeatureNames.ApplyThemes;
        public override bool FeatureDefaultRegistrationValue => true;

        public ThemingApplyThemeToCalloutFeature(IThemePickerViewModel themePickerViewModel) : 
            base(themePickerViewModel) {}

        public override void Initialize(IAppContextProvider appContextProvider)
        {
            base.Initialize(appContextProvider);
            var featureSwitchContext = appContextProvider.GetContext<IFeatureSwitchAppContext>();
            // After the base registers the feature, its enabled state is forced on, whatever the
            // registered default.
            featureSwitchContext.OverrideEnabledState(Name, true);
        }

        protected override IFeatureModule[] InitializeModules()
        {
            return new IFeatureModule[]
            {
                new ApplyThemeToCalloutThemePickerModule(_themePickerViewModel),
            };
        }
    }
}

/*
 * Initializes each theming sub-feature with an AppContextProvider over one
 * FeatureSwitchAppContext, then checks which switches end up forced on or off whatever value was
 * registered for them first. Every test gets a fresh switch context, provider and active theme, so
 * no override carries over from one test to the next.
 */
using EditorHost;
using ObsaDex.ExtensibilityFramework;
using Theming;
using Theming.Model.JsonConversion;
using Theming.PickerControl;
using WPFCommonViewModel.Command;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The theming sub-features as ThemingFeature makes and initializes them, over the host's switches.
    /// </summary>
    public class ThemingFeatureSwitchTests
    {
        private readonly FeatureSwitchAppContext _switches = new FeatureSwitchAppContext();
        private readonly ActiveThemeViewModel _activeTheme = new ActiveThemeViewModel();
        private readonly ThemeProvider _themeProvider = new ThemeProvider(new ThemeDataEmptyRepository(), new JsonThemeSerializer());
        private readonly RelayCommand _editThemesCommand = new RelayCommand(() => { });

        private ThemePickerViewModel NewPicker() => new ThemePickerViewModel(_activeTheme, _themeProvider, _editThemesCommand);

        /// <summary>
        /// Runs the feature's initialization against the shared switches and returns whether the
        /// feature reports itself enabled afterwards.
        /// </summary>
        private bool Initialize(IFeature feature)
        {
            feature.Initialize(new AppContextProvider(_switches));
            return feature.IsEnabled;
        }

        [Fact]
        public void LogosAndPreviewAreSwitchedOff()
        {
            Initialize(new ThemingLogosFeature());
            Initialize(new ThemingPreviewFeature());

            // Both switches must be overridden to off, and they must read off even once the
            // override is cleared, so the off state does not rest on the override alone.
            foreach (var name in new[] { "Theming.Logos", "Theming.Preview" })
            {
                Assert.True(_switches.IsEnabledStateOverridden(name));
                Assert.False(_switches.IsFeatureEnabled(name));
                _switches.ClearOverride(name);
                Assert.False(_switches.IsFeatureEnabled(name));
            }
        }

        [Fact]
        public void ColorsFontsAndCalloutThemesAreForcedOnOverAStoredOff()
        {
            // Registering all three as off first shows that initialization overrides a stored
            // value rather than only filling in a missing one.
            _switches.RegisterFeature("Theming-Release.Colors", false);
            _switches.RegisterFeature("Theming-Release.Fonts", false);
            _switches.RegisterFeature("Theming-Release.ApplyThemes", false);

            Initialize(new ThemingColorsFeature(_themeProvider, _editThemesCommand, NewPicker(), _activeTheme));
            Initialize(new ThemingFontsFeature(_editThemesCommand, _themeProvider, new AvailableFontContext()));
            // The callout feature is checked through its own IsEnabled, while Colors and Fonts are
            // checked through their switches below.
            Assert.True(Initialize(new ThemingApplyThemeToCalloutFeature(NewPicker())));
            Assert.True(_switches.IsFeatureEnabled("Theming-Release.Colors"));
            Assert.True(_switches.IsFeatureEnabled("Theming-Release.Fonts"));
        }

        [Fact]
        public void QuickPropertiesThemesAreForcedOffOverAStoredOn()
        {
            // Registered as on, yet initialization must leave the feature disabled.
            _switches.RegisterFeature("Theming.ApplyThemeToQuickProperties", true);

            Assert.False(Initialize(new ThemingApplyThemeToQuickPropertiesFeature(NewPicker())));
        }
    }
}

/*
 * Drives the two theme pickers as menus over a ThemeProvider that starts with an empty repository
 * and is given two themes that carry only a name and an id. A pick is made by running a menu
 * item's command, and the tests then check the shared ActiveThemeViewModel, the picker's
 * SelectedItem and the check marks. The main picker follows changes to the active theme and
 * removals from the provider; the properties-panel picker applies its theme through the app
 * context instead and follows what that context reports for the selected media.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EditorHost;
using Newtonsoft.Json;
using Theming;
using Theming.Model;
using Theming.Model.JsonConversion;
using Theming.PickerControl;
using WPFCommonViewModel.Command;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The pickers as ThemingFeature joins them, over themes that hold no WPF color.
    /// </summary>
    public class ThemePickerTests
    {
        /// <summary>
        /// A theme with a name and id only; the theme model itself holds WPF colors.
        /// </summary>
        private class NamedTheme : ITheme
        {
            public string Name { get; set; }
            [JsonProperty("id")]
            public Guid Id { get; set; } = Guid.NewGuid();
            public Version ThemeVersion { get; set; } = ThemeModelVersion.ModelVersion;
            public event EventHandler ResourceModified { add { } remove { } }
            /// <summary>
            /// The resource and tag members throw, so these tests hold only while the pickers and
            /// the provider never call them for these themes.
            /// </summary>
            public ICollection<IThemeResource<T>> GetResources<T>() => throw new NotSupportedException();
            public IThemeResource<T> AddResource<T>(T resource, string name) => throw new NotSupportedException();
            public void RemoveResource<T>(IThemeResource<T> resource) => throw new NotSupportedException();
            public IThemeResource<T> UpdateResource<T>(T resource, string name) => throw new NotSupportedException();
            public ICollection<IThemeTag<T>> GetTags<T>() => throw new NotSupportedException();
            public IThemeTag<T> AddTag<T>(string tag, IThemeResource<T> resource) => throw new NotSupportedException();
            public void RemoveTag<T>(IThemeTag<T> tag) => throw new NotSupportedException();
        }

        /// <summary>
        /// Adding _first before _second fixes the order of the theme entries in the menus.
        /// </summary>
        private readonly NamedTheme _first = new NamedTheme { Name = "First" };
        private readonly NamedTheme _second = new NamedTheme { Name = "Second" };
        private readonly ThemeProvider _themeProvider = new ThemeProvider(new ThemeDataEmptyRepository(), new JsonThemeSerializer());
        private readonly ActiveThemeViewModel _activeTheme = new ActiveThemeViewModel();
        /// <summary>
        /// A command that does nothing; the tests only check that the picker's last menu item holds
        /// this same instance.
        /// </summary>
        private readonly RelayCommand _editThemesCommand = new RelayCommand(() => { });

        public ThemePickerTests()
        {
            _themeProvider.AddTheme(_first);
            _themeProvider.AddTheme(_second);
        }

        private static void Pick(ThemePickerViewModel picker, ITheme theme)
        {
            // Single throws if no menu item, or more than one, holds the theme.
            picker.AvailableThemeMenuItems.Single(item => item.Theme == theme).Command.Execute(null);
        }

        [Fact]
        public void PickingAThemeMakesItActiveAndMovesTheCheckMark()
        {
            var picker = new ThemePickerViewModel(_activeTheme, _themeProvider, _editThemesCommand);
            // Building the picker does not set an active theme, so the test sets it to the first
            // menu entry.
            _activeTheme.ActiveTheme = picker.AvailableThemeMenuItems.First().Theme;
            // The menu lists the theme names in order, then an entry with empty text, then the
            // manage-themes entry.
            Assert.Equal(new[] { "First", "Second", "", Theming.Properties.UserFacingStrings.IDS_Menu_ManageThemes },
                picker.AvailableThemeMenuItems.Select(item => item.StringVal));
            Assert.Same(_editThemesCommand, picker.AvailableThemeMenuItems.Last().Command);

            Pick(picker, _second);

            Assert.Same(_second, _activeTheme.ActiveTheme);
            Assert.Same(_second, picker.SelectedItem.Theme);
            // Only checkable items are the themes, in menu order, so the flags read First then
            // Second.
            Assert.Equal(new[] { false, true }, picker.AvailableThemeMenuItems.Where(item => item.IsCheckable).Select(item => item.IsChecked));

            // Set elsewhere, as the theme manager's Cancel does: the check mark follows.
            _activeTheme.ActiveTheme = _first;
            Assert.Equal(new[] { true, false }, picker.AvailableThemeMenuItems.Where(item => item.IsCheckable).Select(item => item.IsChecked));
            _activeTheme.ActiveTheme = _second;

            // Removing the active theme makes the remaining theme active and selected; removing
            // that one as well leaves no active theme.
            _themeProvider.RemoveTheme(_second);

            Assert.Same(_first, _activeTheme.ActiveTheme);
            Assert.Same(_first, picker.SelectedItem.Theme);

            _themeProvider.RemoveTheme(_first);

            Assert.Null(_activeTheme.ActiveTheme);
        }

        [Fact]
        public void PickingAThemeInThePropertiesPanelAppliesItAndTheSelectionFollowsTheMedia()
        {
            var themeAppContext = new ThemeAppContext();
            var serializer = new JsonThemeSerializer();
            // The same ThemeAppContext object fills both app-context parameters, so the theme this
            // picker applies is what the context then reports for the selected media.
            var picker = new PropertiesPanelThemePickerViewModel(_activeTheme, _themeProvider, _editThemesCommand,
                themeAppContext, themeAppContext, serializer, new ShowThemePickerAlwaysVisibilityResolver());

            Pick(picker, _second);

            // Application is checked through the serialized theme text, the same form the picker
            // hands to the context.
            Assert.True(themeAppContext.IsThemeAppliedToSelectedMedia(serializer.SerializeTheme(_second)));
            Assert.Same(_second, picker.SelectedItem.Theme);
            // A properties-panel pick applies the theme to the media and leaves the active theme
            // unset.
            Assert.Null(_activeTheme.ActiveTheme);

            _second.Name = "Renamed";
            themeAppContext.RaiseSavedThemesChangedEvent();

            // After a rename and a saved-themes change, the test expects no theme to match what
            // the media holds, so the picker falls back to the select-theme placeholder.
            Assert.Null(picker.SelectedItem.Theme);
            Assert.Equal(Theming.Properties.UserFacingStrings.IDS_Menu_Select_Theme, picker.SelectedItem.StringVal);
        }
    }
}

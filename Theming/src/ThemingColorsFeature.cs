/*
 * Colors sub-feature of theming. It registers itself as a switchable feature that is always on and
 * exposes one color palette module. The constructor rejects null dependencies and only stores
 * them. The module is built from them on the first GetModules call, and that same array is
 * returned afterward. ThemingFeature constructs it with the shared theme provider, edit command,
 * picker view model and active theme.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Camtasia;
using Theming.Model;
using Theming.PickerControl;


namespace Theming
{
    public class ThemingColorsFeature : IFeature
    {
        private ICommand _editThemeCommand;
        private IFeatureSwitchAppContext _featureSwitchAppContext;
        private readonly Lazy<IFeatureModule[]> _modules;
        private readonly IThemeProvider _themeProvider;
        private readonly IThemePickerViewModel _themePickerViewModel;
        private readonly IActiveTheme _activeTheme;


        public string Name => FeatureNames.Colors;


        public ThemingColorsFeature(IThemeProvider themeProvider, ICommand editThemeCommand, IThemePickerViewModel themePickerViewModel, IActiveTheme activeTheme)
        {
            if (themeProvider == null) { throw  new ArgumentNullException(nameof(themeProvider));}
            if (editThemeCommand == null) { throw new ArgumentNullException(nameof(editThemeCommand)); }
			if (themePickerViewModel == null) { throw new ArgumentNullException(nameof(themePickerViewModel)); }
			if (activeTheme == null) { throw new ArgumentNullException(nameof(activeTheme)); }

			_themeProvider = themeProvider;
			_editThemeCommand = editThemeCommand;
			_themePickerViewModel = themePickerViewModel;
			_activeTheme = activeTheme;

			// Lazy defers building the palette module until GetModules is first called, then
			// caches it so every later call returns the same instance.
			_modules = new Lazy<IFeatureModule[]>(InitializeModules);
        }

        private IFeatureModule[] InitializeModules()
        {
            return new IFeatureModule[]
            {
				new ThemingColorPaletteModule(_editThemeCommand, _themeProvider, _themePickerViewModel, _activeTheme)
            };
        }

        public void Initialize(IAppContextProvider appContextProvider)
        {
            _featureSwitchAppContext = appContextProvider.GetContext<IFeatureSwitchAppContext>();
            // Registers the name with a default of true, then overrides its enabled state to true
            // as well.
            _featureSwitchAppContext.RegisterFeature(Name, true);
            _featureSwitchAppContext.OverrideEnabledState(Name, true);
        }

        public IEnumerable<IFeatureModule> GetModules()
        {
            return _modules.Value;
        }

        /// <summary>
        /// Always true, so ThemingFeature.GetModules never filters this feature out.
        /// </summary>
        public bool IsEnabled => true;
    }
}

/*
 * Fonts sub-feature of theming, built the same way as the colors one. The constructor rejects null
 * arguments and stores them. Initialize registers the feature name and forces it enabled, and
 * GetModules yields a single font family collection module. That module gets the edit-themes
 * command, the theme provider and the available-fonts context that ThemingFeature passes in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Camtasia;
using ObsaDex.ExtensibilityFramework.Camtasia.AppContexts;
using Theming.PickerControl;


namespace Theming
{
    public class ThemingFontsFeature : IFeature
    {
        private IFeatureSwitchAppContext _featureSwitchAppContext;
        private readonly Lazy<IFeatureModule[]> _modules;
        private ICommand _editThemesCommand;
        private IThemeProvider _themeProvider;
        private IAvailableFontContext _availableFontContext;


        public string Name => FeatureNames.Fonts;


        public ThemingFontsFeature(ICommand editThemesCommand, IThemeProvider themeProvider, IAvailableFontContext availableFontContext)
        {
            if (editThemesCommand == null) { throw new ArgumentNullException("editThemesCommand"); }
            if (themeProvider == null) { throw new ArgumentNullException("themeProvider"); }
			if (availableFontContext == null) { throw new ArgumentNullException("availableFontContext"); }

			_editThemesCommand = editThemesCommand;
            // The Lazy is created before the fields below are assigned, which works because
            // InitializeModules only runs on the first Value access, after the constructor
            // finishes.
            _modules= new Lazy<IFeatureModule[]>(InitializeModules);
			_themeProvider = themeProvider;
			_availableFontContext = availableFontContext;
        }

        private IFeatureModule[] InitializeModules()
        {
            return new IFeatureModule[]
            {
				new FontFamilyCollectionModule(_editThemesCommand, _themeProvider, _availableFontContext)
            };
        }

        public void Initialize(IAppContextProvider appContextProvider)
        {
            _featureSwitchAppContext = appContextProvider.GetContext<IFeatureSwitchAppContext>();
            _featureSwitchAppContext.RegisterFeature(Name, true);
            _featureSwitchAppContext.OverrideEnabledState(Name, true);
        }

        public IEnumerable<IFeatureModule> GetModules()
        {
            return _modules.Value;
        }

        /// <summary>
        /// Always true, so ThemingFeature.GetModules includes the font module.
        /// </summary>
        public bool IsEnabled => true;
    }
}

/*
 * Top-level theming feature that wires together the theme store, view models and sub-features, and
 * hosts the theme manager dialog. Initialize must run before GetModules. It loads saved themes
 * from disk, seeding a default if none exist, and builds the shared active-theme and picker view
 * models. It then appends the sub-features, registers itself as enabled and finally initializes
 * every sub-feature. GetModules gathers modules from enabled sub-features and appends the
 * manage-themes menu item.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using SystemInterface.Microsoft.Win32;
using SystemWrapper.IO;
using SystemWrapper.Microsoft.Win32;
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Camtasia;
using ObsaDex.ExtensibilityFramework.Camtasia.AppContexts;
using Theming.Model;
using Theming.Model.JsonConversion;
using Theming.OnboardingSplashPage;
using Theming.PickerControl;
using Theming.UI;
using Theming.ViewModels;
using WPFCommonViewModel.Command;

namespace Theming
{
	public class ThemingFeature : CamtasiaFeature, IThemeManagerWindowProvider
    {
        private IFeatureSwitchAppContext _featureSwitchAppContext;
        private Window _themeManagerDialog;
        private ICommand _editThemesCommand;
	    /// <summary>
	    /// Extension given to theme files in the disk repository.
	    /// </summary>
	    private const string _themeExtension = ".tsctheme";

		public override string Name
        {
            get { return FeatureNames.Theming; }
        }

		public IOnboardingStateProvider OnboardingStateProvider { get; private set; }

		public override bool IsEnabled
        {
            get { return true; }
        }

        public IThemeProvider ThemeProvider { get; private set; }
        public ThemePickerViewModel ThemePickerViewModel { get; private set; }
        public ActiveThemeViewModel ActiveThemeViewModel { get; private set; }
        public IThemeManagerThemePickerViewModel ThemeManagerThemePickerViewModel { get; private set; }
        public IAvailableFontContext AvailableFontContext { get; private set; }
        public IHelpAppContext HelpAppContext { get; private set; }
	    public IThemeStateAppContext ThemeStateAppContext { get; private set;}

		private List<IFeature> _subFeatures = new List<IFeature>();

	    public ThemingFeature()
	    {
	    }

        public ThemingFeature(List<IFeature> subFeatures) : this()
        {
            _subFeatures.AddRange(subFeatures);
        }

		public override void Initialize(IAppContextProvider appContextProvider)
        {
            var storageAppContext = appContextProvider.GetContext<IFeatureFileStorageAppContext>();
            // Saved themes live under the local app-data storage path, then the feature name, then
            // the model major version. With version 0.0.1 the last folder is "0", so a new major
            // version starts a separate folder.
            var savedThemesFolder = Path.Combine(storageAppContext.LocalAppDataFileStoragePath, Name, ThemeModelVersion.ModelVersion.Major.ToString());
            var jsonThemeSerializer = new JsonThemeSerializer();
            var diskRepository = new DataDiskRepository(_themeExtension, savedThemesFolder, new DirectoryWrap(), new FileWrap(), new StreamWriterFactory());
            ThemeProvider = new ThemeProvider(diskRepository, jsonThemeSerializer);
            ThemeProvider.LoadThemesFromRepository();
			// Seeding a default theme when nothing loads keeps the theme list non-empty for the
			// First() call below.
			if (!ThemeProvider.GetAll().Any())
			{
				var themeFactory = new ThemeFactory();
				ThemeProvider.AddTheme(themeFactory.CreateDefaultTheme());
			}

			_editThemesCommand = new RelayCommand(CreateAndShowThemeManagerWindow);
            ActiveThemeViewModel = new ActiveThemeViewModel();
            ThemePickerViewModel = new ThemePickerViewModel(ActiveThemeViewModel, ThemeProvider, _editThemesCommand);
            AvailableFontContext = appContextProvider.GetContext<IAvailableFontContext>();
            var dialogAppContext = appContextProvider.GetContext<IDialogAppContext>();
            var analyticsAppContext = appContextProvider.GetContext<IAnalyticsAppContext>();
            ThemeManagerThemePickerViewModel = new ThemeManagerThemePickerViewModel(ActiveThemeViewModel, ThemeProvider, _editThemesCommand, dialogAppContext, this, analyticsAppContext, new ThemeFactory());
            // First throws if AvailableThemeMenuItems is empty; the default theme seeded above is
            // the only guard in this method.
            ActiveThemeViewModel.ActiveTheme = ThemePickerViewModel.AvailableThemeMenuItems.First().Theme;

            _subFeatures.Add(new ThemingColorsFeature(ThemeProvider, _editThemesCommand, ThemePickerViewModel, ActiveThemeViewModel));
            _subFeatures.Add(new ThemingFontsFeature(_editThemesCommand, ThemeProvider, AvailableFontContext));
            _subFeatures.Add(new ThemingLogosFeature());
            _subFeatures.Add(new ThemingPreviewFeature());

	        ThemeStateAppContext = appContextProvider.GetContext<IThemeStateAppContext>();
	        var applyThemeAppContext = appContextProvider.GetContext<IApplyThemeAppContext>();
	        var themeSerializer = new JsonThemeSerializer();
	        var visibilityResolver = new ShowThemePickerAlwaysVisibilityResolver();
	        // Two picker view models share the active theme, provider and command but differ in
	        // visibility resolver. This one always shows the picker, for callouts; the next uses a
	        // quick-properties resolver built on the theme state context.
	        var pickerViewModel = new PropertiesPanelThemePickerViewModel(ActiveThemeViewModel, ThemeProvider, _editThemesCommand, applyThemeAppContext, ThemeStateAppContext, themeSerializer, visibilityResolver);
	        _subFeatures.Add(new ThemingApplyThemeToCalloutFeature(pickerViewModel));

			var quickPropertiesPickerViewModel = new PropertiesPanelThemePickerViewModel(ActiveThemeViewModel, ThemeProvider, _editThemesCommand, applyThemeAppContext, ThemeStateAppContext, new JsonThemeSerializer(), new QuickPropertiesThemePickerVisibilityResolver(appContextProvider.GetContext<IThemeStateAppContext>()));
	        _subFeatures.Add(new ThemingApplyThemeToQuickPropertiesFeature(quickPropertiesPickerViewModel));

			HelpAppContext = appContextProvider.GetContext<IHelpAppContext>();
            _featureSwitchAppContext = appContextProvider.GetContext<IFeatureSwitchAppContext>();
			// FeatureSwitchAppContext is set through the type name, so the last ThemingFeature
			// initialized decides the context FeatureSwitch sees.
			FeatureSwitch.FeatureSwitchAppContext = _featureSwitchAppContext;
			
			_featureSwitchAppContext.RegisterFeature(this.Name, true);
            _featureSwitchAppContext.OverrideEnabledState(this.Name, true);

            // The feature name becomes the registry subkey, so the onboarding flag sits in a
            // subkey named after this feature under the plugins key.
            OnboardingStateProvider = new OnboardingState(appContextProvider.GetContext<IConfigAppContext>(), Name, new RegistryWrap());

            // Sub-features are initialized only after all have been added, so every one, including
            // constructor-supplied ones, gets the same context provider.
            foreach (var subFeature in _subFeatures)
                subFeature.Initialize(appContextProvider);
        }

        public override IEnumerable<IFeatureModule> GetModules()
        {
            var modules = new List<IFeatureModule>();
            // Disabled sub-features, such as ThemingLogosFeature, contribute no modules.
            foreach (var subFeature in _subFeatures.Where(sf => sf.IsEnabled))
                modules.AddRange(subFeature.GetModules());

            modules.Add(new ManageThemesMenuItemModule(_editThemesCommand));

            return modules;
        }
        #region IThemeManagerWindowProvider
        /// <summary>
        /// Returns null except while the theme manager dialog is open.
        /// </summary>
        public Window GetWindow()
        {
            return _themeManagerDialog;
        }
        #endregion

        private void CreateAndShowThemeManagerWindow()
        {
            // The field is set before the dialog runs, so GetWindow can hand the open window to
            // the theme manager picker view model, which receives this object as its window
            // provider.
            _themeManagerDialog = new ThemeManagerDialog
            {
                Owner = Application.Current.MainWindow
            };

            using (var themeManagerViewModel = new ThemeManagerViewModel(ThemeProvider, ThemeManagerThemePickerViewModel, ActiveThemeViewModel, AvailableFontContext, OnboardingStateProvider, HelpAppContext, new ViewService(_themeManagerDialog)))
            {
                _themeManagerDialog.DataContext = themeManagerViewModel;
                // ShowDialog blocks until the window closes. Only then is the field cleared and
                // the saved-themes-changed event raised, before the view model is disposed at the
                // end of the using block.
                _themeManagerDialog.ShowDialog();
                _themeManagerDialog = null;
                ThemeStateAppContext.RaiseSavedThemesChangedEvent();
            }
        }
	}

}

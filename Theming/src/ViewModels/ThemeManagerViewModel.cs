/*
 * Backs the theme manager dialog by following the theme selected in the manager's picker. It
 * exposes color and font editor collections for that theme, plus onboarding, help and annotation
 * background state. The collections are built lazily from _themeManagerSelectedTheme and rebuilt
 * after each picker selection change. OK saves every changed theme and closes the view with true.
 * Cancel reloads themes from the repository, restores the active theme by Id and closes with
 * false. Dispose detaches the handlers hooked in the constructor.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ObsaDex.ExtensibilityFramework.Camtasia.AppContexts;
using Theming.Helper;
using Theming.PickerControl;
using WPFCommonControls.ExtensionMethods;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace Theming.ViewModels
{
	public class ThemeManagerViewModel : ViewModelBase, IDisposable
	{
		/// <summary>
		/// Key handed to the help app context to choose the online help target.
		/// </summary>
		private const string _helpRedirectTarget = "HELP_THEME";

		private readonly IThemeProvider _themeProvider;
		private readonly IThemeManagerThemePickerViewModel _themeManagerThemePickerViewModel;
		private readonly IActiveTheme _activeThemeViewModel;
		private readonly IAvailableFontContext _availableFontAppContext;
		private readonly OnboardingSplashPage.IOnboardingStateProvider _onboardingStateProvider;
		private readonly IHelpAppContext _helpAppContext;
		private readonly IViewService _viewService;
		private Model.ITheme _themeManagerSelectedTheme;
		/// <summary>
		/// Lazy so the collections are built on first read; the field is replaced, not reset, when
		/// the selected theme changes.
		/// </summary>
		private Lazy<ObservableCollection<ThemeColorViewModel>> _themeColors;
		private Lazy<ObservableCollection<ThemeFontViewModel>> _themeFonts;
		private ICommand _hideOnboardingSplashPageCommand;
		private ICommand _launchOnlineHelpCommand;
		private ICommand _okCommand;
		private ICommand _cancelCommand;

		public IThemeManagerThemePickerViewModel ThemeManagerThemePickerViewModel => _themeManagerThemePickerViewModel;
		public ObservableCollection<ThemeColorViewModel> ThemeColors => _themeColors.Value;
		public ObservableCollection<ThemeFontViewModel> ThemeFonts => _themeFonts.Value;
		public AnnotationBackgroundColorViewModel AnnotationBackgroundColorViewModel { get; set; }

		public ThemeManagerViewModel(IThemeProvider themeProvider,
			IThemeManagerThemePickerViewModel themeManagerThemePickerViewModel,
			IActiveTheme activeThemeViewModel,
			IAvailableFontContext availableFontContext,
			OnboardingSplashPage.IOnboardingStateProvider onboardingStateProvider,
			IHelpAppContext helpAppContext,
			IViewService viewService)
		{
			if(themeProvider == null)
				throw new ArgumentNullException(nameof(themeProvider));
			if(themeManagerThemePickerViewModel == null)
				throw new ArgumentNullException(nameof(themeManagerThemePickerViewModel));
			if(activeThemeViewModel == null)
				throw new ArgumentNullException(nameof(activeThemeViewModel));
			if(availableFontContext == null)
				throw new ArgumentNullException(nameof(availableFontContext));
			if(onboardingStateProvider == null)
				throw new ArgumentNullException(nameof(onboardingStateProvider));
			if(helpAppContext == null)
				throw new ArgumentNullException(nameof(helpAppContext));
			if(viewService == null)
				throw new ArgumentNullException(nameof(viewService));

			_themeProvider = themeProvider;
			_activeThemeViewModel = activeThemeViewModel;
			_onboardingStateProvider = onboardingStateProvider;
			_themeManagerThemePickerViewModel = themeManagerThemePickerViewModel;
			_themeManagerThemePickerViewModel.SelectedThemeHasChanged += _themeManagerThemePickerViewModel_SelectedThemeHasChanged;
			// The picker must already have a selected item here; its theme seeds both collections.
			_themeManagerSelectedTheme = _themeManagerThemePickerViewModel.SelectedItem.Theme;
			_themeColors = new Lazy<ObservableCollection<ThemeColorViewModel>>(OnInitializeThemeColors);
			_themeFonts = new Lazy<ObservableCollection<ThemeFontViewModel>>(OnInitializeThemeFonts);
			// Assigned after the Lazy factories exist; this works because the font factory reads
			// the field only on first access.
			_availableFontAppContext = availableFontContext;
			_themeProvider.ThemeListUpdated += ThemeProvider_ThemeListUpdated;
			_helpAppContext = helpAppContext;
			_viewService = viewService;
			AnnotationBackgroundColorViewModel = new AnnotationBackgroundColorViewModel(_themeManagerThemePickerViewModel);
		}

		private void _themeManagerThemePickerViewModel_SelectedThemeHasChanged(object sender, SelectedThemeEventArgs e)
		{
			_themeManagerSelectedTheme = e.Theme;
			// A new Lazy is needed because a created Lazy never re-runs its factory; the
			// notification makes bindings read ThemeColors again, building it for e.Theme.
			_themeColors = new Lazy<ObservableCollection<ThemeColorViewModel>>(OnInitializeThemeColors);
			OnPropertyChanged(nameof(ThemeColors));
			_themeFonts = new Lazy<ObservableCollection<ThemeFontViewModel>>(OnInitializeThemeFonts);
			OnPropertyChanged(nameof(ThemeFonts));
		}

		private void ThemeProvider_ThemeListUpdated(object sender, EventArgs e)
		{
			// Only tells bindings to re-read ShowThemeOnboarding; the value itself comes from the
			// onboarding state provider.
			OnPropertyChanged(nameof(ShowThemeOnboarding));
		}

		private ObservableCollection<ThemeColorViewModel> OnInitializeThemeColors()
		{
			return ThemeColorViewModelCollectionGenerator.Instance.Generate(_themeManagerSelectedTheme).ToObservableCollection();
		}

		private ObservableCollection<ThemeFontViewModel> OnInitializeThemeFonts()
		{
			return ThemeFontViewModelCollectionGenerator.Instance.Generate(_availableFontAppContext, _themeManagerSelectedTheme);
		}

		private void ReloadThemes()
		{
			// Captured before reloading so the active theme is matched among the reloaded themes
			// by Id rather than by object; if none has that Id, ActiveTheme becomes null.
			var activeThemeId = _activeThemeViewModel.ActiveTheme?.Id;
			_themeProvider.LoadThemesFromRepository();
			
			_activeThemeViewModel.ActiveTheme = _themeProvider.GetAll().FirstOrDefault(t => t.Id == activeThemeId);
		}

		public bool ShowThemeOnboarding => !_onboardingStateProvider.OnboardingWasShown;

		private void HideOnboardingSplashPage()
		{
			// Once set, ShowThemeOnboarding, its negation, stays false, so the splash page stays
			// hidden.
			_onboardingStateProvider.OnboardingWasShown = true;
			OnPropertyChanged(nameof(ShowThemeOnboarding));
		}

		public ICommand HideOnboardingSplashPageCommand
		{
			get
			{
				return _hideOnboardingSplashPageCommand ??
					(_hideOnboardingSplashPageCommand = new RelayCommand(HideOnboardingSplashPage, () => true));
			}
		}

		private void LaunchOnlineHelp()
		{
			_helpAppContext.LaunchOnlineHelp(_helpRedirectTarget);
		}

		public ICommand LaunchOnlineHelpCommand
		{
			get
			{
				return _launchOnlineHelpCommand ??
				       (_launchOnlineHelpCommand = new RelayCommand(LaunchOnlineHelp, () => true));
			}
		}

		public ICommand OKCommand => _okCommand ?? (_okCommand = new RelayCommand(OnOKCommand));

		private void OnOKCommand()
		{
			// Saving comes first, so if it throws the view is not dismissed.
			_themeProvider.UpdateAllChangedThemes();
			_viewService.DismissView(true);
		}

		public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(OnCancelCommand));

		private void OnCancelCommand()
		{
			// Cancel reloads the themes from the repository instead of saving the dialog's edits,
			// then closes with a false result.
			ReloadThemes();
			_viewService.DismissView(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Uses whatever AnnotationBackgroundColorViewModel currently holds; removing the
				// handlers keeps the provider and picker from referencing this instance
				// afterwards.
				AnnotationBackgroundColorViewModel.Dispose();
				_themeManagerThemePickerViewModel.SelectedThemeHasChanged -= _themeManagerThemePickerViewModel_SelectedThemeHasChanged;
				_themeProvider.ThemeListUpdated -= ThemeProvider_ThemeListUpdated;
			}
		}
	}
}

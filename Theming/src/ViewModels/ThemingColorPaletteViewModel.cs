/*
 * Exposes the active theme's colors for a palette, together with the theme picker and the edit
 * command. ThemeColors holds no cached state. Each read runs the shared color generator and keeps
 * only the entries whose HasColor is true. A change to the active theme, or to the provider's
 * theme list, only raises PropertyChanged for ThemeColors, so bindings read it again.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using WPFCommonControls.ExtensionMethods;
using WPFCommonViewModel.ViewModel;
using Theming.Helper;
using Theming.PickerControl;

namespace Theming.ViewModels
{
    class ThemingColorPaletteViewModel : ViewModelBase
    {
        public ObservableCollection<ThemeColorViewModel> ThemeColors
        {
            get
            {
                // Each read builds a new collection of new view models.
                return InitializeThemeColors().ToObservableCollection();
            }
        }

        public IThemePickerViewModel ThemePickerViewModel { get; }
        public ICommand EditThemeCommand { get; }
        public ICommand SelectColorCommand { get; set; }

        public ThemingColorPaletteViewModel(
            ICommand editThemeCommand,
            IThemeProvider themeProvider,
            IThemePickerViewModel themePickerViewModel,
            IActiveTheme activeTheme
            )
        {
            // All four dependencies are required.
            if (editThemeCommand == null)
            {
                throw new System.ArgumentNullException(nameof(editThemeCommand));
            }

            if (themeProvider == null)
            {
                throw new System.ArgumentNullException(nameof(themeProvider));
            }

            if (themePickerViewModel == null)
            {
                throw new System.ArgumentNullException(nameof(themePickerViewModel));
            }

            if (activeTheme == null)
            {
                throw new System.ArgumentNullException(nameof(activeTheme));
            }

            EditThemeCommand = editThemeCommand;
            _themeProvider = themeProvider;
            ThemePickerViewModel = themePickerViewModel;
            _activeTheme = activeTheme;

            // The event arguments are ignored; any event of either kind triggers a re-read of
            // ThemeColors.
            _activeTheme.ActiveThemeHasChanged += (_, __) => OnPropertyChanged(nameof(ThemeColors));
            _themeProvider.ThemeListUpdated += (_, __) => OnPropertyChanged(nameof(ThemeColors));
        }

        private IEnumerable<ThemeColorViewModel> InitializeThemeColors()
        {
            var themeColorViewModelCollectionGenerator = ThemeColorViewModelCollectionGenerator.Instance;
            // A null active theme yields an empty list from Generate.
            var themeColorViewModels = themeColorViewModelCollectionGenerator.Generate(_activeTheme.ActiveTheme);
            // Only view models whose HasColor is true are kept.
            return themeColorViewModels.Where(tcvm => tcvm.HasColor);
        }

        private readonly IThemeProvider _themeProvider;
        private readonly IActiveTheme _activeTheme;
    }
}

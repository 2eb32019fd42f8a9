using System.Collections.ObjectModel;
using System;
using System.Linq;
using WPFCommonViewModel.ViewModel;
using WPFCommonViewModel.Command;
using System.Windows.Input;

namespace Theming.PickerControl
{
    /// <summary>
    /// A ThemePickerViewModel contains the ThemeProvider, and entries for all the Themes in the ThemeProvider, of type
    /// ThemeMenuItemViewModel. On SelectionChanged, the underlying ActiveTheme will change to the corresponding Theme object.
    /// </summary>
    public class ThemePickerViewModel : ViewModelBase, IThemePickerViewModel
    {
        /// <summary>
        /// ActiveTheme is an object that has the currently selected Theme within Camtasia.
        /// When Themes are clicked in the ThemePicker, the ActiveTheme is set to the Theme they represent.
        /// </summary>
        private readonly IActiveTheme _activeTheme;

        /// <summary>
        /// ThemeProvider is an object that has all the Themes loaded from the json files on disk.
        /// </summary>
        protected readonly IThemeProvider ThemeProvider;

        /// <summary>
        /// The menu item that runs the command for managing themes.
        /// </summary>
        private readonly ThemeMenuItemViewModel _manageThemesCommandMenuItem;
        /// <summary>
        /// One separator instance is reused on every rebuild.
        /// </summary>
        private readonly ThemeMenuItemViewModel _separator = new ThemeMenuItemViewModel { IsSeparator = true };

        /// <summary>
        /// Represents the selected ThemeMenuItemViewModel.
        /// </summary>
        private ThemeMenuItemViewModel _selectedItem;

        /// <summary>
        /// Represents the available ThemeMenuItemViewModels.
        /// </summary>
        private ObservableCollection<ThemeMenuItemViewModel> _availableThemeMenuItems = new ObservableCollection<ThemeMenuItemViewModel>();

        /// <summary>
        /// Initializes a new instance of the ThemePickerViewModel class.
        /// </summary>
        /// <param name="activeTheme">The currently selected theme.</param>
        /// <param name="themeProvider">The provider of themes.</param>
        /// <param name="editThemesCommand">The command that should be hooked up when the user edits the themes.</param>
        public ThemePickerViewModel(
            IActiveTheme activeTheme,
            IThemeProvider themeProvider,
            ICommand editThemesCommand)
        {
            if (activeTheme == null)
            {
                throw new ArgumentNullException(nameof(activeTheme));
            }

            if (themeProvider == null)
            {
                throw new ArgumentNullException(nameof(themeProvider));
            }

            if (editThemesCommand == null)
            {
                throw new ArgumentNullException(nameof(editThemesCommand));
            }

            _activeTheme = activeTheme;
            // The getter reads the active theme, so a change there must be re-announced as a
            // SelectedItem change, and passed to the setter so the checkmarks follow it.
            _activeTheme.ActiveThemeHasChanged += (_, __) =>
            {
                SelectedItem = SelectedItem;
                OnPropertyChanged(nameof(SelectedItem));
            };
            ThemeProvider = themeProvider;
            ThemeProvider.ThemeListUpdated += _themeProvider_ThemeListUpdated;

            _manageThemesCommandMenuItem = new ThemeMenuItemViewModel
            {
                StringVal = Properties.UserFacingStrings.IDS_Menu_ManageThemes,
                Command = editThemesCommand
            };

            PopulateThemeMenuItems();
            // First() throws if the active theme is not in the list; with no active theme the
            // first entry is chosen, which with no themes is the separator.
            SelectedItem = _activeTheme.ActiveTheme != null ? AvailableThemeMenuItems.First(at => at.Theme == _activeTheme.ActiveTheme) : AvailableThemeMenuItems.First();
            // Only reached when the getter finds no item matching the active theme.
            if (SelectedItem == null)
            {
                throw new ArgumentNullException(nameof(SelectedItem));
            }
        }

        /// <summary>
        /// _themeProvider_ThemeListUpdated is called when a theme in the ThemeProvider has been updated. It calls
        /// PopulateThemeMenuItems to refresh the available themes, and then updates the SelectedItem if needed.
        /// </summary>
        protected virtual void _themeProvider_ThemeListUpdated(object sender, EventArgs e)
        {
            PopulateThemeMenuItems();
        }

        /// <summary>
        /// Sets the Selected theme and updates the ActiveTheme.
        /// </summary>
        protected virtual void SetSelectedTheme(ThemeMenuItemViewModel themeMenuItemViewModel)
        {
            // The active theme is set first so the getter, which reads it, already reflects the
            // new choice.
            _activeTheme.ActiveTheme = themeMenuItemViewModel.Theme;
            SelectedItem = themeMenuItemViewModel;
        }
        #region View Properties

        /// <summary>
        /// Property representing the SelectedItem for view use.
        /// </summary>
        public virtual ThemeMenuItemViewModel SelectedItem
        {
            // Derived from the active theme rather than the backing field, so the field only
            // drives checkmarks.
            get => AvailableThemeMenuItems.FirstOrDefault(tmivm => tmivm.Theme == _activeTheme.ActiveTheme);
            set
            {
                if (SetProperty(ref _selectedItem, value))
                {
                    UpdateCheckedStateOnAvailableThemeMenuItems();
                }
            }
        }

        private void UpdateCheckedStateOnAvailableThemeMenuItems()
        {
            foreach (var availableMenuItem in AvailableThemeMenuItems)
            {
                if (availableMenuItem.IsCheckable)
                {
                    // Every checkable item is a theme item, so Theme is non-null here; a selection
                    // without a theme, as when the active theme is not listed, checks none.
                    availableMenuItem.IsChecked = availableMenuItem.Theme.Id == _selectedItem?.Theme?.Id;
                }
            }
        }

        /// <summary>
        /// Property representing the AvailableThemeMenuItems for view use.
        /// </summary>
        public ObservableCollection<ThemeMenuItemViewModel> AvailableThemeMenuItems
        {
            get { return _availableThemeMenuItems; }
            set { SetProperty(ref _availableThemeMenuItems, value); }
        }
        #endregion

        private void PopulateThemeMenuItems()
        {
            RefreshAvailableThemeMenuItems();
            AvailableThemeMenuItems.Add(_separator);
            AvailableThemeMenuItems.Add(_manageThemesCommandMenuItem);
            OnPropertyChanged(nameof(AvailableThemeMenuItems));
        }

        /// <summary>
        /// Clear the menu items in the combobox and refresh them from the themeProvider.
        /// </summary>
        protected void RefreshAvailableThemeMenuItems()
        {
            // Clearing and re-adding rebuilds every item, so old item instances are dropped on
            // each refresh.
            AvailableThemeMenuItems.Clear();
            foreach (var at in ThemeProvider.GetAll())
            {
                AvailableThemeMenuItems.Add(new ThemeMenuItemViewModel
                {
                    StringVal = at.Name,
                    Theme = at,
                    SelectionAction = SetSelectedTheme,
                    IsCheckable = true,
                    ShouldEscapeUnderscores = true
                });
            }

            // Moves the active theme when it was removed; with no themes left there is none.
            if (_activeTheme.ActiveTheme != null && !AvailableThemeMenuItems.Any(at => at.Theme == _activeTheme.ActiveTheme))
            {
                _activeTheme.ActiveTheme = AvailableThemeMenuItems.FirstOrDefault()?.Theme;
            }

            HandleThemeChanges();
        }

        /// <summary>
        /// Reselects the menu item whose theme matches the selected one, or the first item when none matches.
        /// </summary>
        protected virtual void HandleThemeChanges()
        {
            // Null-tolerant because this runs while the list holds only theme items and the
            // selection may be null or stale.
            var selectedTheme = AvailableThemeMenuItems.FirstOrDefault(at => at.Theme?.Id == SelectedItem?.Theme?.Id);
            // Falls back to the first entry when the previous theme is gone, e.g. after a delete.
            SelectedItem = selectedTheme == null ? AvailableThemeMenuItems.FirstOrDefault() : selectedTheme;
        }

        /// <summary>
        /// Gets or sets whether the themePicker view is broken down to elements such that the action button can be placed elsewhere or not
        /// </summary>
        public bool ShouldShowThemePicker
        {
            get => _shouldShowThemePicker;
            set => SetProperty(ref _shouldShowThemePicker, value);
        }
        private bool _shouldShowThemePicker = true;
    }
}

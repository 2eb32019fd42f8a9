/*
 * Extends the theme picker for the theme manager screen. The dropdown lists the provider's themes
 * followed by rename, delete and create entries split by separators. Choosing a theme here only
 * changes SelectedItem and never sets the active theme. Create, rename and delete each open a
 * dialog against the window from IThemeManagerWindowProvider, then change the IThemeProvider; the
 * provider's ThemeListUpdated event rebuilds the dropdown and repairs the selection. SelectedItem
 * is stored in its own field instead of being derived from the active theme, and its setter moves
 * the checkmarks and raises SelectedThemeHasChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using ObsaDex.ExtensibilityFramework.Camtasia.AppContexts;
using Theming.Model;
using WPFCommonControls.ValidationRules;
using WPFCommonViewModel.Command;

namespace Theming.PickerControl
{
    /// <summary>
    /// Represents a theme picker view model that is displayed in edit theme screen.
    /// </summary>
    public class ThemeManagerThemePickerViewModel : ThemePickerViewModel, IThemeManagerThemePickerViewModel
    {
        /// <summary>
        /// Command entries are built once in InitializeStaticMenuItems and re-appended on every
        /// rebuild, so they keep their commands across refreshes.
        /// </summary>
        private ThemeMenuItemViewModel _createThemeMenuItemViewModel;
        private ThemeMenuItemViewModel _deleteThemeMenuItemViewModel;
        private ThemeMenuItemViewModel _renameThemeMenuItemViewModel;
        /// <summary>
        /// One separator instance is added twice per rebuild, once before rename and once before
        /// create.
        /// </summary>
        private ThemeMenuItemViewModel _separator;
        /// <summary>
        /// Character limit passed to both the create dialog and the rename dialog.
        /// </summary>
        private const int _maxThemeNameLength = 24;
        private readonly IDialogAppContext _dialogAppContext;
        private readonly IThemeManagerWindowProvider _themeManagerWindowProvider;
        private readonly IAnalyticsAppContext _analyticsAppContext;
        private readonly IThemeFactory _themeFactory;
        /// <summary>
        /// Analytics event name, signalled only after a theme is actually created.
        /// </summary>
        private const string _themeCreatedEvent = "ThemeCreated";
        /// <summary>
        /// Each command is cached by its property getter and stays null until first read.
        /// </summary>
        private ICommand _createNewThemeCommand;
        private ICommand _renameThemeCommand;
        private ICommand _deleteThemeCommand;

        /// <summary>
        /// Signals when the selected theme has changed.
        /// </summary>
        public event EventHandler<SelectedThemeEventArgs> SelectedThemeHasChanged;

        /// <summary>
        /// Initializes a new instance of the ThemeManagerThemePickerViewModel class.
        /// </summary>
        /// <param name="activeTheme">The currently selected theme.</param>
        /// <param name="themeProvider">The provider of themes.</param>
        /// <param name="editThemesCommand">The command that should be hooked up when the user edits the themes.</param>
        /// <param name="dialogAppContext">The dialog app context.</param>
        /// <param name="themeManagerWindowProvider">The theme manager window provider.</param>
        /// <param name="analyticsAppContext">The analytics app context.</param>
        /// <param name="themeFactory">The theme factory.</param>
        public ThemeManagerThemePickerViewModel(IActiveTheme activeTheme, IThemeProvider themeProvider, ICommand editThemesCommand, IDialogAppContext dialogAppContext, IThemeManagerWindowProvider themeManagerWindowProvider, IAnalyticsAppContext analyticsAppContext, IThemeFactory themeFactory)
            :base(activeTheme, themeProvider, editThemesCommand)
        {
            // These checks run after the base constructor has already built its list, set a
            // selection and subscribed to ThemeListUpdated.
            if (dialogAppContext == null)
            {
                throw new ArgumentNullException(nameof(dialogAppContext));
            }

            if (themeManagerWindowProvider == null)
            {
                throw new ArgumentNullException(nameof(themeManagerWindowProvider));
            }

            if (analyticsAppContext == null)
            {
                throw new ArgumentNullException(nameof(analyticsAppContext));
            }

            if (themeFactory == null)
            {
                throw new ArgumentNullException(nameof(themeFactory));
            }

            _dialogAppContext = dialogAppContext;
            _themeManagerWindowProvider = themeManagerWindowProvider;
            _analyticsAppContext = analyticsAppContext;
            _themeFactory = themeFactory;

            // Must precede PopulateThemeDropdown, which appends these entries; otherwise the list
            // would hold null items.
            InitializeStaticMenuItems();

            // Replaces the base constructor's list of themes plus manage-themes with this screen's
            // themes and command entries.
            PopulateThemeDropdown();

            // Picks the first theme; with no themes, the first entry is the leading separator.
            SelectedItem = AvailableThemeMenuItems.FirstOrDefault();
        }

        private void InitializeStaticMenuItems()
        {
            // Reading the command properties here creates and caches the RelayCommands, so each
            // menu entry and its public property share one command instance.
            _createThemeMenuItemViewModel = new ThemeMenuItemViewModel
            {
                StringVal = Properties.UserFacingStrings.IDS_Menu_Create_New_Theme,
                Command = CreateNewThemeCommand
            };
            _renameThemeMenuItemViewModel = new ThemeMenuItemViewModel
            {
                StringVal = Properties.UserFacingStrings.IDS_Menu_Rename_Theme,
                Command = RenameThemeCommand
            };
            _deleteThemeMenuItemViewModel = new ThemeMenuItemViewModel
            {
                StringVal = Properties.UserFacingStrings.IDS_Menu_Delete_Theme,
                Command = DeleteThemeCommand
            };
            _separator = new ThemeMenuItemViewModel
            {
                IsSeparator = true
            };
        }

        /// <summary>
        /// Replaces the base handler, so the manage-themes entry is never restored after a provider
        /// update.
        /// </summary>
        protected override void _themeProvider_ThemeListUpdated(object sender, EventArgs e)
        {
            PopulateThemeDropdown();
            // Matches by Id because the rebuilt entries are new objects; the null-conditional
            // skips entries whose Theme is null.
            var currentlySelectedTheme = AvailableThemeMenuItems.FirstOrDefault(at => at.Theme?.Id == SelectedItem.Theme.Id);

            // We must have deleted out the selected theme, so let's set something else as the selected theme.
            if (currentlySelectedTheme == null)
            {
                // This cannot throw, because PopulateThemeDropdown always appends five command
                // entries.
                SelectedItem = AvailableThemeMenuItems.First();
            }
        }

        /// <summary>
        /// Unlike the base, it leaves the active theme alone, so browsing themes in the manager
        /// does not change the theme in use.
        /// </summary>
        protected override void SetSelectedTheme(ThemeMenuItemViewModel themeMenuItemViewModel)
        {
            SelectedItem = themeMenuItemViewModel;
        }

        #region Create New

        /// <summary>
        /// The CreateNewThemeCommand.
        /// </summary>
        public ICommand CreateNewThemeCommand
        {
            get
            {
                // The can-execute delegate always returns true, so creation is always offered.
                return _createNewThemeCommand ?? (_createNewThemeCommand = new RelayCommand(CreateNewTheme, () => true));
            }
        }

        private IEnumerable<ValidationRule> GetCreateThemeNameValidationRules()
        {
            // The LINQ query is deferred, so it runs when the validation rule enumerates it, not
            // at this point.
            var existingThemeNames = ThemeProvider.GetAll().Select(theme => theme.Name);
            var collisionNameRule = new CollisionValidationRule
            {
                CollisionNames = existingThemeNames,
                ErrorMessage = Properties.UserFacingStrings.IDS_Validation_Colliding_Name_Error_Message
            };

            return new List<ValidationRule>() { collisionNameRule };
        }

        private void CreateNewTheme()
        {
            var validationRules = GetCreateThemeNameValidationRules();
            // Opens the dialog empty and capped at 24 characters; the collision rule rejects any
            // name already used by a theme.
            var name = _dialogAppContext.ShowDialogWithTextBox(
                _themeManagerWindowProvider.GetWindow(),
                Properties.UserFacingStrings.IDS_New_Theme,
                Properties.UserFacingStrings.IDS_Theme_Name_Colon,
                validationRules,
                _maxThemeNameLength,
                string.Empty);

            // Add the new theme to the collection
            if (!string.IsNullOrEmpty(name))
            {
                // The new theme gets random values and the entered name.
                var theme = _themeFactory.CreateRandomTheme(name);
                ThemeProvider.AddTheme(theme);

                // Looks up the entry by reference to the new theme. It is found only if the list
                // was rebuilt with that theme after AddTheme; otherwise the result is null.
                SelectedItem = AvailableThemeMenuItems.FirstOrDefault(mt => mt.Theme == theme);
                _analyticsAppContext.SignalEvent(_themeCreatedEvent);
            }
        }
        #endregion

        #region Rename
        private IEnumerable<ValidationRule> GetRenameThemeNameValidationRules()
        {
            // Leaves out the selected theme (compared by reference), so keeping its current name
            // is not flagged as a collision.
            var existingThemeNames = ThemeProvider.GetAll().Where(theme => theme != SelectedItem.Theme).Select(theme => theme.Name);
            var collisionNameRule = new CollisionValidationRule
            {
                CollisionNames = existingThemeNames,
                ErrorMessage = Properties.UserFacingStrings.IDS_Validation_Colliding_Name_Error_Message
            };

            return new List<ValidationRule>() { collisionNameRule };
        }

        /// <summary>
        /// The RenameThemeCommand.
        /// </summary>
        public ICommand RenameThemeCommand
        {
            get
            {
                return _renameThemeCommand ?? (_renameThemeCommand = new RelayCommand(RenameTheme, () => true));
            }
        }

        private void RenameTheme()
        {
            var validationRules = GetRenameThemeNameValidationRules();

            // The text box starts with the theme's current name.
            var name = _dialogAppContext.ShowDialogWithTextBox(
                _themeManagerWindowProvider.GetWindow(),
                Properties.UserFacingStrings.IDS_Rename_Theme,
                Properties.UserFacingStrings.IDS_Theme_Name_Colon,
                validationRules,
                _maxThemeNameLength,
                SelectedItem.Theme.Name);

            // Rename the currently selected item
            if (!string.IsNullOrEmpty(name) && SelectedItem.Theme.Name != name)
            {
                // The name is set on the shared theme object itself. The skip for an unchanged
                // name avoids a needless repository write.
                SelectedItem.Theme.Name = name;
                ThemeProvider.UpdateAllChangedThemes();
            }
        }
        #endregion

        #region Delete

        /// <summary>
        /// The DeleteThemeCommand.
        /// </summary>
        public ICommand DeleteThemeCommand
        {
            get
            {
                // Deletion is offered only while CanDeleteTheme holds, so the last theme cannot be
                // removed.
                return _deleteThemeCommand ?? (_deleteThemeCommand = new RelayCommand(DeleteTheme, CanDeleteTheme));
            }
        }

        private bool CanDeleteTheme()
        {
            // Two themes give a count of 2, which returns true; one theme returns false.
            return ThemeProvider.GetAll().ToList().Count > 1;
        }

        private void DeleteTheme()
        {
            // Inserts the selected theme's name into the confirmation text.
            var deleteThemeMessage = string.Format(Properties.UserFacingStrings.IDS_Delete_Theme_Confirmation_Message, SelectedItem.Theme.Name);
            var shouldDeleteTheme = _dialogAppContext.ShowConfirmationDialog(
                _themeManagerWindowProvider.GetWindow(),
                Properties.UserFacingStrings.IDS_Delete_Theme,
                Properties.UserFacingStrings.IDS_Delete,
                Properties.UserFacingStrings.IDS_Cancel,
                deleteThemeMessage);
            if (shouldDeleteTheme)
            {
                // Removes only on confirmation; a new selection comes from the ThemeListUpdated
                // handler if the provider raises that event.
                ThemeProvider.RemoveTheme(SelectedItem.Theme);
            }
        }
        #endregion

        /// <summary>
        /// Final order is themes, separator, rename, delete, separator, create.
        /// </summary>
        private void PopulateThemeDropdown()
        {
            RefreshAvailableThemeMenuItems();
            AvailableThemeMenuItems.Add(_separator);
            AvailableThemeMenuItems.Add(_renameThemeMenuItemViewModel);
            AvailableThemeMenuItems.Add(_deleteThemeMenuItemViewModel);
            AvailableThemeMenuItems.Add(_separator);
            AvailableThemeMenuItems.Add(_createThemeMenuItemViewModel);
        }

        /// <summary>
        /// Kept separately from the base's private field, because this getter returns the stored
        /// item rather than the one matching the active theme.
        /// </summary>
        private ThemeMenuItemViewModel _selectedItem;

        /// <summary>
        /// Gets or sets the selected theme menu item and signals when it changes.
        /// </summary>
        public override ThemeMenuItemViewModel SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                // Checkmarks and notifications run only when SetProperty reports a change, so
                // reassigning the same item does nothing.
                if (SetProperty(ref _selectedItem, value))
                {
                    foreach (var availableMenuItem in AvailableThemeMenuItems)
                    {
                        if (availableMenuItem.IsCheckable)
                        {
                            // Compares entries by reference, while the base compares themes by Id.
                            availableMenuItem.IsChecked = availableMenuItem == _selectedItem;
                        }
                    }
                    // Listeners receive the newly selected theme in the event arguments.
                    SelectedThemeHasChanged?.Invoke(this, new SelectedThemeEventArgs { Theme = SelectedItem.Theme });
                    OnPropertyChanged(nameof(AvailableThemeMenuItems));
                }
            }
        }
    }
}

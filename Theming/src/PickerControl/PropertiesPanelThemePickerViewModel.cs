/*
 * Drives the properties-panel theme picker, keeping its selected item in step with the theme
 * applied to the selected media. A picked theme goes through SetSelectedTheme, which serializes it
 * and applies it through IApplyThemeAppContext. The two theme-state events re-check whether the
 * selection is still applied and fall back to the select-theme placeholder when it is not.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Theming.ViewModels;
using ObsaDex.ExtensibilityFramework.Camtasia;
using ObsaDex.ExtensibilityFramework.Camtasia.AppContexts;
using Theming.Properties;
using ICommand = System.Windows.Input.ICommand;

namespace Theming.PickerControl
{
	public class PropertiesPanelThemePickerViewModel : ThemePickerViewModel
	{
		private readonly IApplyThemeAppContext _applyThemeAppContext;
		private readonly IThemeStateAppContext _themeStateAppContext;
		private readonly Model.JsonConversion.IThemeSerializer _themeSerializer;
		private readonly IThemePickerVisibilityResolver _themePickerVisibilityResolver;
		/// <summary>
		/// Placeholder item showing the select-theme string, chosen whenever no listed theme is
		/// confirmed as applied.
		/// </summary>
		private readonly ThemeMenuItemViewModel _applyThemesMenuItem = new ThemeMenuItemViewModel{StringVal = UserFacingStrings.IDS_Menu_Select_Theme};
		private ThemeMenuItemViewModel _selectedItem;

		public PropertiesPanelThemePickerViewModel(IActiveTheme activeTheme, IThemeProvider themeProvider, ICommand editThemesCommand,
			IApplyThemeAppContext applyThemeAppContext, IThemeStateAppContext themeStateAppContext,
			Model.JsonConversion.IThemeSerializer themeSerializer, IThemePickerVisibilityResolver themePickerVisibilityResolver)
			: base(activeTheme, themeProvider, editThemesCommand)
		{
			if (applyThemeAppContext == null) throw new ArgumentNullException(nameof(applyThemeAppContext));
			if (themeSerializer == null) throw new ArgumentNullException(nameof(themeSerializer));
			if (themeStateAppContext == null) throw new ArgumentNullException(nameof(themeStateAppContext));
			if (themePickerVisibilityResolver == null)
				throw new ArgumentNullException(nameof(themePickerVisibilityResolver));

			_applyThemeAppContext = applyThemeAppContext;
			_themeStateAppContext = themeStateAppContext;
			_themeStateAppContext.ThemeMediaPropertiesChanged += _themeStateAppContext_ThemeMediaPropertiesChanged;
			_themeStateAppContext.ThemesUpdated += _themeStateAppContext_SavedThemesChanged;
			_themeSerializer = themeSerializer;
			_themePickerVisibilityResolver = themePickerVisibilityResolver;
			// Starts on the first available item; visibility is read once here and again after
			// each media-properties change.
			SelectedItem = AvailableThemeMenuItems.FirstOrDefault();
			ShouldShowThemePicker = _themePickerVisibilityResolver.ShouldShowThemePicker;
		}

		private void _themeStateAppContext_SavedThemesChanged(object sender, EventArgs e)
		{
			// An item without a theme is left selected; otherwise it survives only if its
			// serialized theme is still applied to the selected media.
			if (SelectedItem.Theme == null)
				return;

			var themeIsAppliedToSelectedMedia =
				_themeStateAppContext.IsThemeAppliedToSelectedMedia(
					_themeSerializer.SerializeTheme(SelectedItem.Theme));
			if (!themeIsAppliedToSelectedMedia)
				SelectedItem = _applyThemesMenuItem;
		}

		private void _themeStateAppContext_ThemeMediaPropertiesChanged(object sender, ThemeChangedEventArgs e)
		{
			if (string.IsNullOrEmpty(e.Id))
				SelectedItem = _applyThemesMenuItem;
			else
			{
				Guid themeId;
				// The parse result is ignored; on failure themeId keeps the default Guid and the
				// lookup still runs with it.
				Guid.TryParse(e.Id, out themeId);

				var item =
					AvailableThemeMenuItems.FirstOrDefault(at => at.Theme?.Id == themeId);
				if (item != null)
				{
					var themeIsAppliedToSelectedMedia =
						_themeStateAppContext.IsThemeAppliedToSelectedMedia(
							_themeSerializer.SerializeTheme(item.Theme));
					// A matching item is selected only if the app context confirms its serialized
					// theme is applied to the selected media.
					SelectedItem = themeIsAppliedToSelectedMedia
						? item
						: _applyThemesMenuItem;
				}
				else
					SelectedItem = _applyThemesMenuItem;
			}

			ShouldShowThemePicker = _themePickerVisibilityResolver.ShouldShowThemePicker;
		}

		protected override void SetSelectedTheme(ThemeMenuItemViewModel themeMenuItemViewModel)
		{
			SelectedItem = themeMenuItemViewModel;
			var serializedTheme = _themeSerializer.SerializeTheme(themeMenuItemViewModel.Theme);
			_applyThemeAppContext.ApplyTheme(serializedTheme);
		}

		public override ThemeMenuItemViewModel SelectedItem
		{
			get { return _selectedItem; }
			set
			{
				// Only on a real change: each checkable item is checked exactly when it is the new
				// selection, and the list notification refreshes those flags in bindings.
				if (SetProperty(ref _selectedItem, value))
				{
					foreach (var themeMenuItemViewModel in AvailableThemeMenuItems)
					{
						if (themeMenuItemViewModel.IsCheckable)
							themeMenuItemViewModel.IsChecked = themeMenuItemViewModel == _selectedItem;
					}
					OnPropertyChanged("AvailableThemeMenuItems");
				}
			}
		}

		protected override void HandleThemeChanges()
		{
			// Re-finds the selection by theme Id so it points at the current item object; a
			// selection with no theme matches the first item without one, and no match selects the
			// placeholder.
			var themeMenuItem = AvailableThemeMenuItems.FirstOrDefault(at =>at.Theme?.Id == SelectedItem?.Theme?.Id);

			if (themeMenuItem == null)
				SelectedItem = _applyThemesMenuItem;
			else
				SelectedItem = themeMenuItem;
		}
	}
}

/*
 * Supplies the host's theming color palette: it checks and keeps the edit-theme command, theme
 * provider, picker view model and active theme, and passes them to every palette it creates.
 */
using System;
using System.Windows;
using System.Windows.Input;
using ObsaDex.ExtensibilityFramework.Camtasia;
using Theming.PickerControl;
using Theming.ViewModels;

namespace Theming
{
    public class ThemingColorPaletteModule : IColorPaletteModule
    {
        private readonly ICommand _editThemeCommand;
        private readonly IThemeProvider _themeProvider;
        private readonly IThemePickerViewModel _themePickerViewModel;
        private readonly IActiveTheme _activeTheme;

        public ThemingColorPaletteModule(ICommand editThemeCommand, IThemeProvider themeProvider, IThemePickerViewModel themePickerViewModel, IActiveTheme activeTheme)
        {
            if (editThemeCommand == null) 
                throw new ArgumentNullException(nameof(editThemeCommand));

            if (themeProvider == null)
                throw new ArgumentNullException(nameof(themeProvider));

            if (themePickerViewModel == null)
                throw new ArgumentNullException(nameof(themePickerViewModel));

            if (activeTheme == null)
                throw new ArgumentNullException(nameof(activeTheme));

            _editThemeCommand = editThemeCommand;
            _themeProvider = themeProvider;
            _themePickerViewModel = themePickerViewModel;
            _activeTheme = activeTheme;
        }


        public FrameworkElement GetPalette()
        {
            // Each call builds a new view model and a new control, so palettes share the injected
            // services but not view model state such as the select-color command.
            return new ThemingColorPalette(new ThemingColorPaletteViewModel(_editThemeCommand, _themeProvider, _themePickerViewModel, _activeTheme));
        }
    }
}

/*
 * Base for the properties-panel theme picker modules: it holds one theme picker view model and, on
 * each GetFrameworkElement call, builds a new picker control bound to it, so every control shares
 * that view model.
 */
using System;
using System.Windows;
using ObsaDex.ExtensibilityFramework;
using Theming.PickerControl;

namespace Theming
{
    public class PropertiesPanelThemePickerModule
    {
        private readonly IThemePickerViewModel _themePickerViewModel;

        public PropertiesPanelThemePickerModule(IThemePickerViewModel themePickerViewModel)
        {
            if (themePickerViewModel == null) { throw new ArgumentNullException(nameof(themePickerViewModel)); }
            _themePickerViewModel = themePickerViewModel;
        }

        public FrameworkElement GetFrameworkElement()
        {
            var themePickerControl = new PropertiesPanelThemePickerControl();
            themePickerControl.DataContext = _themePickerViewModel;
            return themePickerControl;
        }
    }
}

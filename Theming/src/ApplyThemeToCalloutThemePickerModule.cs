/*
 * Marks the shared properties-panel theme picker as the apply-theme-to-callout module; it adds no
 * behaviour and passes its view model straight to the base class.
 */
using System.Windows;
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Camtasia.PropertiesPanelSectionExtenders;
using Theming.PickerControl;

namespace Theming
{
    public class ApplyThemeToCalloutThemePickerModule : PropertiesPanelThemePickerModule, IPropertiesPanelApplyThemeToCalloutModule
    {
        public ApplyThemeToCalloutThemePickerModule(IThemePickerViewModel themePickerViewModel) : base(themePickerViewModel)
        {
        }
    }
}

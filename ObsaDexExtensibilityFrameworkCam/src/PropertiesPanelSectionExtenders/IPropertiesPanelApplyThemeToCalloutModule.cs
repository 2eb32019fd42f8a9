namespace ObsaDex.ExtensibilityFramework.Camtasia.PropertiesPanelSectionExtenders
{
    /// <summary>
    /// Properties-panel module that applies a theme to the selected callout.
    /// </summary>
    public interface IPropertiesPanelApplyThemeToCalloutModule : IPanelChildModule
    {
    }
}

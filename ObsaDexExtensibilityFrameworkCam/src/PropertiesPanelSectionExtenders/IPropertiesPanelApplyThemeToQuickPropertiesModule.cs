namespace ObsaDex.ExtensibilityFramework.Camtasia.PropertiesPanelSectionExtenders
{
    /// <summary>
    /// Properties-panel module that applies a theme to the quick properties of the selected media.
    /// </summary>
    public interface IPropertiesPanelApplyThemeToQuickPropertiesModule : IPanelChildModule
    {
    }
}

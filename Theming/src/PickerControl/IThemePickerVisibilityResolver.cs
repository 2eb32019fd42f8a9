namespace Theming.PickerControl
{
    /// <summary>
    /// Lets hosts decide whether the picker is shown.
    /// </summary>
    public interface IThemePickerVisibilityResolver
    {
        /// <summary>
        /// Gets whether the themePicker should be visible
        /// </summary>
        bool ShouldShowThemePicker { get; }
    }
}

namespace Theming.PickerControl
{
    /// <summary>
    /// Lets hosts observe and drive the theme manager's selection.
    /// </summary>
    public interface IThemeManagerThemePickerViewModel
    {
        /// <summary>
        /// Signals when the selected theme has changed.
        /// </summary>
        event System.EventHandler<SelectedThemeEventArgs> SelectedThemeHasChanged;

        /// <summary>
        /// Setting this raises SelectedThemeHasChanged only when the value changes.
        /// </summary>
        ThemeMenuItemViewModel SelectedItem { get; set; }
    }
}

namespace Theming.PickerControl
{
    /// <summary>
    /// A theme picker's view model, handed to the views that show a picker.
    /// </summary>
    public interface IThemePickerViewModel
    {
    }
}

using Theming.Model;
using WPFCommonControls.ViewModels;

namespace Theming.PickerControl
{
    /// <summary>
    ///     Represents a combobox item that carries an interaction command.
    /// </summary>
    public class InteractableComboBoxItem : HeaderSeparatorItemBase
    {
        /// <summary>
        ///     Gets or sets an interaction command attached to this theme combobox item.
        /// </summary>
        public System.Windows.Input.ICommand InteractionCommand { get; set; }
    }

    /// <summary>
    ///     Represents a themepicker combobox item that has an underlying Theme.
    /// </summary>
    public class ThemePickerComboBoxItem : HeaderSeparatorItemBase
    {
        /// <summary>
        ///     Gets or sets the theme for a ThemePickerComboBoxItem.
        /// </summary>
        public ITheme Theme { get; set; }

        /// <summary>
        ///     Update Theme will update the strings of the property and trigger a propertychanged event.
        /// </summary>
        public void UpdateTheme()
        {
            // Theme must be set before calling, or this throws.
            StringVal = Theme.Name;
            OnPropertyChanged(nameof(StringVal));
        }
    }
}

using System;
using Theming.Model;
using WPFCommonViewModel.ViewModel;

namespace Theming.PickerControl
{
    /// <summary>
    ///     Represents the currently Active ITheme.
    /// </summary>
    public interface IActiveTheme
    {
        /// <summary>
        ///     Gets or sets the underlying Active Theme.
        /// </summary>
        ITheme ActiveTheme { get; set; }

        /// <summary>
        ///     Triggers when the ActiveTheme has changed.
        /// </summary>
        event EventHandler ActiveThemeHasChanged;
    }

    /// <summary>
    ///     Represents the currently Active theme.
    /// </summary>
    public class ActiveThemeViewModel : ViewModelBase, IActiveTheme
    {
        // the currently active theme
        private ITheme _activeTheme;

        /// <summary>
        ///     Gets or sets the underlying Theme.
        /// </summary>
        public ITheme ActiveTheme
        {
            get
            {
                return _activeTheme;
            }

            set
            {
                // The event fires on every set, even when the value is unchanged.
                SetProperty(ref _activeTheme, value);
                this.ActiveThemeHasChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        ///     Triggers when the ActiveTheme has changed.
        /// </summary>
        public event EventHandler ActiveThemeHasChanged;
    }
}

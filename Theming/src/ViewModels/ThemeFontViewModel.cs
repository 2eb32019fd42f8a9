/*
 * Presents one theme font slot, such as Font1, for editing. It shows the font family picked from
 * the app's available fonts, reports whether the stored font is missing, and offers commands to
 * add or remove the slot's ThemeTextAttributeList resource. ThemeResource is null when the theme
 * has no resource for the slot. In that case FontFamily shows the Montserrat default and both
 * font-state flags are false. Changes go through the theme's AddResource, UpdateResource and
 * RemoveResource and are followed by NotifyFontChanged, so the computed properties refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using ObsaDex.ExtensibilityFramework.Camtasia.AppContexts;
using Theming.Model;
using Theming.Properties;
using WPFCommonControls.ViewModels;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace Theming.ViewModels
{
    public class ThemeFontViewModel : ViewModelBase
    {
        public IEnumerable<HeaderSeparatorItemBase> AvailableFontFamilies { get; }

        /// <summary>
        /// All three arguments are required; an empty fontResourceName throws ArgumentException.
        /// </summary>
        public ThemeFontViewModel(IAvailableFontContext availableFontAppContext, ITheme theme, string fontResourceName)
        {
            if (availableFontAppContext == null)
            {
                throw new ArgumentNullException(nameof(availableFontAppContext));
            }

            if (theme == null)
            {
                throw new ArgumentNullException(nameof(theme));
            }

            if (string.IsNullOrEmpty(fontResourceName))
            {
                throw new ArgumentException();
            }

            _availableFontAppContext = availableFontAppContext;
            _theme = theme;
            _fontResourceName = fontResourceName;
            // The font list is fetched once. The default is the entry whose StringVal is
            // "Montserrat", or null when no entry matches.
            AvailableFontFamilies = _availableFontAppContext.GetAvailableFontFamilies();
            _defaultFont = AvailableFontFamilies.FirstOrDefault(afm => afm.StringVal == _defaultFontName);
        }

        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                SetProperty(ref _label, value, nameof(Label));
            }
        }

        public IThemeResource<ThemeTextAttributeList> ThemeResource
        {
            get
            {
                return _themeResource;
            }
            set
            {
                // Notifies only when the resource reference changes.
                if (SetProperty(ref _themeResource, value, nameof(ThemeResource)))
                {
                    NotifyFontChanged();
                }
            }
        }

        public HeaderSeparatorItemBase FontFamily
        {
            get
            {
                // Falls back to the default both when there is no resource and when the stored
                // name matches no available entry. So a missing font shows the default in the
                // picker while IsFontMissing is true.
                if (!HasFontResource)
                {
                    return _defaultFont;
                }

                var currentFont = GetFontFromAvailableFamilies();
                return currentFont ?? _defaultFont;
            }

            set
            {
                // Converts the picked entry to its English name through the context and writes
                // only when that name differs from the stored one. Both value and ThemeResource
                // are dereferenced here, so neither may be null. The written list sets only
                // FontName.
                var fontEnglishName = _availableFontAppContext.GetFontEnglishName(value.StringVal);
                if (ThemeResource.Value.FontName != fontEnglishName)
                {
                    ThemeResource = _theme.UpdateResource(new ThemeTextAttributeList { FontName = fontEnglishName }, ThemeResource.Name);
                    // Called explicitly because the ThemeResource setter stays silent when
                    // UpdateResource returns the same reference.
                    NotifyFontChanged();
                }
            }
        }

        public bool IsFontMissing
        {
            get
            {
                // Mutually exclusive with HasValidFontFamily when a resource exists; both are
                // false without one.
                return HasFontResource && !IsFontAvailable;
            }
        }

        public bool HasValidFontFamily
        {
            get
            {
                return HasFontResource && IsFontAvailable;
            }
        }

        public string MissingFontErrorMessage
        {
            get
            {
                if (!HasFontResource)
                {
                    return string.Empty;
                }
                // Fills the format with the stored font name and the product name.
                return string.Format(UserFacingStrings.IDS_Theme_Missing_Font, ThemeResource.Value.FontName, CurrentVersion.VersionConstants.ProductName);
            }
        }

        private bool HasFontResource
        {
            get
            {
                return ThemeResource != null;
            }
        }

        private bool IsFontAvailable
        {
            get
            {
                // Available means some entry's StringVal equals the stored FontName.
                return GetFontFromAvailableFamilies() != null;
            }
        }

        public ICommand AddFontStyleCommand
        {
            get
            {
                if (_addFontStyleCommand == null)
                {
                    // Always executable.
                    _addFontStyleCommand = new RelayCommand(AddFontStyle, () => true);
                }
                return _addFontStyleCommand;
            }
        }

        private void AddFontStyle()
        {
            // Adding a style always sets the font to Montserrat. An existing resource is updated
            // under its own name; otherwise a new one is added under the slot's name.
            var newThemeTextAttributeList = new ThemeTextAttributeList { FontName = _defaultFontName };

            if (ThemeResource != null)
            {
                ThemeResource = _theme.UpdateResource(newThemeTextAttributeList, ThemeResource.Name);
                // UpdateResource returns the same resource, so the setter does not notify.
                NotifyFontChanged();
            }
            else
            {
                // A new resource is a new reference, so the ThemeResource setter raises the
                // notifications itself.
                ThemeResource = _theme.AddResource(newThemeTextAttributeList, _fontResourceName);
            }
        }

        public ICommand RemoveFontStyleCommand
        {
            get
            {
                if (_removeFontStyleCommand == null)
                {
                    _removeFontStyleCommand = new RelayCommand(RemoveFontStyle, () => true);
                }
                return _removeFontStyleCommand;
            }
        }

        private void RemoveFontStyle()
        {
            _theme.RemoveResource(ThemeResource);
            // Setting null raises the notifications, so both flags drop to false and FontFamily
            // shows the default.
            ThemeResource = null;
        }

        private HeaderSeparatorItemBase GetFontFromAvailableFamilies()
        {
            // Null-conditional access turns a missing resource or value into a null name instead
            // of throwing.
            return AvailableFontFamilies.FirstOrDefault(afm => afm.StringVal == ThemeResource?.Value?.FontName);
        }

        private void NotifyFontChanged()
        {
            OnPropertyChanged(nameof(FontFamily));
            OnPropertyChanged(nameof(IsFontMissing));
            OnPropertyChanged(nameof(HasValidFontFamily));
            OnPropertyChanged(nameof(MissingFontErrorMessage));
        }

        private readonly IAvailableFontContext _availableFontAppContext;
        private const string _defaultFontName = "Montserrat";
        private string _label = string.Empty;
        private readonly ITheme _theme;
        private string _fontResourceName;
        private HeaderSeparatorItemBase _defaultFont;
        private IThemeResource<ThemeTextAttributeList> _themeResource;
        private ICommand _addFontStyleCommand;
        private ICommand _removeFontStyleCommand;
    }
}

/*
 * Builds the two font view models (Font1 and Font2) for a theme and attaches the theme's
 * ThemeTextAttributeList resources whose names appear in the font label map. One shared Instance
 * is exposed, and Reset swaps in a fresh one. Generate returns an empty collection for a null
 * theme. A resource is not matched to a view model by its name. It is matched by its user label:
 * the map's label for the resource name must equal IDS_Font_Label_Font_1 or IDS_Font_Label_Font_2.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using ObsaDex.ExtensibilityFramework.Camtasia.AppContexts;
using Theming.Model;
using Theming.Properties;
using Theming.ViewModels;

namespace Theming.Helper
{
    public class ThemeFontViewModelCollectionGenerator
    {
        public static ThemeFontViewModelCollectionGenerator Instance { get; private set; } = new ThemeFontViewModelCollectionGenerator();

        private ThemeFontViewModelCollectionGenerator()
        {

        }

        public static void Reset()
        {
            Instance = new ThemeFontViewModelCollectionGenerator();
        }

        public ObservableCollection<ThemeFontViewModel> Generate(IAvailableFontContext availableFontAppContext, ITheme theme)
        {
            if (theme == null)
            {
                return new ObservableCollection<ThemeFontViewModel>();
            }
            return CreateThemeFonts(availableFontAppContext, theme);
        }

        private ObservableCollection<ThemeFontViewModel> CreateThemeFonts(IAvailableFontContext availableFontAppContext, ITheme theme)
        {
            // Generate already screens out null, so this throw is only reached if the method is
            // called some other way.
            if (theme == null)
            {
                throw new ArgumentNullException(nameof(theme));
            }

            // Deferred query; it is evaluated when the foreach below enumerates it.
            var themeFontResources = from tftal in theme.GetResources<ThemeTextAttributeList>()
                                     where ThemeTagToUserLabelProvider.ThemeFontResourceTagToUserLabels.ContainsKey(tftal.Name)
                                     select tftal;

            var font1ThemeFontViewModel = new ThemeFontViewModel(availableFontAppContext, theme, ResourceAndTagNames.Font1)
            {
                Label = UserFacingStrings.IDS_Font_Label_Font_1
            };

            var font2ThemeFontViewModel = new ThemeFontViewModel(availableFontAppContext, theme, ResourceAndTagNames.Font2)
            {
                Label = UserFacingStrings.IDS_Font_Label_Font_2
            };

            // Both slots are always present. A slot with no matching resource keeps a null
            // ThemeResource, which the view model treats as having no font style.
            var theseThemeFonts = new ObservableCollection<ThemeFontViewModel> {
                font1ThemeFontViewModel,
                font2ThemeFontViewModel
            };

            foreach (var themeResource in themeFontResources)
            {
                var labelToFind = ThemeTagToUserLabelProvider.ThemeFontResourceTagToUserLabels[themeResource.Name];
                // A resource whose label matches neither fixed label is skipped. If two resources
                // map to the same label, the later one overwrites the earlier.
                var themeResourceToUpdate = theseThemeFonts.FirstOrDefault(tfvm => tfvm.Label == labelToFind);
                if (themeResourceToUpdate != null)
                {
                    // Assigning ThemeResource raises the view model's font-related property
                    // notifications when the reference changes.
                    themeResourceToUpdate.ThemeResource = themeResource;
                }
            }

            return theseThemeFonts;
        }
    }
}

/*
 * Builds one color view model for each entry of
 * ThemeTagToUserLabelProvider.ThemeColorResourceTagToUserLabels, in that map's order, for a given
 * theme. One shared Instance is exposed, and Reset swaps in a fresh one. Generate returns an empty
 * list for a null theme. Otherwise it walks the label map and pairs each tag with the theme's
 * Color resource of the same name, when the theme has one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Theming.Model;
using Theming.ViewModels;

namespace Theming.Helper
{
    public class ThemeColorViewModelCollectionGenerator
    {
        public static ThemeColorViewModelCollectionGenerator Instance { get; private set; } = new ThemeColorViewModelCollectionGenerator();

        private ThemeColorViewModelCollectionGenerator()
        {
        }

        public static void Reset()
        {
            Instance = new ThemeColorViewModelCollectionGenerator();
        }

        public IEnumerable<ThemeColorViewModel> Generate(ITheme theme)
        {
            if (theme == null)
            {
                return new List<ThemeColorViewModel>();
            }

            return CreateThemeColors(theme);
        }

        private IEnumerable<ThemeColorViewModel> CreateThemeColors(ITheme theme)
        {
            // Keeps only the theme's Color resources whose name is a key in the label map. ToList
            // runs GetResources once, so the loop below searches a fixed list.
            var themeColorResources = theme.GetResources<Color>().Where(tr => ThemeTagToUserLabelProvider.ThemeColorResourceTagToUserLabels.ContainsKey(tr.Name)).ToList();

            var themeColorViewModels = new List<ThemeColorViewModel>();

            foreach (var label in ThemeTagToUserLabelProvider.ThemeColorResourceTagToUserLabels)
            {
                // Null when the theme has no resource with this tag. The view model is still
                // created, so the result has one entry per label even when the theme is partial.
                var thisThemeColorResource = themeColorResources.FirstOrDefault(tc => tc.Name == label.Key);
                var colorGenerator = ColorGenerator.GetGenerator(label.Key);
                var themeColorVM = new ThemeColorViewModel(label.Key, theme, thisThemeColorResource, colorGenerator)
                {
                    Label = label.Value
                };

                // Color is only assigned when a resource was found; otherwise it keeps whatever
                // value the view model starts with.
                if (thisThemeColorResource != null)
                {
                    themeColorVM.Color = thisThemeColorResource.Value;
                }

                themeColorViewModels.Add(themeColorVM);
            }

            return themeColorViewModels;
        }
    }
}

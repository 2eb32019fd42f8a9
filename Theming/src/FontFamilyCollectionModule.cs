/*
 * Builds the font menu for themes: a header, one entry per theme with its available fonts as
 * children, a separator, then a manage-themes command. The whole list is rebuilt in the
 * constructor and on every ThemeListUpdated from the theme provider, and CollectionChanged is
 * raised after each rebuild. Font resources are picked by the tag keys in
 * ThemeTagToUserLabelProvider and kept only if the available-font context offers a family of that
 * exact name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Camtasia;
using ObsaDex.ExtensibilityFramework.Camtasia.AppContexts;
using ObsaDex.ExtensibilityFramework.Camtasia.DataTypes;
using Theming.Model;
using Theming.Properties;

namespace Theming
{
    /// <summary>Themes Font Family collection</summary>
    public class FontFamilyCollectionModule : IFontFamilyCollectionModule
    {
        private readonly IThemeProvider _themeProvider;
        private readonly IAvailableFontContext _availableFontAppContext;
        /// <summary>
        /// One list is reused across rebuilds and exposed as SubCollection, so anyone holding it
        /// sees its contents change in place.
        /// </summary>
        private List<HeaderSeparatorCollectionItem> _subCollection = new List<HeaderSeparatorCollectionItem>();
        private readonly ICommand _manageThemesCommand;

        public event EventHandler CollectionChanged;

        public FontFamilyCollectionModule(ICommand manageThemesCommand, IThemeProvider themeProvider, IAvailableFontContext availableFontContext)
        {
            if (manageThemesCommand == null) { throw new ArgumentNullException(nameof(manageThemesCommand)); }
            if (themeProvider == null) { throw new ArgumentNullException(nameof(themeProvider)); }
            if (availableFontContext == null) { throw new ArgumentNullException(nameof(availableFontContext)); }
            _manageThemesCommand = manageThemesCommand;
            _themeProvider = themeProvider;
            _themeProvider.ThemeListUpdated += ThemeProvider_ThemeListUpdated;
            _availableFontAppContext = availableFontContext;
            // The first build runs here, before anyone can subscribe, so its CollectionChanged
            // reaches no handler; readers take SubCollection directly.
            GenerateCollection();
        }

        private void ThemeProvider_ThemeListUpdated(object sender, EventArgs e)
        {
            GenerateCollection();
        }

        private void GenerateCollection()
        {
            // Clearing first keeps a rebuild from appending to the old items; the calls that
            // follow fix the menu order.
            _subCollection.Clear();
            AddThemesHeader();
            AddThemes();
            AddSeparator();
            AddManageThemesCommand();
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void AddThemes()
        {
            var themes = _themeProvider.GetAll();
            foreach (var theme in themes)
            {
                var themeCollection = new HeaderSeparatorCollectionItem
                {
                    StringVal = theme.Name
                    , ShouldEscapeUnderscores = true

                };
                // Only text-attribute resources whose Name is a font tag key, Font1 or Font2,
                // count as theme fonts.
                var fontResources = theme
                        .GetResources<ThemeTextAttributeList>().Where(tftal => ThemeTagToUserLabelProvider.ThemeFontResourceTagToUserLabels.ContainsKey(tftal.Name));
                foreach (var themeResource in fontResources)
                {
                    var collectionItem = new HeaderSeparatorCollectionItem
                    {
                        StringVal = themeResource.Value.FontName
                        , ShouldEscapeUnderscores = true

                    };
                    // A font is listed only if an available family has exactly that StringVal;
                    // unavailable fonts are dropped without notice.
                    if (_availableFontAppContext.GetAvailableFontFamilies().Any(f => f.StringVal == themeResource.Value.FontName))
                    {
                        themeCollection.SubcollectionItems.Add(collectionItem);
                    }
                }
                // When none of the theme's fonts are available, a disabled placeholder is added so
                // every theme entry has at least one child.
                if (!themeCollection.SubcollectionItems.Any())
                {
                    var noFontsSelectedItem = new HeaderSeparatorCollectionItem
                    {
                        StringVal = UserFacingStrings.IDS_No_Fonts_Selected
                        , IsEnabled = false
                    };
                    themeCollection.SubcollectionItems.Add(noFontsSelectedItem);
                }
                _subCollection.Add(themeCollection);
            }
        }

        private void AddThemesHeader()
        {
            var headerItem = new HeaderSeparatorCollectionItem
            {
                StringVal = UserFacingStrings.IDS_Themes,
                IsHeader = true
            };
            _subCollection.Add(headerItem);
        }

        private void AddSeparator()
        {
            var separatorItem = new HeaderSeparatorCollectionItem
            {
                IsSeparator = true
            };
            _subCollection.Add(separatorItem);
        }

        private void AddManageThemesCommand()
        {
            var manageThemesItem = new HeaderSeparatorCollectionItem
            {
                StringVal = UserFacingStrings.IDS_Menu_ManageThemes
                ,
                Command = _manageThemesCommand
            };
            _subCollection.Add(manageThemesItem);
        }


        public IEnumerable<HeaderSeparatorCollectionItem> SubCollection => _subCollection;

    }
}

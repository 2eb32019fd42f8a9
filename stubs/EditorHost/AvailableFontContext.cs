// Stand-in for the editor host's font service: the system's font families.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Markup;
using System.Windows.Media;
using ObsaDex.ExtensibilityFramework.Camtasia.AppContexts;
using ObsaDex.ExtensibilityFramework.Camtasia.CustomControls;
using ObsaDex.ExtensibilityFramework.Camtasia.DataTypes;
using WPFCommonControls.ViewModels;

namespace EditorHost
{
    public class AvailableFontContext : IAvailableFontContext
    {
        private static IEnumerable<string> FamilyNames => Fonts.SystemFontFamilies.Select(family => family.Source).OrderBy(name => name);

        public IEnumerable<HeaderSeparatorItemBase> GetAvailableFontFamilies()
        {
            return FamilyNames.Select(name => new HeaderSeparatorItemBase { StringVal = name }).ToList();
        }

        public IEnumerable<FontStyleComboxItem> GetAvailableFontStyles()
        {
            return Enum.GetValues(typeof(TextFontStyle)).Cast<TextFontStyle>()
                .Select(style => new FontStyleComboxItem { DisplayString = style.ToString(), textFontStyle = style }).ToList();
        }

        public string GetFontEnglishName(string fontName)
        {
            return new FontFamily(fontName).FamilyNames.TryGetValue(XmlLanguage.GetLanguage("en-US"), out var englishName) ? englishName : fontName;
        }

        public IEnumerable<FontFamilyMenuItemViewModel> GetAvailableFontFamilyMenuItemCollection(Action<FontFamilyMenuItemViewModel> selectionAction)
        {
            return FamilyNames.Select(name => new FontFamilyMenuItemViewModel { StringVal = name, SelectFontFamilyAction = selectionAction }).ToList();
        }
    }
}

using System;
using System.Collections.Generic;
using ObsaDex.ExtensibilityFramework.Camtasia.CustomControls;
using ObsaDex.ExtensibilityFramework.Camtasia.DataTypes;
using WPFCommonControls.ViewModels;

namespace ObsaDex.ExtensibilityFramework.Camtasia.AppContexts
{
    public interface IAvailableFontContext : IAppContext
    {
        /// <summary>
        /// Inspects the system for available font families
        /// </summary>
        /// <returns>An IEnumerable<HeaderSeparatorItemBase> of available fonts</returns>
        IEnumerable<HeaderSeparatorItemBase> GetAvailableFontFamilies();

        /// <summary>
        /// Inspects a font for available styles
        /// </summary>
        /// <returns>An IEnumerable<FontStyleComboxItem> of available fonts</returns>
        IEnumerable<FontStyleComboxItem> GetAvailableFontStyles();

        /// <summary>
        /// Inspects a font and returns its English name
        /// </summary>
        /// <param name="fontName">The name of the font</param>
        /// <returns>The English name of the font</returns>
        string GetFontEnglishName(string fontName);
        /// <summary>
        /// The given action is meant to be set as SelectFontFamilyAction on each returned item, so
        /// choosing an item calls it with that item.
        /// </summary>
        IEnumerable<FontFamilyMenuItemViewModel> GetAvailableFontFamilyMenuItemCollection(Action<FontFamilyMenuItemViewModel> selectionAction);
    }
}

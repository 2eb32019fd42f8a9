/*
 * Maps theme resource tag names to the localized labels users see, one table for the two font
 * slots and one for the five color slots.
 */
using System.Collections.Generic;
using Theming.Properties;

namespace Theming
{
    public static class ThemeTagToUserLabelProvider
    {
        /// <summary>
        /// FontFamilyCollectionModule uses these keys to decide which text-attribute resources
        /// count as theme fonts; the field is static and writable, so any change affects every
        /// reader.
        /// </summary>
        public static Dictionary<string, string> ThemeFontResourceTagToUserLabels =
            new Dictionary<string, string>
            {
                {ResourceAndTagNames.Font1, UserFacingStrings.IDS_Font_Label_Font_1},
                {ResourceAndTagNames.Font2, UserFacingStrings.IDS_Font_Label_Font_2}
            };

        public static Dictionary<string, string> ThemeColorResourceTagToUserLabels =
            new Dictionary<string, string>
            {
                {ResourceAndTagNames.Foreground, UserFacingStrings.IDS_Color_Label_Foreground},
                {ResourceAndTagNames.Background1, UserFacingStrings.IDS_Color_Label_BackgroundOne},
                {ResourceAndTagNames.Background2, UserFacingStrings.IDS_Color_Label_BackgroundTwo},
                {ResourceAndTagNames.Accent1, UserFacingStrings.IDS_Color_Label_AccentOne},
                {ResourceAndTagNames.Accent2, UserFacingStrings.IDS_Color_Label_AccentTwo},
            };

    }
}

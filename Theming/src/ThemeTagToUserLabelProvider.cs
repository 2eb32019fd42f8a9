using System.Collections.Generic;
using Theming.Properties;

namespace Theming
{
    /// <summary>
    /// Maps theme resource tags to user labels; only tags listed here are offered to users.
    /// </summary>
    public static class ThemeTagToUserLabelProvider
    {
        public static Dictionary<string, string> ThemeFontResourceTagToUserLabels =
            new Dictionary<string, string>
            {
                {"font-1", UserFacingStrings.IDS_Font_Label_Font_1},
                {"font-2", UserFacingStrings.IDS_Font_Label_Font_2}
            };

        public static Dictionary<string, string> ThemeColorResourceTagToUserLabels =
            new Dictionary<string, string>
            {
                {"foreground-1", UserFacingStrings.IDS_Color_Label_Foreground},
                {"background-1", UserFacingStrings.IDS_Color_Label_BackgroundOne},
                {"background-2", UserFacingStrings.IDS_Color_Label_BackgroundTwo},
                {"accent-1", UserFacingStrings.IDS_Color_Label_AccentOne},
                {"accent-2", UserFacingStrings.IDS_Color_Label_AccentTwo},
            };

    }
}

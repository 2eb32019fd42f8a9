using ObsaDex.ExtensibilityFramework.Camtasia.DataTypes;

namespace ObsaDex.ExtensibilityFramework.Camtasia.CustomControls
{
    /// <summary>
    /// Data class for Font Style.
    /// </summary>
    public class FontStyleComboxItem
    {
        /// <summary>
        /// The display string of font style.
        /// </summary>
        public string DisplayString { get; set; }

        /// <summary>
        /// The font style structure.
        /// </summary>
        public TextFontStyle textFontStyle { get; set; }
    }
}

namespace ObsaDex.ExtensibilityFramework.Camtasia.DataTypes
{
    /// <summary>
    /// The font style structure.
    /// </summary>
    public enum TextFontStyle
    {
        /// <summary>
        /// The font is bold.
        /// </summary>
        Bold,

        /// <summary>
        /// The font is normal.
        /// </summary>
        Regular,

        /// <summary>
        /// The font is bold and italic.
        /// </summary>
        BoldItalic,

        /// <summary>
        /// The font is normal and italic.
        /// </summary>
        RegularItalic
    }
}

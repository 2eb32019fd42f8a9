/*
 * Provides feature-name keys. Colors, Fonts and ApplyThemes are built from the Theming constant,
 * so they follow it if it changes. Logos, Preview and ApplyThemeToQuickProperties are fixed
 * literals and do not.
 */
namespace Theming
{
    public static class FeatureNames
    {
        public const string Theming = "Theming-Release";
        public const string Colors = Theming + ".Colors";
        public const string Fonts = Theming + ".Fonts";
        public const string Logos = "Theming.Logos";
        public const string Preview = "Theming.Preview";
        public const string ApplyThemes = Theming + ".ApplyThemes";
        public const string ApplyThemeToQuickProperties = "Theming.ApplyThemeToQuickProperties";
    }
}

/*
 * Eight string keys: seven use the lowercase hyphen-number form, while AnnotationBackgroundColor
 * uses camel case. Lookups must match these exact spellings.
 */
namespace Theming
{
    public static class ResourceAndTagNames
    {
        public const string Foreground = "foreground-1";
        public const string Background1 = "background-1";
        public const string Background2 = "background-2";
        public const string Accent1 = "accent-1";
        public const string Accent2 = "accent-2";
        public const string AnnotationBackgroundColor = "annotationBackgroundColor";
        public const string Font1 = "font-1";
        public const string Font2 = "font-2";
    }
}

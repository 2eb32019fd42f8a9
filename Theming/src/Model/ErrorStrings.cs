/*
 * Exception and validation message texts for the theme model. Each is a plain sentence except
 * SerializationGenericTypeUnknown, whose {0} and {1} placeholders need two arguments supplied
 * through string.Format.
 */
namespace Theming.Model
{
    public static class ErrorStrings
    {
        public const string MissingNameErrorMessage = "An object with this name does not exist";
        public const string DuplicateResourceNameMessage = "Attempting to add a resource with a name that already exists";
        public const string UnsupportedTypeMessage = "The type attempted is unsupported by this theme";
        public const string NameDictionaryEmpty = "The name dictionary is empty";
        public const string NullOrEmptyNameSet = "Attempting to set the theme name to Null or Empty value";
        public const string TagAlreadyExists = "Attempting to add a tag that already exists";
        /// <summary>
        /// Needs two format arguments, the generic type and then the desired type; with only one
        /// argument, string.Format throws a FormatException.
        /// </summary>
        public const string SerializationGenericTypeUnknown = "Unable to construct concrete type from generic {0} and desired type {1}";
        public const string VersionFailedToParse = "The version failed to parse correctly";
        public const string SettingInvalidResource = "Attempting to set a referenced resource to a resource that is not in the same ThemeSettings as the tag";
        public const string RequestingInvalidType = "Requesting a type that the theme does not support";
        public const string ResourceDoesntExistErrorMessage = "Attempting to update a resource that doesn't exist";
    }
}

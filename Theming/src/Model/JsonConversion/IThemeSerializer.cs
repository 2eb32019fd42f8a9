namespace Theming.Model.JsonConversion
{
    /// <summary>
    /// Represents an interface to require a serializer and deserializer for themes.
    /// </summary>
    public interface IThemeSerializer
    {
        /// <summary>
        /// Converts an ITheme into a string.
        /// </summary>
        /// <param name="theme"> The ITheme to be converted.</param>
        /// <returns> A string representation of the given theme.</returns>
        string SerializeTheme(ITheme theme);

        /// <summary>
        /// Converts a theme serialized as a string into a Theme.
        /// </summary>
        /// <param name="serializedTheme"> The serialized theme. </param>
        /// <returns> A ITheme.</returns>
        ITheme DeserializeTheme(string serializedTheme);
    }
}

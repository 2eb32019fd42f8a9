using System;
using System.Collections.Generic;
using System.IO;
using Theming.Model;

namespace Theming
{
    /// <summary>
    /// File-level persistence for theme files.
    /// </summary>
    public interface IDataRepository
    {
        IEnumerable<FileInfo> LoadAll();
        void AddNewFile(FileInfo themeFileInfo);
        void RemoveFile(FileInfo themeFileInfo);
        void UpdateFile(FileInfo themeFileInfo);
    }

    /// <summary>
    ///     Interface for an object which stores Themes.
    /// </summary>
    public interface IThemeProvider
    {
        /// <summary>
        ///     Gets all the Themes in the provider.
        /// </summary>
        IEnumerable<ITheme> GetAll();

        /// <summary>
        ///     Adds the theme to the provider and the repository.
        /// </summary>
        /// <param name="theme"> Incoming theme object to be added. </param>
        void AddTheme(ITheme theme);

        /// <summary>
        ///    Removes the theme from the provider and the repository.
        /// </summary>
        /// <param name="theme"> Incoming theme object to be removed. </param>
        void RemoveTheme(ITheme theme);

        /// <summary>
        ///     Marks as modified, all Themes in the provider and updates the repository.
        /// </summary>
        void UpdateAllChangedThemes();

        /// <summary>
        ///     Loads all the themes from the repository and repopulates the themes.
        /// </summary>
        void LoadThemesFromRepository();

        /// <summary>
        ///     Triggers when the Provider updates the list of Themes.
        /// </summary>
        event EventHandler ThemeListUpdated;
    }
}

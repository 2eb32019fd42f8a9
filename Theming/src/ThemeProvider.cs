/*
 * Keeps the in-memory set of themes, each paired with the FileInfo it is stored as, and mirrors
 * changes into an IDataRepository, using the serializer for the text. LoadThemesFromRepository
 * replaces the set from the repository; AddTheme and RemoveTheme change one entry and the
 * repository together. UpdateAllChangedThemes re-serializes every theme and writes back only those
 * whose text differs. ThemeListUpdated is raised after each of these changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Theming.Model;
using Theming.Model.JsonConversion;

namespace Theming
{
    public class ThemeProvider : IThemeProvider
    {
        private readonly IDataRepository _dataRepository;
        private readonly IThemeSerializer _themeSerializer;
        private readonly Dictionary<ITheme, FileInfo> _themeToFileNameDictionary = new Dictionary<ITheme, FileInfo>();

        public event EventHandler ThemeListUpdated;

        public ThemeProvider(IDataRepository dataRepository, IThemeSerializer themeSerializer)
        {
            if (dataRepository == null)
            {
                throw new ArgumentNullException(nameof(dataRepository));
            }
            if (themeSerializer == null)
            {
                throw new ArgumentNullException(nameof(themeSerializer));
            }
            _dataRepository = dataRepository;
            _themeSerializer = themeSerializer;
        }

        public IEnumerable<ITheme> GetAll()
        {
            // Returns the live key collection, so callers see later changes, and adding or
            // removing themes while enumerating it throws.
            return _themeToFileNameDictionary.Keys;
        }

        public void AddTheme(ITheme theme)
        {
            if (theme == null)
            {
                throw new ArgumentNullException(nameof(theme));
            }

            var fileInfo = CreateFileInfoFromTheme(theme);

            // Dictionary.Add throws for a theme already present, before the repository is touched;
            // the stored file name is the theme's Id as a string.
            _themeToFileNameDictionary.Add(theme, fileInfo);
            _dataRepository.AddNewFile(fileInfo);
            ThemeListUpdated?.Invoke(this, EventArgs.Empty);
        }

        public void RemoveTheme(ITheme theme)
        {
            if (theme == null)
            {
                throw new ArgumentNullException(nameof(theme));
            }
            FileInfo fileInfo;
            // The FileInfo is fetched before Remove discards it; for an unknown theme it stays
            // null, Remove returns false, and nothing is deleted or raised.
            _themeToFileNameDictionary.TryGetValue(theme, out fileInfo);

            if (_themeToFileNameDictionary.Remove(theme))
            {
                _dataRepository.RemoveFile(fileInfo);
                ThemeListUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        public void LoadThemesFromRepository()
        {
            // Earlier themes are dropped, and the event below fires even when nothing loads.
            _themeToFileNameDictionary.Clear();

            foreach (var fileInfo in _dataRepository.LoadAll())
            {
                if (fileInfo != null)
                {
                    var theme = _themeSerializer.DeserializeTheme(fileInfo.FileContents);
                    try
                    {
                        // Themes of another model version are skipped; a null from the serializer
                        // makes ThemeVersion throw NullReferenceException, which is caught so that
                        // file is skipped too.
                        if (theme.ThemeVersion == ThemeModelVersion.ModelVersion)
                        {
                            _themeToFileNameDictionary.Add(theme, fileInfo);
                        }
                    }
                    catch (NullReferenceException)
                    {
                    }
                }
            }
            ThemeListUpdated?.Invoke(this, EventArgs.Empty);
        }

        public void UpdateAllChangedThemes()
        {
            var themesToUpdate = UpdateThemeFileInfoJson();
            foreach (var fileInfo in themesToUpdate)
            {
                _dataRepository.UpdateFile(fileInfo);
            }
            // The event fires only if at least one file changed; the list is already built, so Any
            // does not repeat the serialization.
            if (themesToUpdate.Any())
            {
                ThemeListUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        private IEnumerable<FileInfo> UpdateThemeFileInfoJson()
        {
            var changedFileInfos = new List<FileInfo>();
            foreach (var theme in _themeToFileNameDictionary.Keys)
            {
                FileInfo fileInfo;
                _themeToFileNameDictionary.TryGetValue(theme, out fileInfo);
                string fileInfoJson = _themeSerializer.SerializeTheme(theme);
                // The FileInfo is updated in place, so it stays the same instance the repository
                // caches and passes its reference check in UpdateFile.
                if (!string.Equals(fileInfo.FileContents, fileInfoJson))
                {
                    fileInfo.FileContents = fileInfoJson;
                    changedFileInfos.Add(fileInfo);
                }
            }
            return changedFileInfos;
        }

        private FileInfo CreateFileInfoFromTheme(ITheme theme)
        {
            return new FileInfo()
            {
                FileContents = _themeSerializer.SerializeTheme(theme),
                FileName = theme.Id.ToString()
            };
        }
    }
}

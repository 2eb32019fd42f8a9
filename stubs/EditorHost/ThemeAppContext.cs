// Stand-in for the editor host's theme services over one selected media: the theme applied to it,
// and whether it has themable quick properties.
using System;
using Newtonsoft.Json.Linq;
using ObsaDex.ExtensibilityFramework.Camtasia;
using ObsaDex.ExtensibilityFramework.Camtasia.AppContexts;

namespace EditorHost
{
    public class ThemeAppContext : IApplyThemeAppContext, IThemeStateAppContext
    {
        private string _appliedTheme;

        public event EventHandler<ThemeChangedEventArgs> ThemeMediaPropertiesChanged;
        public event EventHandler<EventArgs> ThemesUpdated;

        public bool SelectedMediaHasThemableQuickProperties { get; set; }

        /// <summary>
        /// Keeps the serialized theme as the selected media's and tells its id.
        /// </summary>
        public void ApplyTheme(string theme)
        {
            _appliedTheme = theme;
            ThemeMediaPropertiesChanged?.Invoke(this, new ThemeChangedEventArgs { Id = (string)JObject.Parse(theme)["id"] });
        }

        public bool IsThemeAppliedToSelectedMedia(string theme)
        {
            return theme == _appliedTheme;
        }

        public void RaiseSavedThemesChangedEvent()
        {
            ThemesUpdated?.Invoke(this, EventArgs.Empty);
        }

        public bool DoesSelectedMediaContainThemableQuickProperties()
        {
            return SelectedMediaHasThemableQuickProperties;
        }
    }
}

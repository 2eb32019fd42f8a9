/*
 * Declares host theme state: events for theme media property changes and theme list updates, plus
 * queries about the selected media.
 */
using System;

namespace ObsaDex.ExtensibilityFramework.Camtasia.AppContexts
{
    public interface IThemeStateAppContext : IAppContext
    {
        event EventHandler<ThemeChangedEventArgs> ThemeMediaPropertiesChanged;
        event EventHandler<EventArgs> ThemesUpdated;
        bool IsThemeAppliedToSelectedMedia(string theme);

        void RaiseSavedThemesChangedEvent();

        bool DoesSelectedMediaContainThemableQuickProperties();
    }
}

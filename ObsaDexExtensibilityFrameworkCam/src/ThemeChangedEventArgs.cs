/*
 * Event data carrying an Id, used by the ThemeMediaPropertiesChanged event.
 */
using System;

namespace ObsaDex.ExtensibilityFramework.Camtasia
{
    public class ThemeChangedEventArgs : EventArgs
    {
        public string Id { get; set; }
    }
}

/*
 * Declares a feature module that supplies an element for a panel.
 */
using System.Windows;

namespace ObsaDex.ExtensibilityFramework.Camtasia
{
    public interface IPanelChildModule : IFeatureModule
    {
        FrameworkElement GetFrameworkElement();
    }
}

/*
 * Declares a feature module that supplies a color palette element.
 */
using System.Windows;

namespace ObsaDex.ExtensibilityFramework.Camtasia
{
    public interface IColorPaletteModule : IFeatureModule
    {
        FrameworkElement GetPalette();
    }
}

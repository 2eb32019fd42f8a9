/*
 * Declares a feature module that supplies a menu item's text and command.
 */
using System.Windows.Input;

namespace ObsaDex.ExtensibilityFramework.Camtasia
{
    public interface IExtensionMenuItemModule : IFeatureModule
    {
        string Text { get; }

        ICommand Command { get; }
    }
}

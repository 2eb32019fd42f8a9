/*
 * Menu item showing the localized manage-themes label and running the command passed in, which is
 * stored without a null check.
 */
using System.Windows.Input;
using ObsaDex.ExtensibilityFramework.Camtasia;
using Theming.Properties;

namespace Theming
{
    internal class ManageThemesMenuItemModule : IExtensionMenuItemModule
    {
        public string Text => UserFacingStrings.IDS_Menu_ManageThemes;
        public ICommand Command { get; }

        public ManageThemesMenuItemModule(ICommand manageThemesCommand)
        {
            Command = manageThemesCommand;
        }
    }
}

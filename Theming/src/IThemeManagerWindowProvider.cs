/*
 * Supplies the WPF window passed to theme-manager dialog calls.
 */
namespace Theming
{
    public interface IThemeManagerWindowProvider
    {
        System.Windows.Window GetWindow();
    }
}

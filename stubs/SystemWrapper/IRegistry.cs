// Stand-in for SystemInterface's IRegistry (library not served here): the members the theming plug-in calls.
namespace SystemInterface.Microsoft.Win32
{
    public interface IRegistry
    {
        object GetValue(string keyName, string valueName, object defaultValue);

        void SetValue(string keyName, string valueName, object value);
    }
}

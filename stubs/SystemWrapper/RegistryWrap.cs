// Stand-in for SystemWrapper's RegistryWrap (library not served here): hands on to Microsoft.Win32.Registry.
using SystemInterface.Microsoft.Win32;

namespace SystemWrapper.Microsoft.Win32
{
    public class RegistryWrap : IRegistry
    {
        public object GetValue(string keyName, string valueName, object defaultValue) => global::Microsoft.Win32.Registry.GetValue(keyName, valueName, defaultValue);

        public void SetValue(string keyName, string valueName, object value) => global::Microsoft.Win32.Registry.SetValue(keyName, valueName, value);
    }
}

/*
 * Opens the subkey, reads the value and disposes the handle; a missing subkey or value yields
 * defaultValue.
 */
using Microsoft.Win32;

namespace ZalriTra.Uran.Support
{
    class RegistryHelper : IRegstiryHelper
    {
        public object GetValue(RegistryKey key, string subkey, string valueName, object defaultValue)
        {
            using (var registryKey = key.OpenSubKey(subkey))
            {
                return registryKey != null ? registryKey.GetValue(valueName, defaultValue) : defaultValue;
            }
        }
    }
}

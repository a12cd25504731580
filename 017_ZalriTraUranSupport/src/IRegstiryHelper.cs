/*
 * Abstracts registry reads so the license checks can use another source.
 */
using Microsoft.Win32;

namespace ZalriTra.Uran.Support
{
    public interface IRegstiryHelper
    {
        object GetValue(RegistryKey key, string subkey, string valueName, object defaultValue);
    }
}

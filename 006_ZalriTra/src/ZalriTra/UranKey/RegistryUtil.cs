using Microsoft.Win32;

namespace ZalriTra.UranKey
{
    static class RegistryUtil
    {
        /// <summary>
        /// The key under HKEY_LOCAL_MACHINE that the license check reads.
        /// </summary>
        const string Subkey = @"Software\ZalriTra\Kouteizu\Uran11";

        public static void WriteUranKeys(string licenseKey, string protectKey)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(Subkey))
            {
                key.SetValue("LicenseKey", licenseKey, RegistryValueKind.String);
                key.SetValue("Password", protectKey, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// The viewer runs without a license: both keys are removed.
        /// </summary>
        public static void SwitchToViewer()
        {
            using (var key = Registry.LocalMachine.CreateSubKey(Subkey))
            {
                key.DeleteValue("LicenseKey", false);
                key.DeleteValue("Password", false);
            }
        }
    }
}

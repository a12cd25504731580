/*
 * Decides whether a requested feature may run by reading a license key, a dated password and a
 * trial value from the registry through the injected helper. The key's second dash-separated
 * segment is decoded to a flag mask, the password's leading eight digits give an end date, and the
 * trial value gives seconds past a fixed offset. A licensed feature with a future date passes
 * first, then an unexpired trial; otherwise LicenseException is thrown.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using System.Text.RegularExpressions;

namespace ZalriTra.Uran.Support
{
    class QuickCheckerHelper
    {
        static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0);
        const string Digits = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        const int XOR_PATTERN = 0x55aa55aa;

        const string Subkey = @"Software\ZalriTra\Kouteizu\Uran11";
        const int DateOffset = 1000000000;

        readonly IRegstiryHelper regstiryHelper;

        internal QuickCheckerHelper(IRegstiryHelper registryHelper)
        {
            regstiryHelper = registryHelper;
        }

        internal void Check(LicenseBits optionBit, DateTime now)
        {
            var licenseKey = GetLicenseKey();
            var protectKey = GetProtectKey();

            var trialExpirationDate = GetTrialExpirationDate();
            var licenseExpirationDate = GetLicenseExpirationDate(protectKey);

            // Every bit of optionBit must be present, and the license end date must still lie
            // ahead.
            if ((GetLicenseBits(licenseKey) & optionBit) == optionBit && now < licenseExpirationDate)
            {
                return;
            }

            if (now < trialExpirationDate)
            {
                return;
            }

            throw new LicenseException();
        }

        string GetInstallationInfoSubKey()
        {
            return string.Format(@"{0}\{1}", ".kzdx", "ext");
        }

        DateTime GetLicenseExpirationDate(string protectKey)
        {
            var match = Regex.Match(protectKey, @"^(\d{8})");
            if (match.Success)
            {
                try
                {
                    var expirationDate = DateTime.ParseExact(match.Groups[0].Value, "yyyyMMdd", null);
                    // Adding one day keeps the named day itself valid, since the comparison uses
                    // strictly earlier.
                    expirationDate = expirationDate.AddDays(1);
                    return expirationDate;
                }
                catch (FormatException)
                {
                    return DateTime.MinValue;
                }
            }
            else
            {
                // 期限の記録に失敗している
                return DateTime.MinValue;
            }
        }

        LicenseBits GetLicenseBits(string licenseKey)
        {
            var parts = licenseKey.Split('-');
            if (parts.Length < 2)
            {
                return (LicenseBits)0;
            }

            var decoded = Decode32(parts[1]);
            // Zero is returned as is, because XORing it would turn the pattern itself into nonzero
            // flags.
            if (decoded == 0)
            {
                return (LicenseBits)0;
            }

            return (LicenseBits)(decoded ^ XOR_PATTERN);
        }

        uint Decode32(string text)
        {
            // Characters are read last to first, each taking five bits, so the first character
            // lands lowest: "BA" gives 1.
            return text.Reverse().Aggregate(0u, (current, c) => (current << 5) | (uint) Digits.IndexOf(c));
        }

        string GetLicenseKey()
        {
            return (string) regstiryHelper.GetValue(Registry.LocalMachine, Subkey, "LicenseKey", string.Empty);
        }

        string GetProtectKey()
        {
            return (string) regstiryHelper.GetValue(Registry.LocalMachine, Subkey, "Password", string.Empty);
        }

        DateTime GetTrialExpirationDate()
        {
            var subkey = GetInstallationInfoSubKey();
            var value = Convert.ToUInt32(regstiryHelper.GetValue(Registry.ClassesRoot, subkey, "SecondaryID", 0));
            if (value != 0)
            {
                // int plus uint is computed as long, so a stored value of 1 gives 1000000001
                // seconds after the epoch.
                return Epoch.AddSeconds(DateOffset + value);
            }

            return DateTime.MinValue;
        }
    }
}

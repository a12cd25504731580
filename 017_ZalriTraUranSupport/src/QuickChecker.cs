/*
 * Checks the license against the live registry at the current time; a failure ends the process
 * with exit code 3, while other exceptions propagate.
 */
using System;

namespace ZalriTra.Uran.Support
{
    public static class QuickChecker
    {
        public static void Check(LicenseBits optionBit)
        {
            try
            {
                var helper = new QuickCheckerHelper(new RegistryHelper());
                helper.Check(optionBit, DateTime.Now);
            }
            catch (LicenseException)
            {
                Environment.Exit(3);
            }
        }
    }
}

/*
 * Gives QuickCheckerHelper a registry helper that answers every lookup with the caller's default
 * value, as though nothing were stored, and expects the WBS check to throw LicenseException.
 */
using System;
using Microsoft.Win32;
using Xunit;
using ZalriTra.Uran.Support;

namespace Enterprise.Tests
{
    public class UranSupportTests
    {
        private sealed class EmptyRegistry : IRegstiryHelper
        {
            public object GetValue(RegistryKey key, string subkey, string valueName, object defaultValue) { return defaultValue; }
        }

        [Fact]
        public void EmptyRegistryRefusesEveryOption()
        {
            var helper = new QuickCheckerHelper(new EmptyRegistry());
            Assert.Throws<LicenseException>(() => { helper.Check(LicenseBits.WBS, DateTime.Now); });
        }
    }
}

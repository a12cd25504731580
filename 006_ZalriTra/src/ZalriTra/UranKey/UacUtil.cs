/*
 * True only when the current Windows identity is in the built-in Administrators role.
 */
using System.Security.Principal;

namespace ZalriTra.UranKey
{
    static class UacUtil
    {
        public static bool IsAdministrator()
        {
            var principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}

/*
 * Marks a failed license check, which the caller turns into a process exit.
 */
using System;

namespace ZalriTra.Uran.Support
{
    class LicenseException : Exception
    {
    }
}

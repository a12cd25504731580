// Stand-in for the engine's licence (ZalriTra.Kamui.License): no licence is installed here and
// none can be, so every check refuses.
using System;
using System.Security.Cryptography;
using System.Text;

namespace ZalriTra.Kamui.License
{
    public class KamuiLicense
    {
        /// <summary>Reads the installed licence (there is none).</summary>
        public void Initialize(bool reload, bool verbose) { }

        public void UpdateLastInvocation() { }

        /// <summary>The id a key is issued for: derived from the machine name.</summary>
        public string GetPCID()
        {
            using (var sha = SHA1.Create())
            {
                string hex = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName))).Replace("-", "");
                return hex.Substring(0, 4) + "-" + hex.Substring(4, 4) + "-" + hex.Substring(8, 4);
            }
        }

        public bool HasValidLicense() { return false; }
        public bool IsSkillsScheduleLicensed() { return false; }
        public bool IsWorkContentsScheduleLicensed() { return false; }
        public bool IsSoftLogicLicensed() { return false; }
        public bool IsSplitLicensed() { return false; }
        public bool IsSimulationLicensed() { return false; }
    }
}

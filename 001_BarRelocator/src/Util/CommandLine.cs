/*
 * Reads the arguments. The folder follows "-transport" in the first two arguments, and every
 * argument after those two is a node id.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BarRelocator.Util
{
    /// <summary>The application's call: -transport &lt;folder&gt; &lt;stored node id…&gt;.</summary>
    internal static class CommandLine
    {
        internal static DirectoryInfo TransportFolder(string[] args)
        {
            // Fewer than two arguments, or any other first argument, gives null.
            return args.Length >= 2 && args[0] == "-transport" ? new DirectoryInfo(args[1]) : null;
        }

        internal static IEnumerable<string> NodeIds(string[] args)
        {
            // With two or fewer arguments this is empty.
            return args.Skip(2);
        }
    }
}

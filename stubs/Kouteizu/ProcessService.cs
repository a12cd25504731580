// Stand-in for the product library's ZalriTra.KzdLib.Services.ProcessService: ends the scheduling
// application that started this tool (the parent process), and no other process.
using System.Diagnostics;
using System.IO;

namespace ZalriTra.KzdLib.Services
{
    public static class ProcessService
    {
        /// <summary>Asks the parent process to close its window; kills it when forced or when it has none.</summary>
        public static void TerminateParentUran(bool force)
        {
            Process parent = GetParent();
            if (parent == null)
            {
                return;
            }
            if (force || !parent.CloseMainWindow())
            {
                parent.Kill();
            }
        }

        private static Process GetParent()
        {
            // /proc/self/stat: "pid (comm) state ppid ..."; where there is no /proc there is no parent to end.
            if (!File.Exists("/proc/self/stat"))
            {
                return null;
            }
            string stat = File.ReadAllText("/proc/self/stat");
            string[] fields = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
            int ppid = int.Parse(fields[1]);
            try
            {
                return ppid > 1 ? Process.GetProcessById(ppid) : null;
            }
            catch (System.ArgumentException)
            {
                return null;
            }
        }
    }
}

using System;
using System.IO;
using System.Linq;

// Windows Forms under Mono: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Enterprise.Tests
{
    /// <summary>A temporary transport folder that a test writes its tables into.</summary>
    public sealed class TransportFolder : IDisposable
    {
        public TransportFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "kz" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
        }

        public string Path { get; }

        /// <summary>Writes a table: its lines, the first one the column names.</summary>
        public TransportFolder Table(string name, params string[] lines)
        {
            File.WriteAllText(System.IO.Path.Combine(Path, name + ".csv"), string.Join("\r\n", lines) + "\r\n");
            return this;
        }

        /// <summary>The rows of a table as written back, without the header.</summary>
        public string[] Rows(string name)
        {
            return File.ReadAllLines(System.IO.Path.Combine(Path, name + ".csv")).Skip(1).ToArray();
        }

        public void Dispose()
        {
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}

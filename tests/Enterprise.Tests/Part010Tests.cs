/*
 * Runs the line-squeezing program's private Main by reflection on a small view tree and checks how
 * A_TREE1 and A_REL1 come out. Document builds a root with three groups of nodes in which only N1
 * and N7 carry activities. Squeezed is the tree expected afterwards. The program is run on a plain
 * folder and on a .kzd zip, which it updates in place. It must leave the document alone for an
 * unknown switch or an ACTIVE_VIEW of -1.
 */
using System.IO.Compression;
using System.Reflection;
using Xunit;

namespace Enterprise.Tests
{
    public class Part010Tests
    {
        private static void Run(params string[] args)
        {
            // Main is private and static, and takes the argument array as its one parameter.
            typeof(ZalriTra.SqueezeLines.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { args });
        }

        private static TransportFolder Document()
        {
            return new TransportFolder()
                .Table("A_ODOC", "ACTIVE_VIEW", "1")
                .Table("A_ACT", "S_STORED_OBJID,S_ES,S_EF,S_DU", "A1,2026/02/01,2026/02/02,1440", "A2,2026/02/03,2026/02/04,1440")
                .Table("A_NODE1", "S_STORED_NODEID", "R", "G1", "N1", "N2", "N3", "G2", "N4", "N5", "G3", "N6", "N7")
                .Table("A_TREE1", "S_STORED_NODEID,S_PARENT_STORED_NODEID", "R,", "G1,R", "N1,G1", "N2,G1", "N3,G1",
                    "G2,R", "N4,G2", "N5,G2", "G3,R", "N6,G3", "N7,G3")
                .Table("A_REL1", "S_STORED_OBJID,S_STORED_NODEID", "A1,N1", "A2,N7");
        }

        /// <summary>
        /// G1 keeps its linked N1 and G3 its linked N7; G2 has no linked node and keeps only N5.
        /// </summary>
        private static readonly string[] Squeezed = { "R,", "G1,R", "N1,G1", "G2,R", "N5,G2", "G3,R", "N7,G3" };

        [Fact]
        public void SqueezeRemovesEmptyRowsOfTheActiveViewKeepingOneUnderEachParent()
        {
            using (var doc = Document())
            {
                Run("-transport", doc.Path);
                Assert.Equal(Squeezed, doc.Rows("A_TREE1"));
                // Links are untouched, since both linked nodes survive.
                Assert.Equal(new[] { "A1,N1", "A2,N7" }, doc.Rows("A_REL1"));
            }
        }

        [Fact]
        public void SqueezeWorksOnAKzdFileInPlace()
        {
            using (var doc = Document())
            using (var dir = new TransportFolder())
            {
                string kzd = System.IO.Path.Combine(dir.Path, "plan.kzd");
                // Zips the whole folder, so the program must rewrite the entry inside the file.
                ZipFile.CreateFromDirectory(doc.Path, kzd);
                Run("-transport", kzd);
                using (var zip = ZipFile.OpenRead(kzd))
                using (var reader = new System.IO.StreamReader(zip.GetEntry("A_TREE1.csv").Open()))
                {
                    // Rows end with CRLF, including the last one.
                    Assert.Equal("S_STORED_NODEID,S_PARENT_STORED_NODEID\r\n" + string.Join("\r\n", Squeezed) + "\r\n", reader.ReadToEnd());
                }
            }
        }

        [Fact]
        public void OtherArgumentsOrNoActiveViewLeaveTheDocumentAlone()
        {
            using (var doc = Document())
            {
                string before = System.IO.File.ReadAllText(System.IO.Path.Combine(doc.Path, "A_TREE1.csv"));
                // An unknown switch leaves the tree text exactly as it was.
                Run("-x", doc.Path);
                Assert.Equal(before, System.IO.File.ReadAllText(System.IO.Path.Combine(doc.Path, "A_TREE1.csv")));
                // ACTIVE_VIEW -1 names no view, so all 11 tree rows stay.
                doc.Table("A_ODOC", "ACTIVE_VIEW", "-1");
                Run("-transport", doc.Path);
                Assert.Equal(11, doc.Rows("A_TREE1").Length);
            }
        }
    }
}

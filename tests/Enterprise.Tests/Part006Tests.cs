/*
 * Tests the key-registration program against a private registry store. A static field points
 * Mono's HKLM at a temporary folder before any registry call, and each test recreates the Uran11
 * subkey. A test then either runs the program's entry point on an STA thread with batch arguments,
 * or drives its form on the test thread, and finally reads the subkey back. Batch runs are joined
 * with a 30-second limit, so a program that waits for input fails an assertion instead of hanging
 * the run.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using ZalriTra.UranKey;

namespace Enterprise.Tests
{
    // Mono keeps HKLM under MONO_REGISTRY_PATH: the tests point it at a temporary folder and write
    // keys that grant nothing (no licence bits, no expiry date).
    public class Part006Tests
    {
        const string Subkey = @"Software\ZalriTra\Kouteizu\Uran11";
        /// <summary>
        /// Initialised when the class loads, so the environment variable is set before FreshUran11
        /// first touches Registry.LocalMachine.
        /// </summary>
        static readonly string Store = TempStore();

        static string TempStore()
        {
            // A MONO_REGISTRY_PATH that is already set is reused as it is; only when it is unset
            // is a new uniquely named folder created under the temp path and exported for the rest
            // of the process.
            var dir = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            if (dir == null)
            {
                dir = Path.Combine(Path.GetTempPath(), "part006-" + Guid.NewGuid());
                Directory.CreateDirectory(dir);
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", dir);
            }
            return dir;
        }

        static RegistryKey FreshUran11()
        {
            // The check runs before the delete, so a store fixed anywhere other than Store stops
            // the test before any key is removed.
            Assert.Equal(Store, typeof(RegistryKey).Assembly.GetType("Microsoft.Win32.KeyHandler")
                .GetProperty("MachineStore", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)); // never the machine's own registry
            // Passing false means an absent subkey is not an error; deleting the whole tree gives
            // every test a key with no values.
            Registry.LocalMachine.DeleteSubKeyTree(Subkey, false);
            return Registry.LocalMachine.CreateSubKey(Subkey);
        }

        static Thread Start(params string[] args)
        {
            // The args array is wrapped in an object[] so that Invoke passes it as Main's single
            // string[] parameter rather than spreading it.
            var main = typeof(UranKeyForm).Assembly.EntryPoint;
            var thread = new Thread(() => main.Invoke(null, new object[] { args }));
            // The apartment state must be set before Start; the program's forms run on this
            // thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        [Fact]
        public void BatchWritesBothKeys()
        {
            FreshUran11().Dispose();
            // Join returns false if the program is still running after 30 s, for example because
            // it opened a window.
            Assert.True(Start("-B", "-L", "TESTKEY", "-P", "NOKEY").Join(30000));
            using (var key = Registry.LocalMachine.OpenSubKey(Subkey))
            {
                Assert.Equal("TESTKEY", key.GetValue("LicenseKey"));
                Assert.Equal("NOKEY", key.GetValue("Password"));
            }
        }

        [Fact]
        public void BatchSwitchToViewerClearsKeysAndIgnoresGivenOnes()
        {
            using (var key = FreshUran11())
            {
                key.SetValue("LicenseKey", "OLDKEY");
                key.SetValue("Password", "OLDPASS");
            }
            // Keys are given on the command line, but the viewer switch is expected to remove the
            // stored values and write none of the given ones.
            Assert.True(Start("--batch", "--switch-to-viewer", "-L", "TESTKEY", "-P", "NOKEY").Join(30000));
            using (var key = Registry.LocalMachine.OpenSubKey(Subkey))
            {
                Assert.Empty(key.GetValueNames());
            }
        }

        [Fact]
        public void BatchFailureShowsTheRegistryMessage()
        {
            FreshUran11().Dispose();
            // Creating and then deleting the key leaves its parent folders in the store, so the
            // blocker file can be written in the key's own place.
            Registry.LocalMachine.DeleteSubKeyTree(Subkey, false);
            // The path mirrors the subkey, in lower case, under the store's LocalMachine folder.
            var blocker = Path.Combine(Store, "LocalMachine", "software", "zalritra", "kouteizu", "uran11");
            File.WriteAllText(blocker, ""); // a file where the key's folder goes: not writable
            try
            {
                var thread = Start("-B", "-L", "TESTKEY", "-P", "NOKEY");
                Form box = null;
                // Polls up to 300 times at 100 ms, about 30 s, for an open form whose title is the
                // registration-error resource.
                for (int i = 0; i < 300 && box == null; i++)
                {
                    Thread.Sleep(100);
                    box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == ZalriTra.UranKey.Properties.Resources.KeyRegistrationError);
                }
                Assert.NotNull(box);
                // The text is read from the message box's private msgbox_text field before the box
                // is closed.
                var text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                // BeginInvoke runs Close on the program's thread, which owns the box; once the box
                // closes, the program can end and the join succeeds.
                box.BeginInvoke(new Action(box.Close));
                Assert.True(thread.Join(30000));
                Assert.StartsWith(ZalriTra.UranKey.Properties.Resources.FailedToWriteToRegistry, text);
            }
            finally
            {
                // Removing the blocker lets later tests create the key again.
                File.Delete(blocker);
            }
        }

        [Fact]
        public void WindowRegistersTheEnteredKeys()
        {
            FreshUran11().Dispose();
            // The form is driven directly on the test thread, without the entry point; clicking OK
            // is expected to write both values and dispose the form.
            var form = new UranKeyForm();
            form.Show();
            form.Controls["textLicenseKey"].Text = "TESTKEY";
            form.Controls["textProtectKey"].Text = "NOKEY";
            ((Button)form.Controls["buttonOK"]).PerformClick();
            Assert.True(form.IsDisposed);
            using (var key = Registry.LocalMachine.OpenSubKey(Subkey))
            {
                Assert.Equal("TESTKEY", key.GetValue("LicenseKey"));
                Assert.Equal("NOKEY", key.GetValue("Password"));
            }
        }

        [Fact]
        public void WindowCancelClosesIt()
        {
            var form = new UranKeyForm();
            form.Show();
            ((Button)form.Controls["buttonCancel"]).PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void WindowShowsTheKeyServerRefusalAndWritesNothing()
        {
            FreshUran11().Dispose();
            // Binding port 0 lets the OS pick a free port; the listener is stopped at once so the
            // key server can bind that port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            ZalriTra.UranKey.Properties.Settings.Default["KeyServerUrl"] = "http://127.0.0.1:" + port + "/";
            using (KeyServer.Program.Start(port))
            using (var form = new UranKeyForm())
            {
                form.Show();
                form.Controls["textLicenseKey"].Text = "TESTKEY";
                // The click runs inside MessageBoxes.Answer, and the texts it collects are
                // compared below.
                var shown = MessageBoxes.Answer(((Button)form.Controls["buttonOK"]).PerformClick);
                // Exactly one message is expected: the error title, ": " and the 403 text.
                Assert.Equal(new[] { ZalriTra.UranKey.Properties.Resources.KeyRegistrationError + ": " + ZalriTra.UranKey.Properties.Resources.Error403 }, shown);
            }
            using (var key = Registry.LocalMachine.OpenSubKey(Subkey))
            {
                Assert.Empty(key.GetValueNames());
            }
        }
    }
}

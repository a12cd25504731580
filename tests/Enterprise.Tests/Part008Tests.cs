/*
 * Runs the client's settings, login, download and upload dialogs against a server hosted in the
 * same process on a free loopback port. The constructor points XDG_CONFIG_HOME at a per-test temp
 * folder, then starts the server with two accounts and its data under that folder. Dispose undoes
 * all three steps, so each test starts with no saved settings and an empty store. Transport writes
 * the folder a host would produce and returns the Option naming it. Upload shows the upload dialog
 * and pumps messages until its status text appears. Private click handlers are called by
 * reflection with a null sender.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using PlanowServer;
using Xunit;
using Zalritra.Planow;
using Zalritra.Planow.Properties;

namespace Enterprise.Tests
{
    /// <summary>008: runs against the Planow+ stand-in hosted in-process; settings go to a temp XDG_CONFIG_HOME.</summary>
    public class Part008Tests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the Guid gives every test its own
        /// settings, server data and transport folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p008-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can put the variable back; passing null to SetEnvironmentVariable
        /// removes it again.
        /// </summary>
        private readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly PlanowService server;
        private readonly string url;

        public Part008Tests()
        {
            // Set before any settings are read or written, so the settings file lands under the
            // temp folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "cfg"));
            // Binding port 0 lets the OS choose a free loopback port; stopping the listener at
            // once frees that number for the server.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // Accounts are user:password with an optional third field, so only u1 carries one;
            // stored documents appear in the data folder named by project id, as 7.kzd.
            server = new PlanowService(port, Path.Combine(dir, "data"), new[] { "u1:pw1:admin", "u2:pw2" });
            server.Start();
            url = "http://127.0.0.1:" + port + "/planow/";
        }

        public void Dispose()
        {
            // The server is disposed before the folder that holds its data is deleted.
            server.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            Directory.Delete(dir, true);
        }

        /// <summary>A transport folder as the host writes it, downloaded by u1, and the Option read from it.</summary>
        private Option Transport(string user, string pwd, string serverUrl)
        {
            // Every call writes into the same transport folder, so a second call in one test
            // overwrites both tables; the refusal test relies on this in its final check.
            string transport = Path.Combine(dir, "transport");
            Directory.CreateDirectory(transport);
            // The URL, project id 7 and editing id 41 written here match the Option fields set
            // below.
            File.WriteAllText(Path.Combine(transport, "A_OHIDE.csv"), "RN,NAME,DES\n1,CORDOBA_URL," + serverUrl + "\n2,CORDOBA_PID,7\n3,CORDOBA_EDITING_ID,41\n");
            File.WriteAllText(Path.Combine(transport, "A_GLOBAL.csv"), "ID,NAME\n1,local\n");
            // DownloadUserId is always the encoded "u1", so an upload by u2 is refused unless the
            // test copies in the id a download wrote.
            return new Option(user) { Pwd = pwd, Url = serverUrl, Transport = transport, ProjectId = 7, VersionId = 1, EditingId = 41, DownloadUserId = PlanowUtils.GetCryptString("u1", "UTF-8") };
        }

        /// <summary>
        /// Searches child controls recursively and takes the first match; an unknown name throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static Control Find(Form form, string name) { return form.Controls.Find(name, true)[0]; }

        private static void Click(Form form, string handler)
        {
            // Runs the private handler directly, with null sender and empty args, so it works even
            // on a form that was never shown.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Shows the upload dialog and pumps its worker until the message starts with the text.</summary>
        private static UploadProcess Upload(Option option, string text)
        {
            UploadProcess form = new UploadProcess(option);
            form.Show();
            // Polls every 20 ms for at most 20 seconds; DoEvents lets the dialog's pending updates
            // to the message label run. On timeout the form is still returned, and the caller's
            // assertions fail.
            for (DateTime end = DateTime.Now.AddSeconds(20); !Find(form, "message").Text.StartsWith(text) && DateTime.Now < end; Thread.Sleep(20))
            {
                Application.DoEvents();
            }
            // The caller owns the returned form and disposes it.
            return form;
        }

        [Fact]
        public void SettingsAreSavedAndReadBackOnTheNextStart()
        {
            using (UserConfigurationForm form = new UserConfigurationForm())
            {
                form.Show();
                // Values typed into the settings form must survive to a fresh LoginForm and to the
                // static option read.
                Find(form, "userId").Text = "u1";
                Find(form, "password").Text = "pw1";
                ((NumericUpDown)Find(form, "timeOut")).Value = 5;
                ((CheckBox)Find(form, "chkVibleUserId")).Checked = true;
                // The submit handler is called directly, so the values are saved without a modal
                // loop.
                Click(form, "submitBtn_Click");
            }
            using (LoginForm login = new LoginForm())
            {
                // A new LoginForm reads the saved file and fills in both fields.
                Assert.Equal("u1", Find(login, "userId").Text);
                Assert.Equal("pw1", Find(login, "password").Text);
            }
            // The timeout of 5 set in the dialog comes back through Option.getOption.
            Assert.Equal(5, Option.getOption().Timeout);
        }

        [Fact]
        public void EmptyUserIdWarnsAndKeepsTheSettingsDialogOpenForCorrection()
        {
            using (UserConfigurationForm form = new UserConfigurationForm())
            using (System.Windows.Forms.Timer later = new System.Windows.Forms.Timer { Interval = 300 })
            {
                // Stays null unless the first, empty-user submit ran; it is then compared with the
                // single warning box.
                List<string> boxes = null;
                // Second step, 300 ms later: fill in the user id and submit again, which should
                // close the dialog with OK.
                later.Tick += (s, e) =>
                {
                    later.Stop();
                    Find(form, "userId").Text = "u1";
                    ((Button)Find(form, "submitBtn")).PerformClick();
                };
                // BeginInvoke delays the first step until ShowDialog's loop is running, so both
                // submits happen inside the modal dialog.
                form.Shown += (s, e) => form.BeginInvoke((Action)(() =>
                {
                    Find(form, "password").Text = "pw1";
                    // First submit with an empty user id; Answer collects the warning it raises as
                    // "title: text".
                    boxes = MessageBoxes.Answer(() => ((Button)Find(form, "submitBtn")).PerformClick());
                    later.Start();
                }));
                // OK can only come from the timer's submit, so this also shows the dialog stayed
                // open after the warning.
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(new[] { Resources.LANG_MSG_WARNING + ": " + Resources.LANG_MSG_ENTER_LOGINNAME }, boxes);
                // The password typed before the warning is still in the result.
                Assert.Equal("pw1", form.Result.Pwd);
            }
        }

        [Fact]
        public void UploadZipsTheTablesAndFollowsTheBatchToTheEnd()
        {
            // The folder names the local server, so the upload goes to project 7.
            Option option = Transport("u1", "pw1", url);
            using (UploadProcess form = Upload(option, "アップロードが完了しました。"))
            {
                // The releaseExclusion control is visible once the upload has finished.
                Assert.True(Find(form, "releaseExclusion").Visible);
            }
            // The temporary archive built in the transport folder is removed after the upload.
            Assert.False(File.Exists(Path.Combine(option.Transport, "upload.kzd")));
            // The server stores the document as data/7.kzd, and both tables must be inside it.
            using (ZipFile stored = ZipFile.Read(Path.Combine(dir, "data", "7.kzd")))
            {
                Assert.True(stored.ContainsEntry("A_GLOBAL.csv") && stored.ContainsEntry("A_OHIDE.csv"));
            }
        }

        [Fact]
        public void DownloadUnpacksTheStoredDocumentIntoTheTransportFolder()
        {
            Option option = Transport("u1", "pw1", url);
            // Builds the server's stored document directly, zipped with the client's own helper: a
            // server A_GLOBAL plus a third table the transport folder lacks.
            string source = Directory.CreateDirectory(Path.Combine(dir, "source")).FullName;
            File.WriteAllText(Path.Combine(source, "A_GLOBAL.csv"), "ID,NAME\n1,server\n");
            File.WriteAllText(Path.Combine(source, "A_OHIDE.csv"), "RN,NAME,DES\n1,CORDOBA_PID,7\n2,CORDOBA_UID,x\n3,CORDOBA_VID,1\n");
            File.WriteAllText(Path.Combine(source, "工程表.csv"), "ID\n1\n");
            PlanowUtils.CompressionZip(source, Path.Combine(dir, "data", "7.kzd"));
            using (LoginForm login = new LoginForm(option))
            {
                // A successful download disposes the login form.
                Click(login, "download_Click");
                Assert.True(login.IsDisposed);
            }
            // The server's A_GLOBAL replaces the local copy, and the extra table is added.
            Assert.Equal("ID,NAME\n1,server\n", File.ReadAllText(Path.Combine(option.Transport, "A_GLOBAL.csv")));
            Assert.True(File.Exists(Path.Combine(option.Transport, "工程表.csv")));
            // Skip(1) drops the header; the sorted RN column must be exactly 1, 2, 3, so A_OHIDE
            // ends with three rows and no repeated RN.
            Assert.Equal(new[] { "1", "2", "3" }, PlanowUtils.loadCsv(Path.Combine(option.Transport, "A_OHIDE.csv")).Cast<ArrayList>().Skip(1).Select(r => (string)r[0]).OrderBy(n => n));
        }

        [Fact]
        public void AnotherUserCanUploadWhatThatUserDownloaded()
        {
            // u1 uploads first so that project 7 exists on the server; the dialog is disposed at
            // once.
            Upload(Transport("u1", "pw1", url), "アップロードが完了しました。").Dispose();
            // Rewrites the same folder for u2, still with the encoded u1 as DownloadUserId.
            Option option = Transport("u2", "pw2", url);
            using (LoginForm login = new LoginForm(option))
            {
                Click(login, "download_Click");
            }
            // After u2's download, the DES of any CORDOBA_UID row becomes DownloadUserId; if there
            // are several, the last one wins.
            foreach (ArrayList row in PlanowUtils.loadCsv(Path.Combine(option.Transport, "A_OHIDE.csv")))
            {
                if ((string)row[1] == "CORDOBA_UID") option.DownloadUserId = (string)row[2];
            }
            using (UploadProcess form = Upload(option, "アップロードが完了しました。"))
            {
                // Upload returns even on timeout, so this assert is what fails if the completion
                // text never came.
                Assert.StartsWith("アップロードが完了しました。", Find(form, "message").Text);
            }
        }

        [Fact]
        public void WrongPasswordOtherUserAndMissingUrlAreRefused()
        {
            // With a wrong password the download is refused, and the status shows the bad-login
            // text.
            using (LoginForm login = new LoginForm(Transport("u1", "bad", url)))
            {
                Click(login, "download_Click");
                Assert.Equal(Resources.LANG_MSG_LOGINBAD, Find(login, "status").Text);
            }
            // With an empty URL, upload_Click stops with the no-data status.
            using (LoginForm login = new LoginForm(Transport("u1", "pw1", "")))
            {
                Click(login, "upload_Click");
                Assert.Equal(Resources.LANG_MSG_NO_PLANOWDATA, Find(login, "status").Text);
            }
            // u2 uploading a folder whose DownloadUserId is u1's is refused as a user mismatch.
            using (UploadProcess form = Upload(Transport("u2", "pw2", url), Resources.LANG_MSG_USER_MISSMATCH_NOUPLOAD))
            {
                Assert.Equal(Resources.LANG_MSG_USER_MISSMATCH_NOUPLOAD, Find(form, "message").Text);
            }
            // Nothing listens on port 1 of loopback, so the connection fails.
            using (UploadProcess form = Upload(Transport("u1", "pw1", "http://127.0.0.1:1/"), Resources.LANG_MSG_FAIL_CONNECT_SERVER))
            {
                Assert.Equal(Resources.LANG_MSG_FAIL_CONNECT_SERVER, Find(form, "message").Text);
            }
            // None of the four attempts changed the local table or stored anything on the server.
            Assert.Equal("ID,NAME\n1,local\n", File.ReadAllText(Path.Combine(dir, "transport", "A_GLOBAL.csv")));
            Assert.False(File.Exists(Path.Combine(dir, "data", "7.kzd")));
        }

        [Fact]
        public void ZipEntryOutsideTheFolderIsNotExtracted()
        {
            string zipPath = Path.Combine(dir, "evil.kzd");
            using (ZipFile zip = new ZipFile())
            {
                // The entry name climbs one level above the extraction folder.
                zip.AddEntry("../evil.csv", "x");
                zip.Save(zipPath);
            }
            // Extraction must throw InvalidDataException instead of writing the entry.
            Assert.Throws<InvalidDataException>(() => PlanowUtils.ExtractZip(zipPath, Directory.CreateDirectory(Path.Combine(dir, "out")).FullName));
            // out sits directly in dir, so the escaping entry would have landed here.
            Assert.False(File.Exists(Path.Combine(dir, "evil.csv")));
        }

        [Fact]
        public void DamagedSettingsFileGivesTheDefaults()
        {
            string path = PlanowUtils.GetUserConfigurationFile();
            // A string saved with SaveToBinaryFile sits where the settings file belongs.
            PlanowUtils.SaveToBinaryFile("not a configuration", path);
            // Both bad files fall back to the default timeout of 20.
            Assert.Equal(20, PlanowUtils.GetUserConfiguration().Timeout);
            // Next comes text that is not in the binary format at all.
            File.WriteAllText(path, "garbage");
            Assert.Equal(20, PlanowUtils.GetUserConfiguration().Timeout);
        }
    }
}

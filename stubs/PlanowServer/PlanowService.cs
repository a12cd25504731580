// Stand-in for the Planow+ web service that 008 (Zalritra.Planow) uploads to and downloads from.
// HTTP on 127.0.0.1; the action is the last path segment, so any base URL ending in "/" works.
// Users come from the command line; uploaded documents (.kzd = zip of the table CSVs) are kept in
// the data folder as <project id>.kzd, and a download hands back a copy of the latest one whose
// A_OHIDE CORDOBA_UID is the MD5 hex of the downloading user's id.
// The pre-check ({"login":bool,"editable":bool}) and the download-address action are named by 008's
// LoginForm (PRECHECK_ACTION, DOWNLOAD_ACTION); the repository gives no names for them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Ionic.Zip;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using Newtonsoft.Json.Linq;

namespace PlanowServer
{
    public class PlanowService : IDisposable
    {
        private static readonly Encoding Sjis = Encoding.GetEncoding("shift_jis");
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private const string LoginBad = "ユーザIDまたはパスワードが違います。";

        private class Batch
        {
            public int Status = 1;
            public string Message = "待機中です。";
            public bool ContinuousEditing;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly string dataDir;
        private readonly Dictionary<string, string[]> users = new Dictionary<string, string[]>();
        private readonly Dictionary<int, Batch> batches = new Dictionary<int, Batch>();
        private readonly Dictionary<int, int> locks = new Dictionary<int, int>();
        private readonly Dictionary<string, string> downloads = new Dictionary<string, string>();

        /// <param name="users">"id:password" or "id:password:admin"</param>
        public PlanowService(int port, string dataDir, IEnumerable<string> users)
        {
            this.dataDir = dataDir;
            Directory.CreateDirectory(dataDir);
            foreach (string user in users)
            {
                string[] p = user.Split(':');
                this.users[p[0]] = p;
            }
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Handle(HttpListenerContext ctx)
        {
            try
            {
                byte[] body;
                using (MemoryStream ms = new MemoryStream())
                {
                    ctx.Request.InputStream.CopyTo(ms);
                    body = ms.ToArray();
                }
                string path = ctx.Request.Url.AbsolutePath;
                string action = path.Substring(path.LastIndexOf('/') + 1);
                JObject reply;
                if (path.StartsWith("/files/"))
                {
                    string file;
                    lock (downloads)
                    {
                        downloads.TryGetValue(action, out file);
                    }
                    Send(ctx, file == null ? 404 : 200, file == null ? new byte[0] : File.ReadAllBytes(file));
                    return;
                }
                bool multipart = (ctx.Request.ContentType ?? "").StartsWith("multipart/form-data");
                Dictionary<string, string> f = multipart ? ParseMultipart(ctx.Request.ContentType, body) : ParseForm(Encoding.UTF8.GetString(body));
                bool login = f.ContainsKey("userId") && f.ContainsKey("password") && users.ContainsKey(f["userId"]) && users[f["userId"]][1] == f["password"];
                switch (action)
                {
                    case "isAdministratorAction.action":
                        reply = login ? new JObject { ["admin"] = users[f["userId"]].Length > 2 && users[f["userId"]][2] == "admin" } : new JObject { ["message"] = LoginBad };
                        break;
                    case "uploadFromKotezuAction.action":
                        reply = Upload(f, login);
                        break;
                    case "showStatusActionFromPlanowPlus.action":
                        reply = Status(int.Parse(f["batchId"]), login);
                        break;
                    case "releaseExclusionAction.ajax.action":
                        reply = new JObject { ["message"] = login && Release(int.Parse(f["projectId"]), int.Parse(f["editingId"])) ? "" : "排他を解除できませんでした。" };
                        break;
                    case "preCheckAction.action":
                        reply = new JObject { ["login"] = login, ["editable"] = Editable(int.Parse(f["projectId"]), int.Parse(f["editingId"])) };
                        break;
                    case "downloadToKotezuAction.action":
                        string doc = Path.Combine(dataDir, f["projectId"] + ".kzd");
                        reply = new JObject { ["message"] = login ? "工程表がありません。" : LoginBad };
                        if (login && File.Exists(doc))
                        {
                            string token = Guid.NewGuid().ToString("N");
                            lock (downloads)
                            {
                                downloads[token] = Stamp(doc, Path.Combine(dataDir, token + ".kzd"), f["userId"]);
                            }
                            reply = new JObject { ["downloadFileUrl"] = "http://" + ctx.Request.Url.Authority + "/files/" + token };
                        }
                        Send(ctx, 200, Sjis.GetBytes(reply.ToString()));
                        return;
                    default:
                        Send(ctx, 404, new byte[0]);
                        return;
                }
                Send(ctx, 200, Encoding.UTF8.GetBytes(reply.ToString()));
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                Send(ctx, 500, Encoding.UTF8.GetBytes(ex.Message));
            }
        }

        private JObject Upload(Dictionary<string, string> f, bool login)
        {
            if (!login || !f.ContainsKey("file"))
            {
                return new JObject { ["batchId"] = 0, ["message"] = login ? "ファイルがありません。" : LoginBad, ["updatedFlg"] = false };
            }
            byte[] kzd = Latin1.GetBytes(f["file"]);
            bool keepLock = f.ContainsKey("continueExclusion") && f["continueExclusion"] == "true";
            Batch batch = new Batch();
            int id;
            lock (batches)
            {
                id = batches.Count + 1;
                batches[id] = batch;
            }
            ThreadPool.QueueUserWorkItem(_ => Process(batch, kzd, keepLock));
            return new JObject { ["batchId"] = id, ["message"] = "", ["updatedFlg"] = true };
        }

        /// <summary>Checks the document (a zip holding A_OHIDE.csv with CORDOBA_PID) and stores it.</summary>
        private void Process(Batch batch, byte[] kzd, bool keepLock)
        {
            batch.Message = "取り込み中です。";
            batch.Status = 2;
            try
            {
                string received = Path.Combine(dataDir, Guid.NewGuid().ToString("N") + ".kzd");
                File.WriteAllBytes(received, kzd);
                var document = new KZDocument();
                new KZCommand(document).LoadDocument(received);
                Dictionary<string, string> ohide = document.GetOhides().ToDictionary(o => o.Key, o => o.Value);
                int projectId = int.Parse(ohide["CORDOBA_PID"]);
                string stored = Path.Combine(dataDir, projectId + ".kzd");
                File.Delete(stored);
                File.Move(received, stored);
                if (keepLock && ohide.ContainsKey("CORDOBA_EDITING_ID"))
                {
                    lock (locks)
                    {
                        locks[projectId] = int.Parse(ohide["CORDOBA_EDITING_ID"]);
                    }
                    batch.ContinuousEditing = true;
                }
                batch.Message = "アップロードが完了しました。";
                batch.Status = 3;
            }
            catch (Exception ex)
            {
                batch.Message = "工程表を取り込めませんでした。(" + ex.Message + ")";
                batch.Status = 4;
            }
        }

        /// <summary>Writes the served copy of the document, its A_OHIDE CORDOBA_UID the MD5 hex of the downloading user's id.</summary>
        private static string Stamp(string doc, string served, string userId)
        {
            using (ZipFile zip = ZipFile.Read(doc, new ReadOptions { Encoding = Sjis }))
            {
                ZipEntry entry = zip["A_OHIDE.csv"];
                List<string> lines;
                using (var reader = new StreamReader(entry.OpenReader()))
                    lines = reader.ReadToEnd().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l != "").ToList();
                string uid = ",CORDOBA_UID," + string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(userId)).Select(b => b.ToString("x2")));
                // The row keeps its own number; a new one takes the next free number.
                int at = lines.FindIndex(l => l.Split(',')[1] == "CORDOBA_UID");
                if (at < 0)
                    lines.Add((lines.Skip(1).Select(l => int.TryParse(l.Split(',')[0], out int rn) ? rn : 0).DefaultIfEmpty(0).Max() + 1) + uid);
                else
                    lines[at] = lines[at].Split(',')[0] + uid;
                zip.UpdateEntry(entry.FileName, string.Join("\n", lines) + "\n", new UTF8Encoding(false));
                zip.Save(served);
            }
            return served;
        }

        private JObject Status(int batchId, bool login)
        {
            Batch batch;
            lock (batches)
            {
                batches.TryGetValue(batchId, out batch);
            }
            if (!login || batch == null)
            {
                batch = new Batch { Status = 4, Message = login ? "バッチがありません。" : LoginBad };
            }
            return new JObject
            {
                ["batchId"] = batchId, ["status"] = batch.Status, ["pollingInterval"] = 1,
                ["progressMessage"] = batch.Message, ["continuousEditing"] = batch.ContinuousEditing,
            };
        }

        private bool Editable(int projectId, int editingId)
        {
            lock (locks)
            {
                int holder;
                return !locks.TryGetValue(projectId, out holder) || holder == editingId;
            }
        }

        private bool Release(int projectId, int editingId)
        {
            lock (locks)
            {
                int holder;
                return locks.TryGetValue(projectId, out holder) && holder == editingId && locks.Remove(projectId);
            }
        }

        private static Dictionary<string, string> ParseForm(string body)
        {
            Dictionary<string, string> f = new Dictionary<string, string>();
            foreach (string pair in body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                f[Uri.UnescapeDataString(kv[0].Replace('+', ' '))] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : "";
            }
            return f;
        }

        /// <summary>Text fields decoded as Shift_JIS; the "file" field kept as Latin-1 (one char a byte).</summary>
        private static Dictionary<string, string> ParseMultipart(string contentType, byte[] body)
        {
            string boundary = contentType.Substring(contentType.IndexOf("boundary=") + 9).Trim('"');
            Dictionary<string, string> f = new Dictionary<string, string>();
            string text = "\r\n" + Latin1.GetString(body);
            foreach (string part in text.Split(new[] { "\r\n--" + boundary }, StringSplitOptions.None).Skip(1))
            {
                int end = part.IndexOf("\r\n\r\n");
                if (part.StartsWith("--") || end < 0)
                {
                    break;
                }
                string name = Regex.Match(part.Substring(0, end), "name=\"([^\"]*)\"").Groups[1].Value;
                string value = part.Substring(end + 4);
                f[name] = name == "file" ? value : Sjis.GetString(Latin1.GetBytes(value));
            }
            return f;
        }

        private static void Send(HttpListenerContext ctx, int status, byte[] data)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.Close();
        }
    }
}

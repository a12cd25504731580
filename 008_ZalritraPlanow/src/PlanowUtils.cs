/*
 * Carries the program's file and HTTP work: reading CSV settings, sending a file as multipart form
 * data, form posts for the administrator check, status polling, the pre-check and lock release, a
 * two-step download, zipping and unzipping with Shift_JIS entry names, and storing the user
 * configuration with BinaryFormatter. Every server call takes its credentials and ids from an
 * Option. All of them except PreCheck and DownloadKoutezu append an action name directly to the
 * given base URL with no separator. GetUserConfiguration reads what SaveToBinaryFile wrote,
 * through LoadFromBinaryFile.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using Ionic.Zip;
using Newtonsoft.Json.Linq;
using NLog;
using Zalritra.Planow.Properties;

namespace Zalritra.Planow
{
    public class PlanowUtils
    {
        private static Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Reads the whole file with the StreamReader default encoding and parses it. Any
        /// exception, from a missing file to an unclosed quote in the parser, yields an empty list,
        /// so callers can't tell a missing file from an empty one.
        /// </summary>
        public static ArrayList loadCsv(String path)
        {
            try
            {
                using (StreamReader sr = new StreamReader(path)) {
                    String csvText = sr.ReadToEnd();
                    return CSVAnalyzer.CsvToArrayList(csvText);

                }
            }
            catch
            {
                return new ArrayList();
            }
        }

        /// <summary>
        /// Builds the body in this order: an empty comment field and the file part headers, the raw
        /// file bytes, then userId, password and continueExclusion=true fields, then the closing
        /// delimiter. The texts are Shift_JIS-encoded before the request stream opens, because
        /// ContentLength needs their byte counts first. The UTF-8 reply goes to UploadResultParser.
        /// </summary>
        public static UploadResult UploadKoutezu(String filePath, String url, Option option)
        {
            String fileName = System.IO.Path.GetFileName(filePath);

            Encoding enc = Encoding.GetEncoding("shift_jis");
            // The boundary is the millisecond tick count written as decimal digits.
            string boundary = Environment.TickCount.ToString();

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "uploadFromKotezuAction.action");

            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            // HttpWebRequest.Timeout is in milliseconds and Option.Timeout counts minutes, so 20
            // gives 1,200,000 ms.
            request.Timeout = 60000 * option.Timeout;

            string multipartBeginFileName = "";

            // The comment part has an empty value: its final CRLF starts the delimiter of the file
            // part.
            multipartBeginFileName = "--" + boundary + "\r\n" +
                                     "Content-Disposition: form-data; name=\"comment\"" + "\r\n\r\n" + "\r\n" +
                                     "--" + boundary + "\r\n" +
                                     "Content-Disposition: form-data; name=\"file\"; filename=\"" + fileName + "\"" +
                                     "\r\n" + "Content-Type: application/octet-stream" + "\r\n" +
                                     "Content-Transfer-Encoding: binary" + "\r\n" + "\r\n";


            byte[] multipartBeginFileNameData = enc.GetBytes(multipartBeginFileName);

            // The first text is already encoded above, so the variable is reused for the fields
            // sent after the file; the first of them also closes the file content.
            multipartBeginFileName = CreateMultipartFromParameter(boundary, "userId", option.UserId);
            multipartBeginFileName += CreateMultipartFromParameter(boundary, "password", option.Pwd);
            multipartBeginFileName += CreateMultipartFromParameter(boundary, "continueExclusion", "true");

            byte[] multipartBeginFileNameData2 = enc.GetBytes(multipartBeginFileName);

            string multipartEnd = "\r\n--" + boundary + "--\r\n";

            byte[] multipartEndData = enc.GetBytes(multipartEnd);

            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);

            // Must equal the bytes written below, or the request fails.
            request.ContentLength = multipartBeginFileNameData.Length + multipartBeginFileNameData2.Length +
                                    multipartEndData.Length + fileStream.Length;

            Stream stream = request.GetRequestStream();

            stream.Write(multipartBeginFileNameData, 0, multipartBeginFileNameData.Length);

            byte[] buf = new byte[4096];
            int size = 0;

            while ((size = fileStream.Read(buf, 0, buf.Length)) > 0)
            {
                stream.Write(buf, 0, size);
            }

            fileStream.Close();

            stream.Write(multipartBeginFileNameData2, 0, multipartBeginFileNameData2.Length);
            stream.Write(multipartEndData, 0, multipartEndData.Length);

            stream.Close();

            // GetResponse throws WebException when the server answers with an error status.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);

            string responseText = sr.ReadToEnd();
            sr.Close();

            return UploadResultParser.Parse(responseText);
        }

        /// <summary>
        /// パラメータをマルチパート形式で作成する。
        /// </summary>
        /// <param name="boundary">境界文字列</param>
        /// <param name="paramName">パラメータ名</param>
        /// <param name="paramValue">パラメータ値</param>
        /// <returns>作成されたマルチパート</returns>
        public static string CreateMultipartFromParameter(string boundary, string paramName, string paramValue)
        {
            // Each part begins with CRLF, so it also ends the content of the part before it, and
            // the value is appended as is. Example: boundary 123, name userId, value u gives
            // CRLF--123 CRLF, the Content-Disposition line with name="userId", CRLF CRLF, then u.
            StringBuilder multipart = new StringBuilder();

            multipart.Append("\r\n--").Append(boundary).Append("\r\n")
                     .Append("Content-Disposition: form-data; name=\"").Append(paramName).Append("\"\r\n\r\n")
                     .Append(paramValue);


            return multipart.ToString();
        }

        /// <summary>
        /// UploadValues posts userId, password and projectId as a url-encoded form; the UTF-8 reply
        /// is returned as a JObject.
        /// </summary>
        public static JObject IsAdministrator(String url, Option option)
        {
            WebClient client = new WebClient();


            System.Collections.Specialized.NameValueCollection values = new System.Collections.Specialized.NameValueCollection();
            values.Add("userId", option.UserId);
            values.Add("password", option.Pwd);
            values.Add("projectId", option.ProjectId.ToString());
            byte[] resultBytes = client.UploadValues(url + "isAdministratorAction.action", values);
            client.Dispose();
            return JObject.Parse(Encoding.UTF8.GetString(resultBytes));
        }

        public static UploadStatus GetUploadStatus(String url, Option option, int batchId, bool isCanceled)
        {
            WebClient client = new WebClient();

            System.Collections.Specialized.NameValueCollection values = new System.Collections.Specialized.NameValueCollection();
            values.Add("userId", option.UserId);
            values.Add("password", option.Pwd);
            values.Add("batchId", batchId.ToString());
            // bool.ToString sends True or False with a capital first letter.
            values.Add("canceled", isCanceled.ToString());

            byte[] resultBytes = client.UploadValues(url + "showStatusActionFromPlanowPlus.action", values);
            client.Dispose();

            return UploadStatusParser.Parse(Encoding.UTF8.GetString(resultBytes));
        }

        /// <summary>
        /// アップロード直前の再チェック
        /// </summary>
        public static JObject PreCheck(string url, Option option)
        {
            WebClient client = new WebClient();

            System.Collections.Specialized.NameValueCollection values = new System.Collections.Specialized.NameValueCollection();
            values.Add("userId", option.UserId);
            values.Add("password", option.Pwd);
            values.Add("projectId", option.ProjectId.ToString());
            values.Add("versionId", option.VersionId.ToString());
            values.Add("editingId", option.EditingId.ToString());

            // Unlike the other calls, url is used as given, so the caller passes the full action
            // address; editingId is sent as well.
            byte[] resultBytes = client.UploadValues(url, values);
            client.Dispose();

            return JObject.Parse(Encoding.UTF8.GetString(resultBytes));
        }

        public static void DownloadKoutezu(String url, String filePath, Option option)
        {

            Encoding enc = Encoding.GetEncoding("shift_jis");

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

            // A null user id or password becomes empty. EscapeDataString percent-encodes every
            // non-ASCII character and the ids are decimal, so the text is pure ASCII and its
            // length equals the byte count sent; ProjectId -1 gives projectId=-1.
            string postData = "userId=" + Uri.EscapeDataString(option.UserId ?? "") + "&" + "password=" + Uri.EscapeDataString(option.Pwd ?? "")
                              + "&" + "projectId=" + option.ProjectId + "&" + "versionId=" + option.VersionId;

            request.Method = "POST";

            request.ContentType = "application/x-www-form-urlencoded";

            request.ContentLength = postData.Length;

            // バイト配列にエンコードする
            byte[] buffer = Encoding.ASCII.GetBytes(postData);

            Stream st = request.GetRequestStream();
            st.Write(buffer, 0, buffer.Length);
            st.Close();

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            // This reply is read as Shift_JIS, unlike the UTF-8 replies of the other calls.
            StreamReader sr = new StreamReader(response.GetResponseStream(), enc);

            string responseText = sr.ReadToEnd();
            sr.Close();
        
            // The JSON reply names a second URL, which WebClient then fetches into filePath.
            string downloadUrl = DownloadResponseParser.Parse(responseText).DownloadFileUrl;

            WebClient webclient = new WebClient();

            //ファイルのダウンロード
            webclient.DownloadFile(downloadUrl, filePath);
            webclient.Dispose();
        }

        /// <summary>
        /// Posts the same fields as PreCheck to releaseExclusionAction.ajax.action and returns the
        /// JSON reply.
        /// </summary>
        public static JObject ReleaseExclusion(String url, Option option)
        {
            WebClient client = new WebClient();

            System.Collections.Specialized.NameValueCollection values = new System.Collections.Specialized.NameValueCollection();
            values.Add("userId", option.UserId);
            values.Add("password", option.Pwd);
            values.Add("projectId", option.ProjectId.ToString());
            values.Add("versionId", option.VersionId.ToString());
            values.Add("editingId", option.EditingId.ToString());
            byte[] resultBytes = client.UploadValues(url + "releaseExclusionAction.ajax.action", values);
            client.Dispose();
            return JObject.Parse(Encoding.UTF8.GetString(resultBytes));
        }

        /// <summary>
        /// 展開
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="extractPath"></param>
        public static void ExtractZip(String filePath, String extractPath) {
            using (ZipFile zip = ZipFile.Read(filePath, new ReadOptions { Encoding = System.Text.Encoding.GetEncoding("shift_jis") })) {

                // Every entry is resolved against the full base folder before anything is written,
                // and one entry outside it throws InvalidDataException. With base C:\out, entry
                // ..\x.csv resolves to C:\x.csv and fails, while sub\a.csv gives C:\out\sub\a.csv
                // and passes. Adding the separator keeps C:\output from matching C:\out; trimming
                // lets C:\out\ equal C:\out.
                string baseDir = Path.GetFullPath(string.IsNullOrEmpty(extractPath) ? "." : extractPath)
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                foreach (ZipEntry entry in zip)
                {
                    string target = Path.GetFullPath(Path.Combine(baseDir, entry.FileName))
                        .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                    if (!string.Equals(target, baseDir, StringComparison.OrdinalIgnoreCase) &&
                        !target.StartsWith(baseDir + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new InvalidDataException("Zip entry is outside the extraction folder: " + entry.FileName);
                    }
                }

                // Files that already exist are overwritten without a prompt.
                zip.ExtractExistingFile = Ionic.Zip.ExtractExistingFileAction.OverwriteSilently;
                zip.ExtractAll(extractPath);
            }
        }

        /// <summary>
        /// CompressionZip
        /// </summary>
        /// <param name="compressionPath"></param>
        /// <param name="zipFile"></param>
        public static void CompressionZip(String compressionPath, String zipFile)
        {
            // Only files directly in the folder are listed. The suffix test is case-sensitive, so
            // .CSV files are skipped, and the empty directory argument puts each file at the zip
            // root.
            string[] files = System.IO.Directory.GetFiles(compressionPath);

            using (ZipFile zip = new ZipFile(System.Text.Encoding.GetEncoding("shift_jis"))) {
                zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;

                foreach (string s in files)
                {
                    if (s.EndsWith(".csv"))
                    {
                        zip.AddFile(s,"");
                    }
                }
                zip.Save(zipFile);
            }
        }

        /// <summary>
        /// ユーザ設定ファイルのパスを返します。
        /// </summary>
        /// <returns></returns>
        public static string GetUserConfigurationFile()
        {
            // Appends a fixed relative path to the roaming application-data folder; whether the
            // file exists is not checked here.
            string docPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string filePath = docPath + @"\ZALRITRA\Kouteizu\Planow+\planowplus.config";

            return filePath;
        }

        /// <summary>
        /// ユーザ設定を取得します。
        /// ユーザ設定が保存されているファイルがない場合は既定のユーザ設定を返します。
        /// ユーザ設定が保存されているファイルが壊れいる場合既定のユーザ設定を返します。
        /// </summary>
        /// <returns></returns>
        public static UserConfiguration GetUserConfiguration()
        {
            UserConfiguration uc;
            string path = GetUserConfigurationFile();

            // A missing file, or a file that deserializes to anything other than
            // UserConfiguration, gives a new UserConfiguration with a 20-minute timeout. I/O
            // errors while reading are not caught.
            if (!File.Exists(path))
            {
                uc = new UserConfiguration();
                uc.Timeout = 20;
            }
            else
            {
                object obj = LoadFromBinaryFile(path);
                if (obj.GetType() == typeof(UserConfiguration))
                {
                    uc = (UserConfiguration)obj;
                }
                else
                {
                    uc = new UserConfiguration();
                    uc.Timeout = 20;
                }
            }

            return uc;
        }

        /// <summary>
        /// バイナリファイルからオブジェクトを復元します。
        /// </summary>
        /// <param name="path">バイナリファイルのパス</param>
        /// <returns>バイナリファイルから復元したオブジェクト</returns>
        public static object LoadFromBinaryFile(string path)
        {
            FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read);
            BinaryFormatter bf = new BinaryFormatter();

            using (fs)
            {
                try
                {
                    // On a SerializationException the error is logged and a plain object is
                    // returned, which GetUserConfiguration's type check turns into the default
                    // configuration.
                    return bf.Deserialize(fs);
                }
                catch (SerializationException ex)
                {
                    Logger.ErrorException(Resources.LANG_MSG_FAILD_READ_LOGINDATA, ex);
                    return new object();
                }
            }
        }

        /// <summary>
        /// オブジェクトをバイナリファイルに保存します。
        /// 保存対象のオブジェクトはシリアライズ可能(SerializableAttribute)である必要があります。
        /// </summary>
        /// <param name="obj">バイナリファイルに保存するオブジェクト</param>
        /// <param name="path">バイナリファイルのパス</param>
        public static void SaveToBinaryFile(object obj, string path)
        {
            // The folder is the text before the last backslash; a path without one makes Substring
            // throw ArgumentOutOfRangeException.
            String dir = path.Substring(0, path.LastIndexOf("\\"));

            if (!(Directory.Exists(dir)))
            {
                Directory.CreateDirectory(dir);
            }

            // FileMode.Create replaces any existing file with the new content.
            FileStream fs = new FileStream(path,
                FileMode.Create,
                FileAccess.Write);

            BinaryFormatter bf = new BinaryFormatter();

            // binファイルにserializeして保存する
            bf.Serialize(fs, obj);

            fs.Close();

        }

        /// <summary>
        /// 指定した文字列のmd5ハッシュを16進数文字列で返す。
        /// </summary>
        /// <param name="str">対象文字列</param>
        /// <param name="encoding">エンコード文字列</param>
        /// <returns>ハッシュ値の文字列</returns>
        public static string GetCryptString(String str, String encoding)
        {
            //文字列をbyte型配列に変換
            byte[] inputBytes = System.Text.Encoding.GetEncoding(encoding).GetBytes(str);

            //MD5CryptoServiceProviderオブジェクトを作成
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

            //ハッシュ値を計算
            byte[] bytes = md5.ComputeHash(inputBytes);

            //byte型配列を16進数の文字列に変換
            StringBuilder result = new StringBuilder();
            // Each byte becomes two lowercase hex digits, so byte 10 is 0a and the 16-byte MD5
            // hash gives 32 characters.
            for (int i = 0; i < bytes.Length; i++)
            {
                result.Append(bytes[i].ToString("x2"));
            }

            //結果を返す
            return result.ToString();
        }
    }
}

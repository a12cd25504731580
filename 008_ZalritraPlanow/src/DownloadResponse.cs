using Newtonsoft.Json.Linq;

namespace Zalritra.Planow
{
    /// <summary>
    /// ダウンロードレスポンスクラス
    /// </summary>
    public class DownloadResponse
    {
        /// <summary>
        /// ダウンロード先URL
        /// </summary>
        public string DownloadFileUrl { get; set; }
    }
}

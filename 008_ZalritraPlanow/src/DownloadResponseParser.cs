/*
 * Turns a JSON response body into a DownloadResponse by reading its downloadFileUrl property as a
 * string; JObject.Parse throws when the body is not a JSON object.
 */
using Newtonsoft.Json.Linq;

namespace Zalritra.Planow
{
    /// <summary>
    /// ダウンロードレスポンス解析クラス
    /// </summary>
    public sealed class DownloadResponseParser
    {
        /// <summary>
        /// レスポンスを解析する。
        /// </summary>
        /// <param name="responseText">解析対象のレスポンス</param>
        /// <returns>解析結果</returns>
        public static DownloadResponse Parse(string responseText)
        {
            JObject jObj = JObject.Parse(responseText);
            DownloadResponse response = new DownloadResponse();
            response.DownloadFileUrl = jObj["downloadFileUrl"].Value<string>();

            return response;
        }
    }
}

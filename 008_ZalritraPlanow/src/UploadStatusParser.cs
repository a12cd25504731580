/*
 * Turns a status-poll JSON body into an UploadStatus, reading the batch id, status code, polling
 * interval and progress message.
 */
using Newtonsoft.Json.Linq;

namespace Zalritra.Planow
{
    /// <summary>
    /// アップロード状態解析クラス
    /// </summary>
    public sealed class UploadStatusParser
    {
        /// <summary>
        /// レスポンスを解析する。
        /// </summary>
        /// <param name="responseText">解析対象のレスポンス</param>
        /// <returns>解析結果</returns>
        public static UploadStatus Parse(string responseText)
        {
            JObject jObj = JObject.Parse(responseText);

            UploadStatus status = new UploadStatus();

            bool continuousEditing = false;
            JToken continuousEditingToken;
            // continuousEditing is optional and stays false when the body lacks it.
            if (jObj.TryGetValue("continuousEditing", out continuousEditingToken))
            {
                continuousEditing = continuousEditingToken.Value<bool>();
            }

            // These four properties are read without a presence check, unlike continuousEditing.
            status.BatchId = jObj["batchId"].Value<int>();
            status.Status = jObj["status"].Value<int>();
            status.PollingInterval = jObj["pollingInterval"].Value<int>();
            status.ProgressMessage = jObj["progressMessage"].Value<string>();
            status.ContinuousEditing = continuousEditing;

            return status;
        }
    }
}

/*
 * Turns the JSON text of an upload response into an UploadResult by reading its batchId, message
 * and updatedFlg keys.
 */
namespace Zalritra.Planow {
    using Newtonsoft.Json.Linq;

    public sealed class UploadResultParser {
        public static UploadResult Parse(string responseText) {
            // JObject.Parse throws on malformed JSON, so no partly filled result is ever returned.
            JObject o = JObject.Parse(responseText);
            UploadResult result = new UploadResult() {
                batchId = o["batchId"].Value<int>(),
                message = o["message"].Value<string>(),
                updatedFlg = o["updatedFlg"].Value<bool>(),
            };
            return result;
        }
    }
}

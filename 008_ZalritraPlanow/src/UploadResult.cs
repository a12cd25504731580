/*
 * Holds the batch id, message and updated flag that the parser reads from an upload response.
 */
namespace Zalritra.Planow {
    public class UploadResult {
        public int batchId { get; set; }
        public string message { get; set; }
        public bool updatedFlg { get; set; }
    }
}

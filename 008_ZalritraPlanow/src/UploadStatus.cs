using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Zalritra.Planow
{
    /// <summary>
    /// アップロード状態クラス
    /// </summary>
    public class UploadStatus
    {
        /// <summary>
        /// バッチID
        /// </summary>
        public int BatchId { get; set; }

        /// <summary>
        /// ステータス
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// ポーリング間隔
        /// </summary>
        public int PollingInterval { get; set; }

        /// <summary>
        /// 進捗メッセージ
        /// </summary>
        public String ProgressMessage { get; set; }

        /// <summary>
        /// 結果メッセージ
        /// </summary>
        public List<String> ResultMessage { get; set; }

        /// <summary>
        /// 連続編集フラグ
        /// </summary>
        public bool ContinuousEditing { get; set; }
    }
}

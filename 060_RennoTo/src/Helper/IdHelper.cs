namespace RennoTo.Helper
{
    /// <summary>
    /// 部品ID・メッセージIDの送信用フォーマット
    /// （NP-VE1700/L5700 のマルチ配信を考慮し、"FP" で始まる ID は後ろの "FP_" からに揃える。
    ///  PJAWService 側の DB アップロードデータ作成と同じ規則）
    /// </summary>
    public static class IdHelper
    {
        /// <summary>
        /// 部品IDを送信用に変換する。null・空は空文字。
        /// </summary>
        public static string FormatPartId(string partsId)
        {
            if (string.IsNullOrEmpty(partsId))
            {
                return string.Empty;
            }
            if (partsId.StartsWith("FP"))
            {
                int index = partsId.IndexOf("FP_");
                if (index > 0)
                {
                    return partsId.Remove(0, index);
                }
            }
            return partsId;
        }

        /// <summary>
        /// メッセージIDを送信用に変換する（部品IDと同じ規則）
        /// </summary>
        public static string FormatMessageId(string messageId)
        {
            return FormatPartId(messageId);
        }
    }
}

using TALTEREL.Resource;

namespace TALTEREL.Gui
{
    /// <summary>
    /// エラーメッセージ取得
    /// </summary>
    public static class ErrorMessage
    {
        /// <summary>
        /// Text of an error id: the resource string "ErrorMessage.&lt;id name&gt;", the same key
        /// the GUIs use for their own error texts.
        /// </summary>
        public static string GetErrorMessage(ErrorId errorId)
        {
            return ResourceManager.Instance.GetString("ErrorMessage." + errorId.ToString());
        }
    }
}

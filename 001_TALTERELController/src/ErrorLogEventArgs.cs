using System;
using TALTEREL.ErrorLog;

namespace TALTEREL.Controller
{
    /// <summary>
    /// エラーログ履歴の取得完了イベントのデータ
    /// </summary>
    public class ErrorLogLoadCompletedEventArgs : EventArgs
    {
        private readonly ErrorId _result;
        private readonly ErrorLogList _logList;

        /// <summary>取得結果</summary>
        public ErrorId Result { get { return _result; } }

        /// <summary>取得したエラーログ(失敗時は null)</summary>
        public ErrorLogList LogList { get { return _logList; } }

        public ErrorLogLoadCompletedEventArgs(ErrorId result, ErrorLogList logList)
        {
            _result = result;
            _logList = logList;
        }
    }

    /// <summary>
    /// エラーログリスト更新イベントのデータ
    /// </summary>
    public class ErrorLogListUpdatedEventArgs : EventArgs
    {
    }
}

/*
 * Process that asks for a maintenance file to be created through CreateMaintenanceFileOperation,
 * using the session id held by RestApiCallProcessBase. StartProcessSync passes the caller's
 * csvLogMode and returns the file's absolute path. OnExecute always passes false and keeps only
 * the result code. Both store the result in _result.
 */
using System;

namespace TALTEREL.Controller.Process.CreateMaintenanceFile
{
    /// <summary>
    /// 保守用ファイル作成コマンド用通信プロセスクラス
    /// </summary>
    internal sealed class CreateMaintenanceFileProcess : RestApiCallProcessBase
    {
        #region コンストラクタ
        /// <summary>
        /// セッションIDが決まっている場合のコンストラクタ
        /// </summary>
        /// <param name="_session_id"></param>
        public CreateMaintenanceFileProcess(Guid _session_id)
            : base(_session_id)
        {
        }

        /// <summary>
        /// セッションIDをGuid.Emptyとする場合のコンストラクタ
        /// </summary>
        public CreateMaintenanceFileProcess()
        {
        }
        #endregion

        #region メソッド
        /// <summary>
        /// プロセス開始
        /// </summary>
        public string StartProcessSync(bool csvLogMode)
        {
            // csvLogMode is passed straight to the operation. The timeout is the shared _TIME_OUT
            // of RestApiCallProcessBase.
            var operation = new Controller.Process.PjCommunicate.Operation.CreateMaintenanceFileOperation(_sessionId, Controller.Process.RestApiCallProcessBase._TIME_OUT, csvLogMode);
            Controller.Process.PjCommunicate.Operation.FileResponse _response = operation.Start();
            _result = _response.Result;
            // Utility.GetAbsoluetePath resolves the response's FileName against
            // Environment.CurrentDirectory. A path is returned even when _result holds an error,
            // so callers check _result first.
            return Utility.GetAbsoluetePath(Environment.CurrentDirectory, _response.FileName, true);
        }

        /// <summary>
        /// プロセス処理
        /// </summary>
        protected override void OnExecute()
        {
            // This run passes false for csvLogMode and discards the file name from the response.
            var operation = new Controller.Process.PjCommunicate.Operation.CreateMaintenanceFileOperation(_sessionId, Controller.Process.RestApiCallProcessBase._TIME_OUT, false);
            _result = operation.Start().Result;
        }
        #endregion
    }
}

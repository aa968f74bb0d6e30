/*
 * Checks that a DigitalLink switcher answers and reports a supported model. It sends a single
 * model-name query and converts the outcome with its own CommResult mapping. A failed exchange
 * yields a connection, timeout, busy or generic error. A reply whose model name does not begin
 * with DigitalLinkStatus.SUPPORT_MODEL_NAME_HEADER yields DigitalLinkInvalidModelNameError.
 */
using System;
using System.Collections.Generic;
using Privatra.Comm.Projector;
using Privatra.Comm.Projector.NtControl;
using TALTEREL.ProjectorInformation;
using TALTEREL.ProjectorInformation.AroundDeviceInfo.DigitalLink;


namespace TALTEREL.Controller.Process.DigitalLinkCommunicate.Operation
{
    /// <summary>
    /// DigitalLinkとの接続確認を行うクラス
    /// </summary>
    internal class DigitalLinkSwitcherConnectionCheckOperation : DigitalLinkSwitcherCommunicateOperationBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="digitalLink">DigitalLink</param>
        public DigitalLinkSwitcherConnectionCheckOperation(DigitalLinkSwitcherInfo digitalLink)
            : base(digitalLink)
        {

        }

        /// <summary>
        /// 動作処理
        /// </summary>
        protected override void Execute()
        {
            DigitalLinkModelNameQuery modelNameQuery = new DigitalLinkModelNameQuery();

            List<CommandBase> commands = new List<CommandBase>() { modelNameQuery };
            CommResult commResult = SendCommand(ref commands);
            // 送受信結果エラーチェック
            _result = commResultToErrorId(commResult);

            // After a failed exchange the query's model name is not examined.
            if (_result != ErrorId.NoError)
            {
                // DigitalLinkへ送受信できなかったのでエラー
                return;
            }

            // モデル名がサポート対象のヘッダで始まらない場合、結果NGとする
            string modelName = modelNameQuery.ModelName;

            if (string.IsNullOrEmpty(modelName))
            {
                _result = ErrorId.DigitalLinkInvalidModelNameError;
            }
            // For a null name this call throws; Start catches the exception and keeps the
            // DigitalLinkInvalidModelNameError set just above, so a null name ends with the same
            // result as a mismatched one.
            if (!modelName.StartsWith(DigitalLinkStatus.SUPPORT_MODEL_NAME_HEADER))
            {
                _result = ErrorId.DigitalLinkInvalidModelNameError;
            }
        }

        /// <summary>
        /// DigitalLink通信結果をエラー情報に変換
        /// </summary>
        /// <param name="commResult">DigitalLink通信の結果</param>
        /// <returns>エラー情報</returns>
        private ErrorId commResultToErrorId(CommResult commResult)
        {
            switch (commResult)
            {
                case CommResult.OK:
                    return ErrorId.NoError;

                case CommResult.NG:
                    return ErrorId.DigitalLinkConnectionError;

                case CommResult.TimeOver:
                    return ErrorId.DigitalLinkConnectionTimeOutError;

                case CommResult.Busy:
                    return ErrorId.DigitalLinkBusy;

                // Any other CommResult value is reported as the generic Fail.
                default:
                    return ErrorId.Fail;
            }
        }
    }
}

/*
 * Checks whether a projector answers by turning some of its stored internal data entries into
 * commands and sending them one at a time until one gets a reply. Execute picks the data ids to
 * use. In session-maintenance mode it first tries with that mode on. If that fails, it clears the
 * caller's flag through ref and tries again with a normal login. RunCheck builds the commands
 * through createCommands, which turns each matching entry into commands with
 * UpdateInfoOperation.CreateCommand. RunCheck then opens one ProjectorCommunication and records
 * the outcome in the projector's Status.AccessWaitTime. Subclasses change which ids are used by
 * overriding the two protected properties.
 */
using System;
using System.Collections.Generic;
using ProjectorInformation = TALTEREL.ProjectorInformation;
using ModelInformation = TALTEREL.ModelInformation;
using Privatra.Comm;
using Privatra.Comm.Projector;

namespace TALTEREL.Controller.Process.PjCommunicate.Operation
{
    /// <summary>
    /// 接続確認。
    /// </summary>
    class ConnectionCheckOperation
    {
        #region private メソッド

        /// <summary>
        /// 確認に使用するTargetData
        /// </summary>
        private static ModelInformation.InternalDataId[] targetDatas = new ModelInformation.InternalDataId[] { ModelInformation.InternalDataId.LAMP1, ModelInformation.InternalDataId.LAMP1 };

        /// <summary>
        /// 確認に使用するTargetData
        /// </summary>
        private static ModelInformation.InternalDataId[] targetDatasForSessionCheck = new ModelInformation.InternalDataId[] { ModelInformation.InternalDataId.LanguageSetting, ModelInformation.InternalDataId.LanguageSetting };

        /// <summary>
        /// 対象となるプロジェクタ情報。
        /// </summary>
        private ProjectorInformation.DeviceInfoBase _projector;

        /// <summary>
        /// 利用する確認用コマンドを取得する。
        /// </summary>
        protected virtual ModelInformation.InternalDataId[] _TargetDatas
        {
            // The array holds LAMP1 twice. createCommands therefore gathers the matching entries
            // twice, and RunCheck gets a second send of the same command if the first one fails
            // without a login error.
            get { return targetDatas; }
        }

        /// <summary>
        /// 利用する確認用コマンドを取得する。
        /// </summary>
        protected virtual ModelInformation.InternalDataId[] _TargetDatasForSessionCheck
        {
            // The session-maintenance path sends commands for these ids on both of its passes:
            // once with the mode on and once after falling back to a normal login.
            get { return targetDatasForSessionCheck; }
        }

        #endregion

        #region public メソッド

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="projector">対象となるプロジェクタ情報</param>
        public ConnectionCheckOperation(ProjectorInformation.DeviceInfoBase projector)
        {
            // Each RunCheck reads the stored projector for its address, credentials, model name
            // and internal data list, and writes its Status.AccessWaitTime.
            this._projector = projector;
        }

        /// <summary>
        /// 操作を実行します。
        /// </summary>
        /// <returns>エラーコード</returns>
        public ErrorId Execute()
        {
            bool sessionMaintenance = false;
            // Because the flag is a local false, this overload always takes the normal branch, and
            // the caller never sees a flag change.
            return Execute(ref sessionMaintenance);
        }

        /// <summary>
        /// 操作を実行します。
        /// </summary>
        /// <param name="sessionMaintenance">セッションメンテナスモードか</param>
        /// <returns>エラーコード</returns>
        public ErrorId Execute(ref bool sessionMaintenance)
        {
            ErrorId errorid = ErrorId.CJ901_PROGRAM_ACCESS_ERROR;

            if (sessionMaintenance)
            {
                //一度だけセッションメンテモードを指定してみて、エラーになったら通常のメンテ系ログインで再実行する

                //Session Maintenance 用データ定義を利用してコマンドを生成する
                errorid = this.RunCheck(_TargetDatasForSessionCheck, sessionMaintenance);

                // Any result other than NONE counts as a failed session-maintenance attempt,
                // including a login failure.
                if (errorid != ErrorId.NONE)
                {
                    // The flag is cleared through ref so the caller can see that this projector
                    // was checked with a normal login.
                    sessionMaintenance = false;//このオブジェクトが行った処理結果も変更して返す
                    //Session Maintenance モード利用失敗とみなし、通常のメンテ系ログインを利用して処理を行う
                    errorid = this.RunCheck(_TargetDatasForSessionCheck, sessionMaintenance);
                }
            }
            else
            {
                //Session Maintenance 用データ定義をつかわずに処理を行う
                errorid = this.RunCheck(_TargetDatas, sessionMaintenance);
            }

            return errorid;
        }

        /// <summary>
        /// プロジェクタから型式情報を取得し、プロジェクタ情報を更新します。
        /// </summary>
        /// <param name="targetList">情報取得の対象とするプロジェクタ特殊データ一覧</param>
        /// <returns>エラーコード</returns>
        private ErrorId RunCheck(ModelInformation.InternalDataId[] targetList, bool sessionMaintenance)
        {
            // 更新するデータに対応したコマンドを作る
            List<CommandBase> commandList = createCommands(targetList);
            // The shown createCommands returns an empty list rather than null when no entry
            // matches the ids or no entry yields commands. That case is reported as CJ2010.
            if (commandList == null || commandList.Count <= 0)
            {
                // コマンドが存在しなければ、プログラム内部エラーを返す
                return ErrorId.CJ2010_CANNOT_CREATE_COMMAND;
            }

            // プロジェクタからデータを取得する
            CommBase resultCommandSingle = null;
            // Single mode is on only in session-maintenance mode.
            bool isSingle = sessionMaintenance;
            CommResult result = CommResult.CommSuccess;
            // One connection is shared by all the commands. The using block disposes it even when
            // the loop returns early on success.
            using (ProjectorCommunication comm = new ProjectorCommunication(_projector.IpAddress, _projector.UserName, _projector.Password, _projector.PJLinkPassword,
                ConfigManager.Instance.AdvanceWarningConfig.General.NtControlPortNumber, 0, 0, 0, _projector.ModelName, sessionMaintenance, isSingle))
            foreach (CommandBase cmd in commandList)
            {
                // Each command goes in its own list, so a reply to any one command counts as a
                // successful connection.
                result = comm.SendCommands(new List<CommandBase> { cmd }, out resultCommandSingle);
                if (result == CommResult.CommSuccess)
                {
                    _projector.Status.AccessWaitTime = string.Empty;
                    // 応答があれば接続成功とする
                    return ErrorId.NONE;
                }
                // On failure, the wait time reported with the last reply replaces the status value
                // that a success clears.
                _projector.Status.AccessWaitTime = resultCommandSingle.AccessWaitTime;
                if( CommResult.CommErrorLogin==result ){
                    //ログイン失敗したらループを抜ける、これ以上ログインを試しても無駄
                    break;
                }
            }

            // This is reached only when no command succeeded. It maps the last result, which is
            // either the login error that broke the loop or the last command's failure.
            return PjCommUtility.CommResultToErrorId(result, resultCommandSingle);
        }


        /// <summary>
        /// 指定した特殊データを更新するためのコマンドを作成する。
        /// </summary>
        /// <param name="targetList">コマンドを作る対象となるデータ一覧</param>
        /// <returns>コマンドのリストを返す. 内部エラーが発生した場合はnull値を返す.</returns>
        private List<CommandBase> createCommands(ModelInformation.InternalDataId[] targetList)
        {
            List<ProjectorInformation.ProjectorInternalData> updateDataList = new List<ProjectorInformation.ProjectorInternalData>();

            // 指定したデータをもつ特殊データを集める
            foreach (ModelInformation.InternalDataId internalId in targetList)
            {
                // FindAll returns every entry with this id. A repeated id in targetList adds the
                // same entries again.
                List<ProjectorInformation.ProjectorInternalData> list = _projector.InternalDataList.FindAll(item => (internalId == item.Id));
                if (list != null && list.Count > 0)
                {
                    updateDataList.AddRange(list);
                }
            }

            List<CommandBase> commandList = new List<CommandBase>();

            foreach (ProjectorInformation.ProjectorInternalData updateData in updateDataList)
            {
                // 各特殊データからコマンドを作る
                UpdateInfoOperation operation = new UpdateInfoOperation(new List<ProjectorInformation.ProjectorInternalData> { updateData });

                List<CommandBase> list = operation.CreateCommand(_projector);
                if (list != null && list.Count > 0)
                {
                    commandList.AddRange(list);
                }
            }

            return commandList;
        }
        #endregion
    }
}

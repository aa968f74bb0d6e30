/*
 * Queries a device's power state and sets IsStandby. Execute looks up which command this model
 * uses for power status, sends it, and checks the response. A response that is neither of the two
 * known PowerStates enums, or one that reads Unknown, turns the result into
 * AllPowerOnShootTable_GetPowerSupport_Error. The checker dictionaries map each known command ID
 * to a test for its own enum type. Any other ID falls back to comparing the enum's integer value
 * with PowerInfoQuery.PowerStates. IsStandby starts false and is only ever set to true, and only
 * on a fully successful query.
 */
using TALTEREL.Controller.Process;
using TALTEREL.Definition;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using System;
using System.Collections.Generic;
using System.Linq;
using static Privatra.Comm.Projector.PjHttp.PowerInfoQuery;

namespace TALTEREL.Controller.Process
{
    /// <summary>
    /// 電源状態取得処理オペレーションクラス
    /// </summary>
    internal class GetPowerStateOperation : PjCommunicateOperationBase
    {
        #region Public Property

        /// <summary>
        /// スタンバイ状態かを取得
        /// </summary>
        public bool IsStandby { get; private set; } = false;

        #endregion

        #region Private Field

        /// <summary>
        /// Each command ID expects its own enum type. A response of the other type makes the
        /// checker return false instead of throwing.
        /// </summary>
        private readonly Dictionary<CommandId, Func<object, bool>> _standbyCheckers = new Dictionary<CommandId, Func<object, bool>>()
        {
            { CommandId.PowerStateQuery, obj =>
                {
                    if (obj is PowerStates state)
                        return state == PowerStates.Standby;

                    return false;
                }
            },

            { CommandId.PowerStateQuery1, obj =>
                {
                    if (obj is Privatra.Comm.Projector.PjHttp.PowerInfo1Query.PowerStates state)
                        return state == Privatra.Comm.Projector.PjHttp.PowerInfo1Query.PowerStates.Standby;

                    return false;
                }
            }
        };

        /// <summary>
        /// Same layout as _standbyCheckers, but tests for Unknown. A true result here makes Execute
        /// report the support error.
        /// </summary>
        private readonly Dictionary<CommandId, Func<object, bool>> _unknownCheckers = new Dictionary<CommandId, Func<object, bool>>()
        {
            { CommandId.PowerStateQuery, obj =>
                {
                    if (obj is PowerStates state)
                        return state == PowerStates.Unknown;

                    return false;
                }
            },

            { CommandId.PowerStateQuery1, obj =>
                {
                    if (obj is Privatra.Comm.Projector.PjHttp.PowerInfo1Query.PowerStates state)
                        return state == Privatra.Comm.Projector.PjHttp.PowerInfo1Query.PowerStates.Unknown;

                    return false;
                }
            }
        };
        #endregion

        #region Public Method

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projector">プロジェクタ情報</param>
        public GetPowerStateOperation(DeviceInfoBase projector)
            : base(projector)
        {
        }
        #endregion

        #region Protected Method

        /// <summary>
        /// 命令実行
        /// </summary>
        protected override void Execute()
        {
            // 電源情報取得コマンドID
            CommandId id = GetPowerStateCommandId();

            // 電源状態取得コマンド
            object? responseData;
            // On a communication failure the method returns with IsStandby still false and _result
            // holding that failure.
            _result = getCommandResponse(DefinitionManager.Instance.GetCommandByCommandId(id), out responseData);
            if (_result != ErrorId.AllPowerOnShootTable_OK)
            {
                return;
            }


            // レスポンスデータチェック
            if (!IsSupportedResponseData(responseData) || IsInUnknownState(id, responseData))
            {
                // The response arrived but cannot be interpreted, so this is reported as a
                // distinct error rather than as "not standby".
                _result = ErrorId.AllPowerOnShootTable_GetPowerSupport_Error;
                return;
            }

            // 待機中チェック
            if (IsInStandbyState(id, responseData))
                IsStandby = true;

            return;
        }

        /// <summary>
        /// 命令ID取得
        /// </summary>
        /// <returns>命令ID</returns>
        private CommandId GetPowerStateCommandId()
        {
            // Takes the first PowerStatus entry from the model's internal data list; that entry's
            // command ID selects both the request and the checker used below.
            var info = this._projector.ModelInformation.InternalDataList.List.FirstOrDefault(i => i.InternalDataId == InternalDataId.PowerStatus);

            return info.CommandId;
        }


        private bool IsSupportedResponseData(object obj)
        {
            // A null response fails both type tests, so it counts as unsupported.
            return obj is PowerStates ||
                   obj is Privatra.Comm.Projector.PjHttp.PowerInfo1Query.PowerStates;
        }

        private bool IsInStandbyState(CommandId id, object responseData)
        {
            try
            {
                if (_standbyCheckers.TryGetValue(id, out var checker))
                {
                    // A checker exception is caught below and counts as not standby.
                    return checker(responseData);
                }

                // 未定義のコマンドIDの場合は一般的な方法で判定
                return CommonStandbyChecker(responseData);
            }
            catch
            {
                return false;
            }
        }

        private bool IsInUnknownState(CommandId id, object responseData)
        {
            try
            {
                if (_unknownCheckers.TryGetValue(id, out var checker))
                {
                    return checker(responseData);
                }

                // 未定義のコマンドIDの場合は一般的な方法で判定
                return CommonUnknownChecker(responseData);
            }
            catch
            {
                return false;
            }
        }

        private bool CommonStandbyChecker(object obj)
        {
            try
            {
                // Example: an enum from a command ID missing from the dictionaries matches when
                // its integer value equals PowerStates.Standby, whichever enum type it is. A value
                // outside the int range makes Convert.ToInt32 throw, which is caught and counted
                // as false.
                if (obj is System.Enum enumValue)
                    return Convert.ToInt32(enumValue) == (int)PowerStates.Standby;
            }
            catch { }

            return false;
        }

        private bool CommonUnknownChecker(object obj)
        {
            try
            {
                // Same integer comparison as CommonStandbyChecker, but against Unknown.
                if (obj is System.Enum enumValue)
                    return Convert.ToInt32(enumValue) == (int)PowerStates.Unknown;
            }
            catch { }

            return false;
        }
        #endregion
    }
}

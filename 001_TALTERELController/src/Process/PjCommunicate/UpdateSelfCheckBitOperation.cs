/*
 * Turns the projector's self-check bit string into error statuses. UpdateInternalData lets the
 * base class store the raw value, then replaces the first entry with a SelfCheckBitData built from
 * that string. GetInternalErrorStatus passes that entry's Bits to the model's SelfCheckBitInfo. It
 * casts the entry to SelfCheckBitData, so the replacement must have run first.
 */
using System.Collections.Generic;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.PjCommunicate
{
    /// <summary>
    /// [AW-xxx] アラーム情報を更新するクラス
    /// </summary>
    internal class UpdateSelfCheckBitOperation : UpdateInfoOperation
    {
        #region 外部呼び出し メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UpdateSelfCheckBitOperation(List<ProjectorInternalData> dataList)
            : base(dataList)
        {
        }

        #endregion

        #region 内部 メソッド

        /// <summary>
        /// 内部データを更新する
        /// </summary>
        protected override void UpdateInternalData(DeviceInfoBase projectorInfo, List<Privatra.Comm.Projector.CommandBase> commands)
        {
            base.UpdateInternalData(projectorInfo, commands);
            // The cast requires the stored value to be a string or null; any other type throws
            // InvalidCastException.
            _internalDataList[0] = new SelfCheckBitData((string)_internalDataList[0].Value);
        }

        /// <summary>
        /// プロジェクタから取得した情報や内部の情報を使用して、異常情報を取得する
        /// </summary>
        /// <returns>異常情報のリスト</returns>
        protected override List<ErrorStatus> GetInternalErrorStatus(DeviceInfoBase projectorInfo)
        {
            return projectorInfo.ModelInformation.SelfCheckBitInfo.GetErrorStatus(((SelfCheckBitData)_internalDataList[0]).Bits);
        }

        #endregion
    }
}

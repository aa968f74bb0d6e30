using System.Collections.Generic;
using System.Linq;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.PjCommunicate
{
    /// <summary>
    /// ポーリングで更新した値から、機器のエラーステータスを判定する操作の基底クラス
    /// (UpdateErrorStatusOperationFactory が機種の自己診断ビット定義に応じて作成する)
    /// </summary>
    public abstract class UpdateErrorStatusOperationBase
    {
        /// <summary>
        /// 更新後の機器情報からエラーステータスを判定し、機器に反映する
        /// </summary>
        /// <param name="device">ポーリング結果を反映した機器情報</param>
        public abstract void Update(DeviceInfoBase device);

        /// <summary>
        /// 機器のエラーステータスのうち、指定の種別のもの (自己診断ビットの関連ビットによる下位ステータスを含む)
        /// </summary>
        protected static List<ErrorStatus> FindStatus(DeviceInfoBase device, ErrorType kind)
        {
            var found = new List<ErrorStatus>();
            foreach (ErrorStatus status in device.Status.List)
            {
                if (kind == (kind & status.Type))
                {
                    found.Add(status);
                }
                found.AddRange(status.SubStatusList.FindAll(sub => kind == (kind & sub.Type)));
            }
            return found;
        }

        /// <summary>
        /// 指定の種別の自己診断ビットのエラーに、そのビットが示すコマンドで今回読んだ値を設定する
        /// (機種がそのコマンドを定義し、値が読めたときだけ)
        /// </summary>
        protected static void SetReadValue(DeviceInfoBase device, ErrorType kind)
        {
            foreach (ErrorStatusSelfCheckBit status in FindStatus(device, kind).OfType<ErrorStatusSelfCheckBit>())
            {
                InternalDataDefinition definition = device.ModelInformation?.InternalDataList?.List.Find(item => status.CommandIdList.Contains(item.CommandId));
                ProjectorInternalData data = (definition == null) ? null : device.GetData(definition.InternalDataId);
                if (data != null && data.IsValueValid)
                {
                    status.Value = status.Value ?? new ErrorStatusValue();
                    status.Value.ProjectorStatusValue = data.ToDoubleValue();
                }
            }
        }
    }
}

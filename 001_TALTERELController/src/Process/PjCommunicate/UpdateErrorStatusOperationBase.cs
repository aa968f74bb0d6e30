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
    }
}

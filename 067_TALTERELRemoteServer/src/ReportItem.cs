/*
 * Wraps one device for report output. GroupName and ModelName expose the device's parent and model
 * names for sorting, and the virtual GetReportInfo copies device fields into a ReportInfo row that
 * other item types can override and extend.
 */
using System.Globalization;
using TALTEREL.ProjectorInformation;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.RemoteServer
{
    internal class ReportItem
    {
        #region メンバ変数
        protected DeviceInfoBase _device = null;
        #endregion

        #region プロパティ
        // グループ名
        public string GroupName { get { return _device.ParentName; } }

        // 機種名
        public string ModelName { get { return _device.ModelName; } }
        #endregion

        #region コンストラクタ
        // コンストラクタ
        // <param name="device"> 装置オブジェクト </param>
        public ReportItem(DeviceInfoBase device)
        {
            this._device = device;
        }
        #endregion

        #region メソッド
        // データをIPCデータ構造に変換
        public virtual ReportInfo GetReportInfo()
        {
            // A null or empty model name, serial number or either firmware version becomes "---".
            // Group, name, IP address and memos are copied unchanged, and total use hours are
            // formatted with the ja-JP culture.
            return new ReportInfo()
            {
                Group = this._device.ParentName,
                Model = !string.IsNullOrEmpty(this._device.ModelName) ? this._device.ModelName : "---",
                Name = this._device.Name,
                IPAddress = this._device.IpAddress,
                SerialNumber = !string.IsNullOrEmpty(this._device.SerialNumber) ? this._device.SerialNumber : "---",
                SetRuntime = this._device.SetRunTimeData.TotalUseHour.ToString(new CultureInfo("ja-JP")),
                MainVersion = !string.IsNullOrEmpty(this._device.MainMiconVersion) ? this._device.MainMiconVersion : "---",
                SubVersion = !string.IsNullOrEmpty(this._device.SubMiconVersion) ? this._device.SubMiconVersion : "---",
                Memo1 = this._device.Memo,
                Memo2 = this._device.Memo2
            };
        }
        #endregion
    }
}

/*
 * Returns a temperature monitor snapshot: a result code, the server's time as text, a list of
 * readings, and the unit for showing them. The public constructor takes the server time as a
 * DateTime and formats it once with the same invariant pattern that TemperatureHistoryRequest
 * parses, so the text can be read back with that pattern. The list follows the null-guarded
 * property pattern of the other responses, while the constructor writes the field directly.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

using TALTEREL.Configuration;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// 温度モニタレスポンスクラス
    /// </summary>
    [DataContract]
    public class TemperatureMonitorResponse
    {
        #region データ定数
        /// <summary>
        /// 日時 文字列フォーマット
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyy/MM/dd HH:mm:ss";
        #endregion

        #region データメンバ
        /// <summary>
        /// 処理結果
        /// </summary>
        ErrorId _result;

        /// <summary>
        /// サーバの日時
        /// </summary>
        private string _serviceDateTime;

        /// <summary>
        /// 温度情報リスト
        /// </summary>
        private List<RemoteTemperatureInfo> _infoList = new List<RemoteTemperatureInfo>();

        /// <summary>
        /// 温度情報表示単位
        /// </summary>
        private TemperatureUnitType _unitType;
        #endregion

        #region プロパティ
        /// <summary>
        /// 処理結果取得・設定
        /// </summary>
        [DataMember()]
        public ErrorId Result
        {
            get
            {
                return (_result);
            }
            set
            {
                _result = value;
            }
        }

        /// <summary>
        /// サーバの日時取得・設定
        /// </summary>
        [DataMember()]
        public string ServiceDateTime
        {
            get
            {
                return (_serviceDateTime);
            }
            set
            {
                _serviceDateTime = value;
            }
        }

        /// <summary>
        /// 温度情報リスト取得・設定
        /// </summary>
        [DataMember()]
        public List<RemoteTemperatureInfo> InfoList
        {
            get
            {
                // A null field, as when the constructor is given null, reads as a fresh empty list
                // that is not stored, so additions to it are lost.
                return
                    _infoList != null ?
                    _infoList :
                    new List<RemoteTemperatureInfo>();
            }
            set
            {
                // The setter substitutes an empty list for null, so after any assignment here the
                // field is non-null.
                _infoList = value != null ?
                    value :
                    new List<RemoteTemperatureInfo>();
            }
        }

        /// <summary>
        /// 温度情報表示単位
        /// </summary>
        [DataMember()]
        public TemperatureUnitType UnitType
        {
            get
            {
                return (_unitType);
            }
            set
            {
                _unitType = value;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        private TemperatureMonitorResponse()
        {
        }

        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        /// <param name="result">処理結果</param>
        /// <param name="serviceDateTime">サーバの日時</param>
        /// <param name="infoList">取得した温度情報</param>
        /// <param name="unitType">温度情報表示単位</param>
        public TemperatureMonitorResponse(
            ErrorId result,
            System.DateTime serviceDateTime,
            List<RemoteTemperatureInfo> infoList,
            TemperatureUnitType unitType)
        {
            _result = result;
            // The invariant culture keeps the separators as slash and colon regardless of the
            // server's locale. Anything finer than a second is dropped, and no time zone is
            // written.
            _serviceDateTime = serviceDateTime.ToString(DATE_TIME_FORMAT, DateTimeFormatInfo.InvariantInfo);
            // The caller's list is kept as the same reference; passing null leaves the field null
            // until the setter is used.
            _infoList = infoList;
            _unitType = unitType;
        }
        #endregion
    }
}

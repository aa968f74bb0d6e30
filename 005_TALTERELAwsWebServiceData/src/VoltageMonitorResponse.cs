/*
 * Returns a voltage monitor snapshot: a result code, the server time as text, and a list of
 * readings. The public constructor takes the server time as a DateTime and formats it once, in the
 * same invariant yyyy/MM/dd HH:mm:ss layout that VoltageHistoryRequest parses. The readings list
 * follows the null-guarded property pattern, while the constructor assigns the field directly.
 */
using TALTEREL.RemoteInterface.Data;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// 電圧モニタレスポンスクラス
    /// </summary>
    [DataContract]
    public class VoltageMonitorResponse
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
        /// 電圧情報リスト
        /// </summary>
        private List<RemoteVoltageInfo> _infoList = new List<RemoteVoltageInfo>();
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
        /// 電圧情報リスト取得・設定
        /// </summary>
        [DataMember()]
        public List<RemoteVoltageInfo> InfoList
        {
            get
            {
                // A null field reads as a new empty list each time; that list is not stored, so
                // items added to it are lost.
                return
                    _infoList != null ?
                    _infoList :
                    new List<RemoteVoltageInfo>();
            }
            set
            {
                // Null is swapped for an empty list, keeping the field non-null after a setter
                // call.
                _infoList = value != null ?
                    value :
                    new List<RemoteVoltageInfo>();
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        private VoltageMonitorResponse()
        {
        }

        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        /// <param name="result">処理結果</param>
        /// <param name="serviceDateTime">サーバの日時</param>
        /// <param name="infoList">取得した情報</param>
        public VoltageMonitorResponse(
            ErrorId result,
            System.DateTime serviceDateTime,
            List<RemoteVoltageInfo> infoList)
        {
            _result = result;
            // Invariant formatting keeps slash and colon separators under any server locale.
            // Fractions of a second are dropped and no time zone is written, so the receiver sees
            // only the clock time.
            _serviceDateTime = serviceDateTime.ToString(DATE_TIME_FORMAT, DateTimeFormatInfo.InvariantInfo);
            _infoList = infoList;
        }
        #endregion
    }
}

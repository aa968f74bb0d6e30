/*
 * Returns a temperature history: a result code, a list of temperature readings, and the unit in
 * which they are to be shown. Outside code builds it through the three-argument constructor, since
 * the parameterless one is private. The property keeps the list non-null on write, but the
 * constructor writes the field directly.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using TALTEREL.Configuration;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// 温度履歴レスポンスクラス
    /// </summary>
    [DataContract]
    public class TemperatureHistoryResponse
    {
        #region データメンバ
        /// <summary>
        /// 処理結果
        /// </summary>
        private ErrorId _result;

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
        /// 温度情報リスト取得・設定
        /// </summary>
        [DataMember()]
        public List<RemoteTemperatureInfo> InfoList
        {
            get
            {
                // If the field is null, as after the constructor is given a null list, the getter
                // returns a new empty list each time without storing it.
                return
                    _infoList != null ?
                    _infoList :
                    new List<RemoteTemperatureInfo>();
            }
            set
            {
                // Replacing null with an empty list keeps the field non-null after any assignment
                // through this setter.
                _infoList = value != null ?
                    value :
                    new List<RemoteTemperatureInfo>();
            }
        }

        /// <summary>
        /// 温度情報表示単位取得・設定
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
        private TemperatureHistoryResponse()
        {
        }

        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        /// <param name="result">処理結果</param>
        /// <param name="infoList">取得した温度情報</param>
        /// <param name="unitType">温度情報表示単位</param>
        public TemperatureHistoryResponse(
            ErrorId result,
            List<RemoteTemperatureInfo> infoList,
            TemperatureUnitType unitType)
        {
            _result = result;
            // The given list is stored as the same reference, not copied. A null argument skips
            // the setter's substitution, yet InfoList still reads as empty in that case.
            _infoList = infoList;
            _unitType = unitType;
        }
        #endregion
    }
}

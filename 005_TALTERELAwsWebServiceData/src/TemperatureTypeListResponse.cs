/*
 * Returns a list of temperature kinds with a result code. The list sits behind a property that
 * never returns null, while the public constructor stores the list it is given directly.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// 温度種類リストレスポンスクラス
    /// </summary>
    [DataContract]
    public class TemperatureTypeListResponse
    {
        #region データメンバ
        /// <summary>
        /// 処理結果
        /// </summary>
        ErrorId _result;

        /// <summary>
        /// 温度種類リスト
        /// </summary>
        List<RemoteTemperatureType> _typeList = new List<RemoteTemperatureType>();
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
        /// 温度種類リスト取得・設定
        /// </summary>
        [DataMember()]
        public List<RemoteTemperatureType> TemperatureTypeList
        {
            get
            {
                // A null field reads as a new empty list that is not stored, so items added to
                // that list are not kept.
                return
                    _typeList != null ?
                    _typeList :
                    new List<RemoteTemperatureType>();
            }
            set
            {
                // Null is turned into an empty list here, so the field is non-null after every
                // assignment through the setter.
                _typeList = value != null ?
                    value :
                    new List<RemoteTemperatureType>();
            }
        }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        private TemperatureTypeListResponse()
        {
        }

        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        /// <param name="result">処理結果</param>
        /// <param name="typeList">温度種類リスト</param>
        public TemperatureTypeListResponse(
            ErrorId result,
            List<RemoteTemperatureType> typeList)
        {
            _result = result;
            // Stores the caller's list by reference. A null argument leaves the field null, which
            // the getter then presents as an empty list.
            _typeList = typeList;
        }
        #endregion
    }
}

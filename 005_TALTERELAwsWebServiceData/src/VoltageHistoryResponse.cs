/*
 * Returns a voltage history as a result code and a list of readings. Outside code builds one
 * through the public constructor, which stores the list directly. The property guards reads and
 * writes against null.
 */
using TALTEREL.RemoteInterface.Data;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// 電圧履歴レスポンスクラス
    /// </summary>
    [DataContract]
    public class VoltageHistoryResponse
    {
        #region データメンバ
        /// <summary>
        /// 処理結果
        /// </summary>
        private ErrorId _result;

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
        /// 電圧情報リスト取得・設定
        /// </summary>
        [DataMember()]
        public List<RemoteVoltageInfo> InfoList
        {
            get
            {
                // When the field is null, as after the constructor gets null, the getter returns
                // an empty list that is not stored, so additions to it do not persist.
                return
                    _infoList != null ?
                    _infoList :
                    new List<RemoteVoltageInfo>();
            }
            set
            {
                // Null becomes a new empty list here, so the field is non-null after any
                // assignment through the setter.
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
        private VoltageHistoryResponse()
        {
        }

        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        /// <param name="result">処理結果</param>
        /// <param name="infoList">取得した情報</param>
        public VoltageHistoryResponse(
            ErrorId result,
            List<RemoteVoltageInfo> infoList)
        {
            _result = result;
            // The list is kept by reference, not copied, so later changes by the caller show up in
            // the response.
            _infoList = infoList;
        }
        #endregion
    }
}

using TALTEREL.RemoteInterface.Data.Data_API;

using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// プレビュー画像情報取得 レスポンス
    /// </summary>
    [DataContract]
    public class GetPreviewImageResponse
    {
        #region データメンバ
        /// <summary>
        /// 処理結果
        /// </summary>
        ErrorId _result;

        /// <summary>
        /// 画像格納先パス
        /// </summary>
        string _imagePath;

        /// <summary>
        /// status
        /// 変更がない　　　　　0
        /// preview有り      1
        /// qformat有り      2
        /// PreviewQFormat有り 3
        /// 例外             -1 このケースはメソッドを呼ばせていない
        /// </summary>
        int _status;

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
        /// 画像格納先パス
        /// </summary>
        [DataMember()]
        public string ImagePath
        {
            get
            {
                return (_imagePath);
            }
            set
            {
                _imagePath = value;
            }
        }

        /// <summary>
        /// ステータス
        /// </summary>
        [DataMember()]
        public int status
        {
            // The wire name is the lower-case "status". The meanings of its values are listed on
            // the backing field.
            get
            {
                return (_status);
            }
            set
            {
                _status = value;
            }
        }

        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        /// <param name="result">処理結果</param>
        /// <param name="imagePath">画像格納先パス</param>
        /// <param name="status">ステータス</param>
        public GetPreviewImageResponse(
            ErrorId result,
            string imagePath,
            int status)
        {
            // Values are stored as given. Neither the path nor the status is checked here.
            _result = result;
            _imagePath = imagePath;
            // The value is not checked against the listed codes, so any integer passes through to
            // the client.
            _status = status;
        }

        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        private GetPreviewImageResponse()
        {
        }
        #endregion
    }
}

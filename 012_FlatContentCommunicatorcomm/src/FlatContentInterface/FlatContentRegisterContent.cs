/*
 * Session request that uploads content to the binary upload interface script, described by an item
 * info string and an optional local file path. The post fields come from createPostParam and
 * replace the base's empty field array.
 */
using System;
using Dorvitro.Net.Http;

namespace FlatContentCommunicator.comm.FlatContentInterface
{
    /// <summary>
    /// コンテンツ登録
    /// </summary>
    partial class FlatContentRegisterContent : FlatContentSessionCommBase
    {
        #region フィールド

        private String _itemInfo;
        private String _filePath;

        #endregion


        #region プロパティ

        protected override String InterfaceName
        {
            get { return "CU_BinUpIF.php"; }
        }

        #endregion

        #region コンストラクタ

        public FlatContentRegisterContent(FlatContentSessionCommParam param, String itemInfo, String filePath)
            : base(param)
        {
            // itemInfo is required; filePath is stored as given, null included.
            if (itemInfo == null)
                throw new ArgumentNullException("itemInfo");
            _itemInfo = itemInfo;
            _filePath = filePath;
        }

        #endregion


        #region プロテクテドメソッド

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();
            PostParam[] p = createPostParam();
            // Overwrites the empty array set by the base class, so only createPostParam's fields
            // are sent.
            param.PostParams = p;         
            
            return param;
        }

        #endregion
    }
}

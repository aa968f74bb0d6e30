/*
 * Session request that updates projector modes. It posts only the settings the caller supplied:
 * signage mode, preview mode and a preview file name, each optional.
 */
using System;
using System.Collections.Generic;
using Dorvitro.Net.Http;

namespace FlatContentCommunicator.comm.FlatContentInterface
{
    /// <summary>
    /// プロジェクターモード設定
    /// </summary>
    class UpdateFlatContentProjectorMode : FlatContentSessionCommBase
    {
        #region フィールド

        /// <summary>
        /// Null means the field is not sent, not that it is false.
        /// </summary>
        private Boolean? _signageMode;
        private Boolean? _previewMode;
        private String _previewFilename;

        #endregion


        #region プロパティ

        protected override String InterfaceName
        {
            get { return "UpdProjecterModeIF.php"; }
        }

        #endregion


        #region コンストラクタ

        public UpdateFlatContentProjectorMode(FlatContentSessionCommParam param, Boolean? signageMode, Boolean? previewMode, String previewFilename)
            : base(param)
        {
            _signageMode = signageMode;
            _previewMode = previewMode;
            _previewFilename = previewFilename;
        }

        #endregion


        #region プロテクテドメソッド

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();
            List<PostParam> list = new List<PostParam>();
            // Example: signageMode true with the other two null posts only signage_mode with the
            // text true; with all three null, no fields are posted.
            if (_signageMode != null)
                list.Add(new PostParam("signage_mode", FlatContentCommUtility.ToString(_signageMode.Value)));
            if (_previewMode != null)
                list.Add(new PostParam("preview_mode", FlatContentCommUtility.ToString(_previewMode.Value)));
            if (_previewFilename != null)
                list.Add(new PostParam("preview_filename", _previewFilename));

            param.PostParams = list.ToArray();

            return param;
        }

        #endregion
    }
}

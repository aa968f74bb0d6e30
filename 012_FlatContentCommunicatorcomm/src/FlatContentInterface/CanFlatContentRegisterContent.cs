/*
 * Session request that asks whether a content file of a given type and name, with an optional
 * size, may be registered. It posts those values as form fields to its interface script, alongside
 * the session cookies the base class adds.
 */
using System;
using System.Collections.Generic;
using Dorvitro.Net.Http;

namespace FlatContentCommunicator.comm.FlatContentInterface
{
    /// <summary>
    /// コンテンツ登録可否判定
    /// </summary>
    public class CanFlatContentRegisterContent : FlatContentSessionCommBase
    {
        #region フィールド

        private String _type;
        private String _fileName;
        private long? _fileSize;

        #endregion


        #region プロパティ

        protected override String InterfaceName
        {
            get { return "CanRegContentIF.php"; }
        }

        #endregion

        #region コンストラクタ

        public CanFlatContentRegisterContent(FlatContentSessionCommParam param, String type, String filename, long? filesize)
            : base(param)
        {
            // Type and file name are required, so a missing one fails here rather than being
            // posted as null.
            if (type == null)
                throw new ArgumentNullException("type");
            if (filename == null)
                throw new ArgumentNullException("filename");
            _type = type;
            _fileName = filename;
            _fileSize = filesize;
        }


        #endregion


        #region プロテクテドメソッド

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();
            // Type and file name are always the first two fields, in that order.
            List<PostParam> list = new List<PostParam> {
                                                           new PostParam("type", _type),
                                                           new PostParam("file_name", _fileName),
            };
            // The size is sent only when one was given; a size of 2048 is posted as the text 2048.
            if (_fileSize != null)
                list.Add(new PostParam("file_size", _fileSize.Value.ToString()));
            param.PostParams = list.ToArray();
            return param;
        }

        #endregion
    }
}

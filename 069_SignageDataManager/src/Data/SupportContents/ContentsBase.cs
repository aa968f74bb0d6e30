/*
 * Describes one supported media file kind by its category and extension, plus a file path that a
 * caller sets before validating the file. Concrete subclasses decide how CheckInput validates the
 * file and how CreateThumbnail produces a preview image. SupportContents keeps one template per
 * extension and copies it for each file.
 */
using System;
using System.Drawing;
using BRIROREN.Common;

namespace SignageDataManager.Data.SupportContents
{
    /// <summary>
    /// リソースファイルのタイプを表します
    /// </summary>
    public enum ContentsType
    {
        Movie,
        Image,
    }

    /// <summary>
    /// Result codes returned by CheckInput. Success is zero, and each other value names the first
    /// check that failed.
    /// </summary>
    public enum ErrorId
    {
        Success = 0,
        NotSupportContents,
        ContentsNotFound,
        ImageContentsSizeOver,
        FailedCreateThumbnail,
        ContentsFileSizeOver,
        NotEqualExtentionContentsFormat,
    }
    /// <summary>
    /// リソースファイルの基底クラスです
    /// </summary>
    public abstract class ContentsBase
    {
        protected ContentsType _type;
        protected string _extension;
        protected string _filepath;
        /// <summary>
        /// リソースファイルのタイプ
        /// </summary>
        public ContentsType Type
        {
            get { return _type; }
        }
        /// <summary>
        /// リソースファイルの拡張子
        /// </summary>
        public string Extension
        {
            get { return _extension; }
        }
        /// <summary>
        /// ファイルパス
        /// </summary>
        public string FilePath
        {
            get { return _filepath; }
            set { _filepath = value; }
        }

        /// <summary>
        /// ContentsBaseクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="type"></param>
        /// <param name="extension"></param>
        public ContentsBase(ContentsType type, string extension)
        {
            _type = type;
            _extension = extension;
            // Starts empty so that a template instance has no file; CreateContents assigns the
            // path on the copy it hands out.
            _filepath = string.Empty;
        }

        /// <summary>
        /// 入力ファイルが正当なファイルかチェックします。
        /// </summary>
        /// <returns></returns>
        public abstract ErrorId CheckInput();
        /// <summary>
        /// サムネイルフレームを作成する
        /// </summary>
        /// <returns></returns>
        public abstract Image CreateThumbnail();

    }
}

/*
 * Validates a still-image file against a pixel limit set per extension and a fixed byte limit, and
 * loads the file as a preview image. CheckInput runs its checks in order and stops at the first
 * failure: existence, then decoding through CreateThumbnail, then dimensions, then file size. A
 * missing file therefore never reaches the decoder, and an oversized image never reaches the size
 * query.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using BRIROREN.Common;

namespace SignageDataManager.Data.SupportContents
{
    /// <summary>
    /// リソースファイルが画像の場合のクラスです
    /// </summary>
    public class ImageContents : ContentsBase
    {
        /// <summary>
        /// This is 2^31 bytes; a file of exactly this size passes because the check below is a
        /// strict less-than.
        /// </summary>
        private const long THRESHOLD_CONTENTS_FILE_SIZE = 2147483648; //2GB
        ImageFormat _format;
        Size _maxsize;
        /// <summary>
        /// 画像フォーマットタイプ
        /// </summary>
        public ImageFormat Format
        {
            get { return _format; }
        }
        /// <summary>
        /// サポートしている最大の画像サイズ
        /// </summary>
        public Size MaxSize
        {
            get { return _maxsize; }
        }

        /// <summary>
        /// ImageContentsクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="type"></param>
        /// <param name="extension"></param>
        /// <param name="format"></param>
        /// <param name="maxSize"></param>
        public ImageContents(ContentsType type, string extension, ImageFormat format, Size maxSize)
            : base(type, extension)
        {
            _format = format;
            _maxsize = maxSize;
        }

        /// <summary>
        /// 入力ファイルが正当なファイルかチェックします。
        /// </summary>
        /// <returns></returns>
        public override ErrorId CheckInput()
        {
            if (!File.Exists(_filepath))
            {
                return ErrorId.ContentsNotFound;
            }

            // The decoded image is used only for its size. It is disposed when the block ends,
            // which also releases the hold Image.FromFile keeps on the file.
            using (Image thumb = CreateThumbnail())
            {
                if (thumb == null)
                {
                    return ErrorId.FailedCreateThumbnail;
                }

                // Each dimension is checked on its own, and a value equal to the limit passes. For
                // a .bmp limited to 2000x2000, a 2001x1500 image fails on width.
                if (_maxsize.Height < thumb.Size.Height || 
                    _maxsize.Width < thumb.Size.Width)
                {
                    return ErrorId.ImageContentsSizeOver;
                }
            }

            long file_size = Utility.GetFileSize(_filepath);
            if (THRESHOLD_CONTENTS_FILE_SIZE < file_size)
            {
                return ErrorId.ContentsFileSizeOver;
            }
            return ErrorId.Success;
        }

        /// <summary>
        /// サムネイルを作成する
        /// </summary>
        /// <returns></returns>
        public override Image CreateThumbnail()
        {
            // Returns the whole decoded image, not a scaled copy, and the caller must dispose it.
            // Any load failure yields null instead of an exception.
            Image img = null;
            try
            {
                img = Image.FromFile(_filepath);
            }
            catch (Exception)
            {
                img = null;
            }
            return img;
        }
    }
}

/*
 * Image content. CheckInput confirms the file exists, loads it to compare its pixel size with the
 * maximum given at construction, then checks the byte size against a 2 GB limit. It returns the
 * first failure it finds. CreateThumbnail is the loader used both for this check and for previews.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using BRIROREN.Common;

namespace FlatContentsDataManager.Data.SupportContents
{
    public class FPImageContents : FPContentsBase
    {
        /// <summary>
        /// The limit is 2^31 bytes. A file of exactly this size passes, because the test is
        /// strictly greater-than.
        /// </summary>
        private const long THRESHOLD_CONTENTS_FILE_SIZE = 2147483648L; // 2GB

        private ImageFormat _format;
        private Size _maxsize;
        
        public ImageFormat Format
        {
            get { return _format; }
        }
        public Size MaxSize
        {
            get { return _maxsize; }
        }

        public FPImageContents(FPContentsType type, String extension, ImageFormat format, Size maxSize)
            : base(type, extension)
        {
            _format = format;
            _maxsize = maxSize;
        }

        public override FPErrorId CheckInput()
        {
            if (File.Exists(_filepath) == false)
            {
                return FPErrorId.ContentsNotFound;
            }
            
            // 画像ファイル関連チェック
            using (Image image = CreateThumbnail())
            {
                if (image == null)
                {
                    return FPErrorId.FailedCreateThumbnail;
                }
                // Exceeding the limit in either dimension fails. Example: a 1920x1200 image
                // against a 1920x1080 maximum fails on height.
                if ((_maxsize.Height < image.Size.Height) || (_maxsize.Width < image.Size.Width))
                {
                    return FPErrorId.ImageContentsSizeOver;
                }
            }
                        
            // ファイルサイズチェック
            long size = Utility.GetFileSize(_filepath);
            if (THRESHOLD_CONTENTS_FILE_SIZE < size)
            {
                return FPErrorId.ContentsFileSizeOver;
            }
            
            return FPErrorId.Success;                
        }

        public override System.Drawing.Image CreateThumbnail()
        {
            Image image = null;
            try
            {
                // Any load failure, such as an unreadable or non-image file, yields null instead
                // of an exception. The caller owns the returned image and disposes it.
                image = Image.FromFile(_filepath);
            }
            catch (Exception e)
            {
                image = null;
            }

            return image;
        }
    }
}

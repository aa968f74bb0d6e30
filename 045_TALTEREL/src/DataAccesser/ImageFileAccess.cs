/*
 * Reads and writes System.Drawing images in one file under the file lock. A read decodes the file,
 * decrypting it when encryption is on, and redraws it onto a new 24-bit RGB bitmap. It returns a
 * clone of that bitmap, so the result no longer depends on the stream, which is then closed. A
 * write saves JPEG straight to the path and is refused when encryption is on.
 */
using Privatra.Crypt;
using System;
using System.Drawing;
using System.IO;

namespace TALTEREL.DataAccesser
{
    public class ImageFileAccess : FileAccessBase<System.Drawing.Image>
    {
        public ImageFileAccess(string file, bool useBackup, bool useCrypt) : base(file, useBackup, useCrypt)
        {
        }

        /// <summary>
        /// Uses FileAccessBase's default, which turns encryption on, so SetData on such an instance
        /// returns false.
        /// </summary>
        public ImageFileAccess(string file, bool useBackup) : base(file, useBackup)
        {
        }

        public override bool GetData(out System.Drawing.Image data)
        {
            System.Drawing.Image readData = null;

            data = null;

            bool isSuccess = this.readImageFile(out readData);
            if (isSuccess)
            {
                data = readData;
            }

            return isSuccess;
        }

        public override bool SetData(System.Drawing.Image data)
        {
            return this.writeImageFile(data);
        }

        private bool readImageFile(out Image data)
        {
            lock (this._lockObj)
            {
                data = null;

                System.Drawing.Image image = null;
                System.Drawing.Bitmap bitmap = null;
                Stream stream = null;

                try
                {
                    // A missing file returns false before any stream is opened, and nothing is
                    // logged.
                    if (!File.Exists(_file))
                    {
                        return false;
                    }

                    if (_useCrypt)
                    {
                        stream = Crypt.GetDecryptStream(_file);
                    }
                    else
                    {
                        stream = new FileStream(_file, FileMode.Open);
                    }

                    image = System.Drawing.Image.FromStream(stream);
                    // Drawing onto a fresh Format24bppRgb bitmap drops any alpha channel from the
                    // source image.
                    using (bitmap = new Bitmap(image.Width, image.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
                    {
                        using (Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                        {
                            g.DrawImage(image, 0, 0, image.Width, image.Height);
                            // The clone is returned because the using block disposes bitmap; the
                            // later Dispose in the finally is a second call, which Dispose allows.
                            data = (System.Drawing.Image)bitmap.Clone();
                        }
                    }
                    return true;
                }
                catch (Exception exception)
                {
                    Logger.Instance.WriteTrace(exception);
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                    if (bitmap != null)
                    {
                        bitmap.Dispose();
                        bitmap = null;
                    }
                    if (image != null)
                    {
                        image.Dispose();
                        image = null;
                    }
                }
            }

            return false;
        }
        private bool writeImageFile(Image data)
        {
            lock (this._lockObj)
            {
                try
                {
                    // 暗号化には未対応

                    if (this._useCrypt)
                    {
                        throw new NotSupportedException();
                    }

                    // Always written as JPEG whatever the file extension, in place with no temp
                    // file or backup; a null data throws, is caught, and gives false.
                    data.Save(_file, System.Drawing.Imaging.ImageFormat.Jpeg);
                    return true;
                }
                catch (Exception exception)
                {
                    Logger.Instance.WriteTrace(exception);
                }
            }

            return false;
        }
    }
}

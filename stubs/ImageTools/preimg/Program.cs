// Stand-in for lib\preimg.exe (outside tool of the image distribution): preimg "<file>.bmp"
// converts the bitmap to a JPEG beside it (<file>.jpg). The exit code is what PJMC's
// PreImgExecutor.Results reads: 0 JPEG written, 2 bad arguments, 3 file not found,
// 4 not a bitmap, 5 conversion failed, 6 output cannot be written.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace PreImg
{
    public static class Program
    {
        private const int COMPLETE_JPG = 0;
        private const int ERROR = 2;
        private const int FILE_NOT_FOUND = 3;
        private const int NOT_BITMAP = 4;
        private const int CONVERT_FAIL = 5;
        private const int CANT_WRITE_FILE = 6;

        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: preimg <bitmap file>");
                return ERROR;
            }
            string source = args[0].Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(source))
            {
                return FILE_NOT_FOUND;
            }

            Image image;
            try
            {
                image = Image.FromFile(source);
            }
            catch (Exception)
            {
                return NOT_BITMAP;
            }

            using (image)
            {
                if (!image.RawFormat.Equals(ImageFormat.Bmp))
                {
                    return NOT_BITMAP;
                }
                string target = Path.ChangeExtension(source, ".jpg");
                try
                {
                    if (File.Exists(target))
                    {
                        File.Delete(target);
                    }
                }
                catch (Exception)
                {
                    return CANT_WRITE_FILE;
                }
                try
                {
                    image.Save(target, ImageFormat.Jpeg);
                }
                catch (UnauthorizedAccessException)
                {
                    return CANT_WRITE_FILE;
                }
                catch (IOException)
                {
                    return CANT_WRITE_FILE;
                }
                catch (Exception)
                {
                    return CONVERT_FAIL;
                }
            }
            return COMPLETE_JPG;
        }
    }
}

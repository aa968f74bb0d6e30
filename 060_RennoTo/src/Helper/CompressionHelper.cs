using System.IO;
using System.Text;
using Ionic.Zip;

namespace RennoTo.Helper
{
    /// <summary>
    /// ゲートウェイデータの圧縮
    /// </summary>
    public sealed class CompressionHelper
    {
        private const string ZIP_EXTENSION = ".zip";

        /// <summary>
        /// フォルダの中身を1つの zip にする（フォルダ名はアーカイブに含めない）。
        /// 保存先は saveFilePath に拡張子 .zip を付けたもので、そのパスを返す。
        /// </summary>
        public string CompressSingleDirectory(string sourceDirPath, string saveFilePath)
        {
            string zipFilePath = saveFilePath + ZIP_EXTENSION;
            if (File.Exists(zipFilePath))
            {
                File.Delete(zipFilePath);
            }

            using (ZipFile zip = new ZipFile(Encoding.UTF8))
            {
                zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                zip.AddDirectory(sourceDirPath, "");
                zip.Save(zipFilePath);
            }

            return zipFilePath;
        }
    }
}
